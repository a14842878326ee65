/*
 * Fades the attached Image to half alpha on hover and back to fully transparent on exit, keeping
 * its RGB colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class HoverImageScript : MonoBehaviour {

    private Image thisimage;
    public enum NumType { NONE, EVEN_BLACK, EVEN_RED, ODD_BLACK, ODD_RED }
    [SerializeField] public NumType numType;

    /// <summary>
    /// HoverEnter and HoverExit use the Image cached here in Start.
    /// </summary>
    void Start() {
        thisimage = GetComponent<Image>();
    }

    public void HoverEnter()
    {
        var tempcolor = thisimage.color;
        tempcolor.a = 0.5f;
        thisimage.color = tempcolor;
    }

    public void HoverExit()
    {
        var tempcolor = thisimage.color;
        tempcolor.a = 0f;
        thisimage.color = tempcolor;
    }

}
