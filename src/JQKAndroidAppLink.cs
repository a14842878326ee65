/*
 * Shows a tooltip object while the pointer is over this UI element and moves it to the mouse
 * position each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JQKAndroidAppLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    GameObject m_tooltip;

    [SerializeField]
    Canvas parentCanvas;

    void Start()
    {
        m_tooltip.SetActive(false);
    }

    void Update()
    {
        if (m_tooltip.activeSelf)
        {
            Vector2 pos;
            // The mouse position is mapped into the parent canvas's local space with that canvas's
            // camera, then back to world space for the tooltip.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out pos);

            Vector3 newPos = parentCanvas.transform.TransformPoint(pos);
            m_tooltip.transform.position = newPos;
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
