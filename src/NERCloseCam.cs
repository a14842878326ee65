/*
 * Turns camPosition to face targetPos. After SetCamPosition sets m_bGetBallPos, Update slerps the
 * rotation each frame at a factor of 10 times deltaTime, about 17% of the remaining angle at 60
 * frames per second.
 */
using DG.Tweening;
using UnityEngine;

public class NERCloseCam : MonoBehaviour
{

    public Transform camPosition;
    public Transform targetPos;
    private Vector3 currCamPos;
    public bool m_bGetBallPos = false;

    void Awake()
    {

        currCamPos = camPosition.position;

    }
    private void Update()
    {
        if (m_bGetBallPos == true)
        {
            // NERBallSpeedManager assigns targetPos to the winning pocket in SetPosition when
            // bIsSpAmRoulette is set.
            Vector3 lookDir = (targetPos.position - camPosition.position).normalized;
            camPosition.rotation = Quaternion.Slerp(camPosition.rotation, Quaternion.LookRotation(lookDir), Time.deltaTime * 10);
        }
    }
    public void SetCamPosition()
    {
        m_bGetBallPos = true;
    }
}
