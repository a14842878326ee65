/*
 * Aims camPosition at targetPos from the first frame after SetCamPosition enables tracking, the
 * same way as the first camera variant.
 */
using UnityEngine;

public class SpAmCloseCamTimer2 : MonoBehaviour
{
    public Transform camPosition;
    public Transform targetPos;

    Vector3 currCamPos;
    public bool m_bGetBallPos = false;

    // Use this for initialization
    void Awake ()
    {
        currCamPos = camPosition.position;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (m_bGetBallPos)
        {
            Vector3 _direction = (targetPos.position - camPosition.position).normalized;
            // Each frame moves the camera about deltaTime * 10 of the remaining rotation toward
            // facing the target, so it settles smoothly.
            camPosition.rotation = Quaternion.Slerp(camPosition.rotation, Quaternion.LookRotation(_direction), Time.deltaTime * 10);
        }
		
	}

    public void SetCamPosition()
    {
        m_bGetBallPos = true;
    }
}
