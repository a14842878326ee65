/*
 * Pins the roulette ball in its winning pocket. A pocket whose object name equals the manager's
 * numberToStop, written as text, captures the ball tagged Player on trigger enter or stay. It
 * reparents the ball, snaps it to the pocket's position and zeroes rotSpeed. For example,
 * numberToStop 17 matches only a pocket named "17".
 */
using UnityEngine;

public class NERBallCollisionForce : MonoBehaviour
{
    public float forceToApply;
    NERBallSpeedManager ballManager;
    public float m_fTimer = 0;

    private GameObject ball;

    void Awake()
    {
        // Reads the manager from the ball's parent, so this must awake while the ball still sits
        // under that object, before any pocket reparents it.
        ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<NERBallSpeedManager>();
        ball = GameObject.FindWithTag("Player");
    }
    /// <summary>
    /// Repeats every physics step while the two overlap, which keeps the ball snapped to the pocket
    /// after entry.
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
            // Freezing rotation stops physics from spinning the ball once it sits in the pocket.
            ball.GetComponent<Rigidbody>().freezeRotation=true;
        }
    }
}
