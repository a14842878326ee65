/*
 * Stops the ball in its pocket for the mini-timer wheel. A pocket trigger whose name matches
 * ballManager.numberToStop, for example an object named "17" when 17 is set, takes the ball as a
 * child and snaps it to the pocket centre. It then sets ballRotate and zeroes rotSpeed, and on
 * entry it also freezes the ball's rotation.
 */
using UnityEngine;

public class ERBallCollisionForceMiniTimer : MonoBehaviour 
{
	public float forceToApply;
	private ERBallSpeedManagerMiniTimer ballManager;
	public float m_fTimer;
	private GameObject ball;
	
	void Awake()
	{
		// Works only if the tagged ball is a child of the ERBallSpeedManagerMiniTimer object when
		// this Awake runs.
		ballManager = GameObject.FindGameObjectWithTag("Player").transform.parent.GetComponent<ERBallSpeedManagerMiniTimer>();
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
