/*
 * Catches the ball in the winning pocket. This trigger sits on a pocket named by its number. When
 * the object tagged Player touches the pocket whose name equals ballManager.numberToStop, the ball
 * is reparented and snapped to the pocket, and the manager's orbit stops through ballRotate and
 * rotSpeed. On entry the ball's rotation is also frozen, which SetPosition clears for the next
 * spin.
 */
using UnityEngine;

public class ERBallCollisionForce : MonoBehaviour 
{
	public float forceToApply;
	private ERBallSpeedManager ballManager;
	public float m_fTimer;
	private GameObject ball;


	void Awake()
	{
		// The manager is read from the ball's parent, so at Awake the ball must be a child of the
		// object carrying ERBallSpeedManager.
		ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<ERBallSpeedManager>();
		ball =GameObject.FindWithTag("Player");
	}
	
	void OnTriggerStay(Collider other)
	{
		if(other.tag == "Player" && ballManager.numberToStop.ToString() == gameObject.transform.name){
			ballManager.Ballfall=false;

			ballManager.ballRotate = true;
			other.transform.parent = transform;
			ball.transform.position = transform.position;
			ballManager.Ballfall=false;
			ballManager.rotSpeed=0;
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player" && ballManager.numberToStop.ToString() == gameObject.transform.name){
            ballManager.ballRotate = true;
			col.transform.parent = transform;
			ballManager.Ballfall=false;
			
			ball.transform.position = transform.position;
			ballManager.rotSpeed=0;
			
			ball.GetComponent<Rigidbody>().freezeRotation=true;
			
		}
	}
}
