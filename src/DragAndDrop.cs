using UnityEngine;

/// <summary>
/// Drags a UI object with the mouse between startDrag and endDrag; on release it is parented to the
/// last object it collided with, or returned to where the drag began.
/// </summary>
public class DragAndDrop : MonoBehaviour {

    Vector2 startPosition;
    bool isdragandDrop;
    bool isDropDownzone;
    bool isDragging;
    GameObject dropZone;

    // Update is called once per frame
    void Update()
    {
        
        if (isdragandDrop == true)
        {
            // Moves the object to the mouse's screen position each frame while dragging.
            transform.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        isDropDownzone = true;
        dropZone = collision.gameObject;
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        isDropDownzone = false;
        dropZone = null;
    }

    public void startDrag()
    {
        startPosition = transform.position;
        isdragandDrop = true;
    }

    public void endDrag()
    {
        isdragandDrop = false;
        if (isDropDownzone == true)
        {
            // Passing false keeps the local position instead of the world position when the object
            // moves under the drop zone.
            transform.SetParent(dropZone.transform, false);
        }
        else
        {
            transform.position = startPosition;
        }
    }
}
