/*
 * Shows a tooltip while the pointer is over this element. Each frame it is visible, the tooltip
 * follows the mouse: the screen point is converted into the parent canvas's local space and then
 * back to world space.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ERAndroidAppLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

	[SerializeField] ERGameManager gameLogic; 
	[SerializeField] GameObject m_tooltip;
	[SerializeField] Canvas parentCanvas;

	void Start()
	{
		m_tooltip.SetActive( false );
	}

	void Update ()
	{
		if (m_tooltip.activeSelf) {
			Vector2 pos;
			RectTransformUtility.ScreenPointToLocalPointInRectangle (parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out pos);

			Vector3 vWorld = parentCanvas.transform.TransformPoint (pos);
			m_tooltip.transform.position = vWorld;
		}
	}
	
	public void OnPointerEnter(PointerEventData eventData)
	{
		m_tooltip.SetActive (true);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		m_tooltip.SetActive( false );
	}
}
