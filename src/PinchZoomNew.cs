/*
 * Pans the UI camera by dragging the first touch, with clamped limits that depend on the scene. In
 * scenes not listed here nothing moves.
 */
using UnityEngine;

public class PinchZoomNew : MonoBehaviour
{
    public float perspectiveZoomSpeed = 0.5f;
    public float orthoZoomSpeed = 0.1f;
    public float zoomSpeed = 0.5f;
    public float pitch;
    public float yaw;
    
    public GameObject m_gWheelCam;
    public GameObject m_gUICam;

    public bool m_bZoom;
    public GameObject m_gPanel;
    public void CameraPostion()
    {
        // A drag moves pitch and yaw by the touch delta times zoomSpeed times the frame time, e.g.
        // 20 × 0.5 × 0.02 = 0.2, before clamping. The camera takes the negated values, so it moves
        // against the drag. Needs at least one touch, because Input.GetTouch(0) throws otherwise.
        if (Application.loadedLevelName == "SpecialAmRoulette18" || Application.loadedLevelName == "SpecialAmRoulette18Timer" || Application.loadedLevelName == "SpecialAmRoulette18MiniTimer")
        {
            pitch += Input.GetTouch(0).deltaPosition.x * zoomSpeed * Time.deltaTime;
            yaw += Input.GetTouch(0).deltaPosition.y * zoomSpeed * Time.deltaTime;
            pitch = Mathf.Clamp(pitch, -0.65f, 0.65f);
            yaw = Mathf.Clamp(yaw, 2f, 2.75f);

            m_gUICam.transform.position = new Vector3(-pitch, -yaw, 0);
        }
        else if (Application.loadedLevelName == "SpecialAmRoulette" || Application.loadedLevelName == "SpecialAmRouletteTimer" || Application.loadedLevelName == "SpecialAmRouletteMiniTimer" || Application.loadedLevelName == "SpecialRoulette12" || Application.loadedLevelName == "SpecialRoulette12Timer")
        {
            pitch += Input.GetTouch(0).deltaPosition.x * zoomSpeed * Time.deltaTime;
            yaw += Input.GetTouch(0).deltaPosition.y * zoomSpeed * Time.deltaTime;
            pitch = Mathf.Clamp(pitch, -0.65f, 0.65f);
            yaw = Mathf.Clamp(yaw, -0.5f, 0.5f);

            m_gUICam.transform.position = new Vector3(-pitch, -yaw, 0);
        }
    }
}
