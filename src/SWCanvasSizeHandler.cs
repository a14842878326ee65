/*
 * Scales a background RectTransform so it fills the main canvas, relative to a 1920x1080 reference
 * size. The scale is computed at Start and again whenever the canvas width changes.
 */
using UnityEngine;

public class SWCanvasSizeHandler : MonoBehaviour
{ 
    public Vector2 DefaultsizeCanvas = new Vector2(1920, 1080);
    public RectTransform mainCanvasRect;
    float tempCanvas;
   [SerializeField] RectTransform bgObj;

    void Start()
    {
        SetAllObject();
    }
    public void Update()
    {
        // Only the width is watched, so a change in height alone does not rescale the background.
        if (mainCanvasRect.rect.width != tempCanvas)
        {
            SetAllObject();
            tempCanvas = mainCanvasRect.rect.width;
        }
    }
    void SetAllObject()
    {
        Debug.Log(mainCanvasRect.rect.width.ToString() + " , " + mainCanvasRect.rect.height.ToString() + "");
        // For example, a 2400x1080 canvas gives a scale of 1.25 by 1.
        float wScale = mainCanvasRect.rect.width / DefaultsizeCanvas.x;
        float HScale = mainCanvasRect.rect.height / DefaultsizeCanvas.y;

        bgObj.localScale = new Vector3(wScale, HScale, 1);

    }

}
