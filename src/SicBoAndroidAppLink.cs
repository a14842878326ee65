/*
 * Shows a tooltip while the pointer is over this UI element and moves the tooltip to the mouse
 * position every frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SicBoAndroidAppLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] SicboBetRegionGameLogic gameLogic;
    [SerializeField] GameObject m_tooltip;
    [SerializeField] 
    private Canvas parentCanvas;

    // Start is called before the first frame update
    void Start()
    {
        m_tooltip.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (m_tooltip.activeSelf)
        {
            Vector2 localPoint;
            // The mouse position becomes a point local to the canvas and is then turned into world
            // space, so the tooltip follows the cursor at any canvas scale; for overlay canvases
            // worldCamera is null, which this call accepts.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out localPoint);
            Vector3 globalMousePos = parentCanvas.transform.TransformPoint(localPoint);
            m_tooltip.transform.position = globalMousePos;
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        // Pointer events need an EventSystem in the scene and a raycast target on this object.
        m_tooltip.SetActive(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        m_tooltip.SetActive(false);
    }
}
