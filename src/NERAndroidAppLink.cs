/*
 * Shows a tooltip while the pointer is over this object and moves the tooltip to follow the mouse
 * every frame while it is active.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NERAndroidAppLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private ERGameManager gameLogic;
    [SerializeField] private GameObject m_tooltip;
    [SerializeField] private Canvas parentCanvas;

    void Start()
    {
        m_tooltip.SetActive(false);
    }

    void Update()
    {
        if (m_tooltip.activeSelf)
        {
            Vector2 localPoint;
            // Converts the mouse position into the canvas's local space using the canvas camera,
            // then transforms that point into world space for the tooltip's position.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out localPoint);

            Vector3 tooltipPosition = parentCanvas.transform.TransformPoint(localPoint);
            m_tooltip.transform.position = tooltipPosition;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        m_tooltip.SetActive(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        m_tooltip.SetActive(false);
    }
}
