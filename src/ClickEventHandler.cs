/*
 * Routes pointer clicks to events assigned in the inspector: a right click fires rightClick, and a
 * click reported with clickCount 2 fires doubleClick. A right-button double click fires both.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ClickEventHandler  : MonoBehaviour ,IPointerClickHandler 
{
    public UnityEvent rightClick;
    public UnityEvent doubleClick;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            rightClick.Invoke();
        }

        if(eventData.clickCount == 2)
        {
            doubleClick.Invoke();
        }
    }
    
}
