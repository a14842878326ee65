/*
 * Snaps the ball, tagged Player, into a pocket trigger whose GameObject name equals the speed
 * manager's numberToStop. On entry or while staying, it parents the ball to the pocket and moves
 * it there. It also clears Ballfall, sets ballRotate and zeroes rotSpeed. On entry it also freezes
 * the rigidbody's rotation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CRBallCollisionForce : MonoBehaviour {

	public float forceToApply = 0f;
	public float m_fTimer = 0f;
	private CRBallSpeedManager ballManager;
	private GameObject ball;
	void Awake()
	{
		// Cached from the ball's parent at Awake; reparenting the ball later does not change this
		// reference.
		ballManager = GameObject.FindGameObjectWithTag ("Player").transform.parent.GetComponent<CRBallSpeedManager>();
		ball =  GameObject.FindWithTag ("Player");
	}

	void OnTriggerStay(Collider other)
	{
		// The match is by string: numberToStop 17 matches only a pocket named "17", so every other
		// pocket ignores the ball.
		if (other.tag == "Player" && ballManager.numberToStop.ToString() == this.transform.name) {
			ballManager.Ballfall = false;
			ballManager.ballRotate = true;
			other.transform.parent = this.transform;
			ball.transform.position = transform.position;
			ballManager.Ballfall = false;
			ballManager.rotSpeed = 0f;
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player" && ballManager.numberToStop.ToString() == this.transform.name) {



			ballManager.ballRotate = true;
			col.transform.parent = this.transform;
			ballManager.Ballfall = false;
			ball.transform.position = transform.position;
			ballManager.rotSpeed=0f;
			ball.GetComponent<Rigidbody>().freezeRotation = true;

		}
	}
}
