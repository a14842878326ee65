/*
 * Shows a tooltip while the pointer is over this element and hides it on exit. On each frame that
 * the tooltip is visible, it moves the tooltip to the mouse by converting the screen point into
 * the canvas's local space and back to world space.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DCAndroidAppLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

	[SerializeField]
	private DCGameManager gameLogic;
	
	public void OnPointerEnter(PointerEventData eventData)
	{
		m_tooltip.SetActive(true);
	}
	
	public void OnPointerExit(PointerEventData eventData)
	{
		m_tooltip.SetActive(false);
	}

	[SerializeField]
	private GameObject m_tooltip;

	[SerializeField]
	private Canvas parentCanvas;

	// Use this for initialization
	void Start () 
	{
		m_tooltip.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_tooltip.activeSelf)
		{
			Vector2 pos;
			// Passing the canvas camera keeps the conversion correct for camera-space canvases.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, 
			                                                        Input.mousePosition, parentCanvas.worldCamera, out pos);
			
			Vector3 worldPoint = parentCanvas.transform.TransformPoint(pos);
			m_tooltip.transform.position = worldPoint;
		}
	}
}
