/*
 * Shows a tooltip while the pointer is over this UI element and hides it when the pointer leaves.
 * While it is visible, Update moves it to the mouse each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DiceTwisterAndroidAppLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// game logic
    /// </summary>
    [SerializeField]
    BetRegionGameLogic gameLogic;

    /// <summary>
    /// tooltip game object
    /// </summary>
    [SerializeField]
    private GameObject m_tooltip;

    /// <summary>
    /// parent canvas
    /// </summary>
    [SerializeField]
    private Canvas parentCanvas;

    private void Start()
    {
        m_tooltip.SetActive(false);
    }

    private void Update()
    {
        if (m_tooltip.activeSelf)
        {
            Vector2 localPoint;
            // Converts the mouse's screen position into a local point on the canvas using its
            // camera. That point is then turned back into world space, so the tooltip lands under
            // the cursor.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out localPoint);
            Vector3 spawnPos = parentCanvas.transform.TransformPoint(localPoint);
            m_tooltip.transform.position = spawnPos;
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
