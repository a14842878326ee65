/*
 * Pinch-zooms an orthographic camera and, once zoomed in, pans it with one finger. Pan range
 * limits are recalculated on each pinch. Start switches the canvas to world space, so it is drawn
 * in the scene and zooms with the camera. The starting camera position is kept in a static field,
 * so it is shared by every instance. Any size above 0.8 resets the view. OnGUI shows the zoom
 * state, position and pan values on screen.
 */
using UnityEngine;

public class ZoomOld : MonoBehaviour
{

    public float perspectiveZoomSpeed = 0.5f;
    public float orthoZoomSpeed = 0.1f;
    public float moveSpeed = 0.5f;

    //create limit
    public float pitch;
    public float yaw;
    /// <summary>
    /// Half-widths of the pan range, set only while zoomed in. pitch and yaw move x and y, not
    /// rotation.
    /// </summary>
    float pitchlimit;
    float yawlimit;

    public bool m_bZoom;
    public Camera cam;
    public Canvas myCanvas;
    
    /// <summary>
    /// Static, so it is shared by every ZoomOld. The Start of the last instance decides its value.
    /// </summary>
    public static Vector3 initialCamPos;

    void Start()
    {
        if (myCanvas)
        {
            if (myCanvas.renderMode != RenderMode.WorldSpace)
            {
                myCanvas.renderMode = RenderMode.WorldSpace;
            }
        }
        initialCamPos = cam.transform.position;
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (m_bZoom)
            {
                CameraPosition();
            }
        }
        else if (Input.touchCount == 2)
        {
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // An exact 0 means the fingers kept their distance, so the size is not touched.
            if (!deltaMagnitudeDiff.Equals(0.0f))
            {
                if (cam.orthographic)
                {
                    // ... change the orthographic size based on the change in distance between the touches.
                    cam.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
                    // Make sure the orthographic size never drops below 0.5.
                    cam.orthographicSize = Mathf.Max(cam.orthographicSize, 0.5f);
                    // Zooming in enables panning. At size 0.6 the x limit is 0.4 × aspect and the
                    // y limit is 1.2 − 0.6 = 0.6.
                    if (cam.orthographicSize <= 0.8f)
                    {
                        m_bZoom = true;
                        yawlimit = 1f - cam.orthographicSize;
                        pitchlimit = yawlimit * cam.aspect;
                        yawlimit = 1.2f - cam.orthographicSize;
                    }
                    else if (cam.orthographicSize > 0.8f)
                    {
                        ResetProperties();
                    }
                }
            }
        }
    }

    public void CameraPosition()
    {
        Touch touch = Input.GetTouch(0);

        if (!touch.deltaPosition.Equals(Vector2.zero))
        {
            // Scaled by moveSpeed and deltaTime, so a longer frame pans further for the same
            // finger movement.
            pitch += touch.deltaPosition.x * moveSpeed * Time.deltaTime;
            yaw += touch.deltaPosition.y * moveSpeed * Time.deltaTime;

            //Limit in Camera
            yaw = Mathf.Clamp(yaw, -(yawlimit + initialCamPos.y), yawlimit + initialCamPos.y);
            pitch = Mathf.Clamp(pitch, -(pitchlimit + initialCamPos.x), pitchlimit + initialCamPos.x);

            // Negated, so the camera moves opposite to the accumulated offsets. Its z position is
            // kept.
            cam.transform.position = new Vector3(-pitch, -yaw, cam.transform.position.z);
        }
    }

    void ResetProperties()
    {
        cam.transform.position = initialCamPos;
        // Clears the offsets and limits so a later zoom starts again from the centre.
        pitch = yaw = 0;
        pitchlimit = yawlimit = 0;

        m_bZoom = false;

        if (cam.orthographic)
        {
            cam.orthographicSize = 1;
        }
    }

    private void OnGUI()
    {
        // Debug text drawn every GUI pass at fixed pixel spots: the zoom flag, the camera
        // position, and yaw and pitch.
        GUI.Label(new Rect(20, 40, 100, 50), "m_bZoom:" + m_bZoom.ToString());
        GUI.Label(new Rect(120, 40, 100, 50), "cam position:" + cam.transform.position.ToString());
        GUI.Label(new Rect(240, 40, 100, 50), "yaw: "+ yaw.ToString()+" , and pitch:"+ pitch);
    }
}
