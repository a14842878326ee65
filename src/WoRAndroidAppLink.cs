/*
 * Shows a tooltip while the pointer is over this UI element. Each frame it moves the tooltip to
 * the pointer, converting the mouse position into the parent canvas's space.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Video;

public class WoRAndroidAppLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    WheelOfRichesGameManager gameLogic;

    [SerializeField]
    GameObject m_tooltip;

    [SerializeField]
    Canvas parentCanvas;


    private void Start()
    {
        // Hidden at start, so it only appears after OnPointerEnter.
        m_tooltip.SetActive(false);
    }

    private void Update()
    {
        if (m_tooltip.activeSelf == true)
        {
            Vector2 movePos;

            // Converts the screen mouse position into the canvas's local space through the
            // canvas's world camera, so placement also works on a camera-space canvas.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out movePos);

            //Convert the local point to world point
            Vector3 world = parentCanvas.transform.TransformPoint(movePos);
            m_tooltip.transform.position = world;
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
