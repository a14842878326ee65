/*
 * Enlarges the icon to 1.3 times its size on pointer enter and returns it to normal size on exit.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;

public class OnMouseHover : MonoBehaviour
{
    [SerializeField] private Image icon;
    public void PointerEnter()
    {
        icon.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
    }
    public void PointerExit()
    {
        icon.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }
}
