/*
 * Gives an InputField's caret the default UI material with a white texture, one frame after start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SetInputFieldTexture : UIBehaviour
{
    public InputField inputField;

    IEnumerator Start()
    {
        yield return null;

        if (inputField == null)
        {
            inputField = GetComponent<InputField>();
        }

        if (inputField != null)
        {
            // The caret child is found by the name "<field name> Input Caret"; if no such child
            // exists, Find returns null and this line throws.
            inputField.transform.Find(inputField.transform.name + " Input Caret").GetComponent<CanvasRenderer>().SetMaterial(Graphic.defaultGraphicMaterial, Texture2D.whiteTexture);
        }
    }
}
