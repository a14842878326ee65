/*
 * Stops the ball in the winning pocket for the mini-timer table. The pocket named after
 * NERBallSpeedManagerMiniTimer's numberToStop, written as a string, takes the ball tagged Player
 * as a child, centres it on itself and sets rotSpeed to 0. For example, a numberToStop of 5
 * matches only the pocket named "5".
 */
using UnityEngine;

public class NERBallCollisionForceMiniTimer : MonoBehaviour
{
    public float forceToApply;
    NERBallSpeedManagerMiniTimer ballManager;
    public float m_fTimer = 0;

    private GameObject ball;

    void Awake()
    {
        // The manager is looked up on the ball's parent at awake, so the ball must still be under
        // that object when this runs.
        ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<NERBallSpeedManagerMiniTimer>();
        ball = GameObject.FindWithTag("Player");
    }
    /// <summary>
    /// Runs on every physics step while overlapping, re-snapping the ball so it stays in place.
    /// </summary>
    private void OnTriggerStay(Collider other) {
        if (other.tag == "Player" && ballManager.numberToStop.ToString() == transform.name)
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
        if (col.tag == "Player" && ballManager.numberToStop.ToString() == transform.name)
        {
            ballManager.ballRotate = true;
            col.transform.parent = transform;
            ballManager.Ballfall = false;

            ball.transform.position = transform.position;
            ballManager.rotSpeed = 0;
            // Frozen rotation keeps the captured ball from turning under physics.
            ball.GetComponent<Rigidbody>().freezeRotation=true;
        }
    }
}
