/*
 * Shows a tooltip while the pointer is over this UI element and keeps it at the mouse position for
 * as long as it is visible.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using SimpleJSON;

public class BingoAndroidAppLink : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

    [SerializeField]
    BingoGameManager gameLogic;
    
    [SerializeField]
    GameObject m_tooltip;

    [SerializeField]
    Canvas parentCanvas;

    // Use this for initialization
    void Start () {
        // Starts hidden, so only a pointer enter can show it.
        m_tooltip.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        if (m_tooltip.activeSelf == true)
        {
            Vector2 pos;
            // Converts the screen mouse position to canvas-local coordinates and then to world
            // space, so the tooltip follows the cursor on this canvas's camera.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out pos);
            Vector3 globalMousePos = parentCanvas.transform.TransformPoint(pos);
            m_tooltip.transform.position = globalMousePos;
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
