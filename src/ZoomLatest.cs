/*
 * Adds touch zoom and pan to an orthographic camera, and only while iswheelstopped is true. A
 * two-finger pinch changes currentCamSize and turns on m_bZoom once the view is clearly zoomed in.
 * One finger then pans, within limits set by how far the view is zoomed. Zooming back out to full
 * size turns panning off and puts the camera back at initialCamPosition. ResetZoom does the same
 * from outside.
 */
using UnityEngine;

public class ZoomLatest : MonoBehaviour
{
    public Canvas UICanvas;

    public float orthoZoomSpeed = 0.05f;        
    /// <summary>
    /// Note the naming. max_orthoZoomValue is the smallest orthographic size (most zoomed in), and
    /// min_orthoZoomValue is the largest. They are passed to Clamp in that order.
    /// </summary>
    public float max_orthoZoomValue = 0.5f; 
    public float min_orthoZoomValue = 1f;    
    public float perspectiveZoomSpeed = 0.5f;

    private Camera cam;
    public bool iswheelstopped = true; 
    
    private bool m_bZoom;
    /// <summary>
    /// Holds the orthographic size, or the field of view for a perspective camera. Pinch zoom only
    /// changes it in the orthographic case.
    /// </summary>
    private float currentCamSize; 

    private float limitX;
    private float limitY;
    /// <summary>
    /// Pan offsets built up from touch movement. They are kept between frames and between zooms.
    /// </summary>
    private float touchX;
    private float touchY;
    private float keyX;
    private float keyY;
    private Vector3 initialCamPosition;

    private string ActiveSceneName
    {
        get
        {
            // Gives the name of the loaded scene, which LimitCameraView checks against its list.
            return Application.loadedLevelName;
        }
    }

    private void Start()
    {
        cam = GetComponent<Camera>();
        if(cam)
        {
            initialCamPosition = cam.gameObject.transform.position;
            if (cam.orthographic)
            {
                currentCamSize = cam.orthographicSize;
            }
            else
            {
                currentCamSize = cam.fieldOfView;
            }

            iswheelstopped = true;
        }
    }

    private void Update()
    {
        if(iswheelstopped)
        {
            // Panning needs exactly one touch and m_bZoom. Two touches always zoom, and any other
            // count does nothing.
            if (Input.touchCount == 2)
            {
                PinchZoom();
            }
            else if (Input.touchCount == 1)
            {
                if (m_bZoom)
                {
                    LimitCameraView();
                    CameraMovement_Touch();
                }
            }
        }
    }

    private void PinchZoom()
    {
        Touch touchZero = Input.GetTouch(0);
        Touch touchOne = Input.GetTouch(1);

        Vector2 touchZeroPagePreviousPos = touchZero.position - touchZero.deltaPosition;
        Vector2 touchOnePagePreviousPos = touchOne.position - touchOne.deltaPosition;

        // diff is the previous distance between the fingers minus the current one. Spreading the
        // fingers makes it negative, so the size shrinks and the view zooms in. For example, a
        // 4-pixel spread at speed 0.05 lowers the size by 0.2.
        float pageMag = (touchZeroPagePreviousPos - touchOnePagePreviousPos).magnitude;
        float touchMag = (touchZero.position - touchOne.position).magnitude;

        float diff = pageMag - touchMag;

        if (cam.orthographic)
        {
            currentCamSize = currentCamSize + (diff) * orthoZoomSpeed;
            currentCamSize = Mathf.Clamp(currentCamSize, max_orthoZoomValue, min_orthoZoomValue);
            cam.orthographicSize = currentCamSize;

            // With the defaults, panning turns on below a size of 0.9. At 0.9 or more, the size is
            // set back to 1 and the camera is re-centred.
            if (currentCamSize < (min_orthoZoomValue - 0.1f))
            {
                m_bZoom = true;
            }
            else
            {
                m_bZoom = false;

                currentCamSize = min_orthoZoomValue;
                cam.gameObject.transform.position = initialCamPosition;
            }
        }
    }
    
    private void LimitCameraView()
    {
        // The pan range grows as the view zooms in. At size 0.6, limitY is 0.4, and with aspect
        // 1.78 limitX is about 0.71.
        limitY = min_orthoZoomValue - currentCamSize;
        limitX = limitY * cam.aspect;
        // Scenes not in this list get a vertical limit 1.3 times larger: 0.52 instead of 0.4 at
        // size 0.6.
        if (ActiveSceneName != "WheelOfRiches"
            && ActiveSceneName != "Bingo"
            && ActiveSceneName != "DiceTwister"
            && ActiveSceneName != "DiceColor"
            && ActiveSceneName != "DoubleChance"
            && ActiveSceneName != "DoubleChanceTimer"
            && ActiveSceneName != "TripleChance"
            && ActiveSceneName != "TripleChanceTimer"
            && ActiveSceneName != "SicBo"
            && ActiveSceneName != "SicBoTimer"
            && ActiveSceneName != "JokerPoker")
        {
            Debug.Log("Special LimitY");
            limitY = (min_orthoZoomValue - currentCamSize) * 10 * 0.13f;
        }
    }

    private void CameraMovement_Touch()
    {
        // Movement is scaled by orthoZoomSpeed and deltaTime, then clamped to the current limits
        // around the world origin.
        touchX += Input.GetTouch(0).deltaPosition.x * orthoZoomSpeed * Time.deltaTime;
        touchX = Mathf.Clamp(touchX, -limitX, limitX);

        touchY += Input.GetTouch(0).deltaPosition.y * orthoZoomSpeed * Time.deltaTime;
        touchY = Mathf.Clamp(touchY, -limitY, limitY);

        // The camera moves opposite to the offsets. The lerp factor orthoZoomSpeed × 2 (0.1 by
        // default) is a fixed share per frame, not based on time.
        cam.gameObject.transform.position = Vector3.Lerp(cam.gameObject.transform.position, new Vector3(-touchX, -touchY, initialCamPosition.z), orthoZoomSpeed * 2);
    }

    private void ScrollWheelZoom()
    {
        if (currentCamSize < (min_orthoZoomValue - 0.1f))
        {
            CameraMovement_Key();
        }
        else
        {
            cam.gameObject.transform.position = Vector3.Lerp(cam.gameObject.transform.position, initialCamPosition, 10 * Time.deltaTime);
        }

        float scroll = Input.GetAxis("Mouse ScrollWheel");

        if ((scroll != 0.0f) && (cam.orthographic))
        {
            currentCamSize -= scroll * 1.0f;
            currentCamSize = Mathf.Clamp(currentCamSize, max_orthoZoomValue, min_orthoZoomValue);
        }
        cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, currentCamSize, 10 * Time.deltaTime);

    }

    private void CameraMovement_Key()
    {
        // Reads the Horizontal and Vertical input axes, moves the camera, then eases it back
        // within the limits from LimitCameraView.
        float x = Input.GetAxis("Horizontal") * Time.deltaTime;
        float y = Input.GetAxis("Vertical") * Time.deltaTime;

        cam.gameObject.transform.Translate(x, y, 0);

        Vector3 pos = cam.gameObject.transform.position;
        LimitCameraView();
        pos.x = Mathf.Clamp(pos.x, -limitX, limitX);
        pos.y = Mathf.Clamp(pos.y, -limitY, limitY);
        pos.z = initialCamPosition.z;

        cam.gameObject.transform.position = Vector3.Lerp(cam.gameObject.transform.position, pos, 10 * Time.deltaTime);
    }

    //Please Call while Panel Opens by its own
    public void ResetZoom()
    {
        // Turns panning off and sets the size and position straight back to the unzoomed state,
        // with no easing.
        m_bZoom = false;
        currentCamSize = min_orthoZoomValue;
        cam.orthographicSize = currentCamSize;
        cam.gameObject.transform.position = initialCamPosition;
    }

   
}
