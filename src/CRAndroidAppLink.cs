/*
 * Shows a tooltip while the pointer is over this UI element and keeps it under the mouse. Pointer
 * enter and exit toggle it. While it is visible, Update converts the mouse position into the
 * canvas's local space and back into world space to place it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class CRAndroidAppLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	[SerializeField] private CRGameManager gameLogic;

	[SerializeField] private GameObject m_tooltip;

	[SerializeField] private Canvas parentCanvas;
     
	void Start ()
	{
		m_tooltip.SetActive(false);
	}
    
	void Update()
	{
		if (m_tooltip.activeSelf)
		{

			Vector2 pos;
			// The canvas camera is passed so the conversion matches how this canvas is rendered.
			RectTransformUtility.ScreenPointToLocalPointInRectangle (parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out pos);
			Vector3 localDistance = parentCanvas.transform.TransformPoint(pos);
			m_tooltip.transform.position = localDistance;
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
