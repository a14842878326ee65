/*
 * Catches the ball in the roulette pocket whose object name equals the ball manager's
 * numberToStop. On entering or staying in the trigger, it parents the ball to the pocket, snaps it
 * to the pocket's position, clears Ballfall and sets rotSpeed to zero. Entering also stops the
 * looping sound on the GameController object.
 */
using UnityEngine;
public class Roulette12BallCollisionForce : MonoBehaviour
{
    Roulette12BallSpeedManager ballManager;
    public float forceToApply = 0;
    public float m_fTimer =0.0f;
    GameObject ball;
    bool m_bOnlyOnce =false;
    GameObject gameLogic;

    void Awake()
    {
        // Assumes that, at Awake, the Player-tagged ball sits directly under the object holding
        // Roulette12BallSpeedManager.
        ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<Roulette12BallSpeedManager>();
        ball = GameObject.FindWithTag("Player");
        gameLogic = GameObject.FindGameObjectWithTag("GameController");
    }

    void OnTriggerStay(Collider other)
    {
        // Compares by string, so a numberToStop of 7 matches only a pocket named "7".
        if (other.tag == "Player" && ballManager.numberToStop.ToString() == transform.name)
        {
            ballManager.Ballfall = false;
            ballManager.ballRotate = true;
            // Repeated every stay frame to keep the ball pinned while other code may move it.
            other.transform.parent = transform;
            ball.transform.position = transform.position;
            ballManager.Ballfall = false;
            ballManager.rotSpeed = 0;
        }
    }

    void OnTriggerEnter(Collider col) {

        if (col.tag == "Player" && ballManager.numberToStop.ToString() == transform.name) {
            ballManager.ballRotate = true;
            col.transform.parent = transform;
            ballManager.Ballfall = false;
            ball.transform.position = transform.position;
            ballManager.rotSpeed = 0;

            gameLogic.gameObject.GetComponent<AudioSource>().Stop();
            gameLogic.gameObject.GetComponent<AudioSource>().loop = false;
        }
    }
}
