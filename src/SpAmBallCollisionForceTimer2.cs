/*
 * Catches the roulette ball in a wheel pocket for SpAmBallSpeedManagerTimer2. When the
 * Player-tagged ball is inside this trigger and the pocket name matches numberToStop, the ball is
 * parented and snapped to the pocket. The manager's orbit is then halted through ballRotate and
 * rotSpeed.
 */
using UnityEngine;

public class SpAmBallCollisionForceTimer2 : MonoBehaviour
{

    public float forceToApply;
    SpAmBallSpeedManagerTimer2 ballManager;
    public float m_fTimer;
    GameObject ball;

    void Awake()
    {
        ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<SpAmBallSpeedManagerTimer2>();
        ball = GameObject.FindWithTag("Player");
    }

    void OnTriggerStay(Collider other)

    {

        // Runs on every physics step while the ball stays inside, so the ball remains pinned to
        // the winning pocket.
        if (other.tag == "Player" && ballManager.numberToStop.ToString() == this.gameObject.transform.name)
        {
            ballManager.Ballfall = false;
            ballManager.ballRotate = true;
            other.transform.parent = transform;
            ball.transform.position = transform.position;
            ballManager.Ballfall = false;
            ballManager.rotSpeed = 0;
           
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" && ballManager.numberToStop.ToString() == this.gameObject.transform.name)
        {
            ballManager.ballRotate = true;
            col.transform.parent = transform;
            ballManager.Ballfall = false;
            ball.transform.position = transform.position;
            ballManager.rotSpeed = 0;
        }
    }
}
