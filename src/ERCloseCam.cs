/*
 * Once SetCamPosition sets m_bGetBallPos, turns camPosition each frame to face targetPos;
 * targetPos must be assigned by then.
 */
using UnityEngine;

public class ERCloseCam : MonoBehaviour
{
    public Transform camPosition;
    public Transform targetPos;
    Vector3 currCamPos;
    public bool m_bGetBallPos;
    void Awake()
    {
        currCamPos = camPosition.position;
    }
    // Update is called once per frame
    void Update()
    {
        if (m_bGetBallPos)
        {
            Vector3 targetPosition = (targetPos.position - camPosition.position).normalized;
            // Closes deltaTime*10 of the remaining angle per frame, about a sixth at 60 fps, so
            // the turn eases in.
            camPosition.rotation = Quaternion.Slerp(camPosition.rotation, Quaternion.LookRotation(targetPosition), Time.deltaTime * 10);
        }
    }

    public void SetCamPosition()
    {
        m_bGetBallPos = true;
    }

}
