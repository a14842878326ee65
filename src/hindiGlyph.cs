using UnityEngine;
using UnityEngine.UI;
public class hindiGlyph : MonoBehaviour
{
    public Text hindiText;

    // Start is called before the first frame update
    void Start()
    {
        // Converts the text once at start, so text set later stays unconverted.
        hindiText.text = UnicodeToKrutidev.UnicodeToKrutiDev(hindiText.text);
    }

}
