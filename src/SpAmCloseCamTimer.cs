/*
 * Turns camPosition to face targetPos once SetCamPosition has been called, and keeps tracking it
 * every frame after that.
 */
using UnityEngine;

public class SpAmCloseCamTimer : MonoBehaviour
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
            // Time.deltaTime * 10 as the Slerp fraction makes the turn ease in quickly; at 60 fps
            // it covers about a sixth of the remaining angle each frame.
            camPosition.rotation = Quaternion.Slerp(camPosition.rotation, Quaternion.LookRotation(_direction), Time.deltaTime * 10);
        }
		
	}

    public void SetCamPosition()
    {
        m_bGetBallPos = true;
    }
}
