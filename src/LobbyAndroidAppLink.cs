/*
 * Shows a tooltip while the pointer is over this UI element and, each frame it is visible, moves
 * it to follow the mouse on the parent canvas.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LobbyAndroidAppLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
	[SerializeField] private LobbyScript gameLogic;
	[SerializeField] private GameObject m_tooltip;
	[SerializeField] private Canvas parentCanvas;

	private void Start () {
		m_tooltip.SetActive (false);
	}

	private void Update() {
		if (m_tooltip.activeSelf) {
			Vector2 pos;
			// The mouse position is mapped into the canvas rectangle's local space and then back
			// to world space, so the tooltip lines up whether the canvas renders through a camera
			// or without one.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out pos);
			Vector3 wpos = parentCanvas.transform.TransformPoint(pos);
			m_tooltip.transform.position = wpos;
		}
	}



	public void OnPointerEnter (PointerEventData eventData) {
		m_tooltip.SetActive (true);
	}

	public void OnPointerExit (PointerEventData eventData) {
		m_tooltip.SetActive (false);
	}
}
