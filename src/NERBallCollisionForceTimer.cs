/*
 * Captures the ball for the timer table. When the Player-tagged ball touches the pocket whose name
 * equals NERBallSpeedManagerTimer's numberToStop as a string, the pocket parents the ball, moves
 * it to its own position, clears Ballfall, sets ballRotate and zeroes rotSpeed. For example,
 * numberToStop 0 matches only a pocket named "0".
 */
using UnityEngine;

public class NERBallCollisionForceTimer : MonoBehaviour
{
    public float forceToApply;
    NERBallSpeedManagerTimer ballManager;
    public float m_fTimer = 0;

    private GameObject ball;

    void Awake()
    {
        // Depends on the ball still being a child of the manager's object at awake time, before
        // any capture reparents it.
        ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<NERBallSpeedManagerTimer>();
        ball = GameObject.FindWithTag("Player");
    }
    /// <summary>
    /// Fires each physics step during overlap, so the ball is held at the pocket's centre.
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
            // Rotation is frozen so physics no longer spins the seated ball.
            ball.GetComponent<Rigidbody>().freezeRotation=true;
        }
    }
}
