/*
 * Drives one spin of the roulette ball. OnBallAddVelocity parents the ball to the wheel as a
 * kinematic body, applies torque to the wheel and starts a release timer. After _releaseDelay
 * seconds, Ballfall is set. FixedUpdate then makes the ball non-kinematic once it is within 0.4
 * units of the pocket chosen by SetPosition, and orbits it around middle until a pocket trigger
 * sets ballRotate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ERBallSpeedManager : MonoBehaviour {

	public float RotationSpeedWhileSlow;
	public int numberToStop;
	public bool hasBallStop = false;
	
	public float mRunningTime;
		
	public Transform _ball;

	public Transform _basePos;

	public Transform[] allPos;
	public Transform innerWheel;

	public float _angularVelocity = -3f, _releaseDelay = 1f;
	
	public bool bMoveTowards = false;
	
	public bool bIsSpAmRoulette=false;
	
	Dictionary<string, Transform> allNumbers; 
	
	ERCloseCam closeCam;
	
	private bool firstRotation=true;
	
	
	public float speed;
	[HideInInspector]
	public float rotSpeed = 2;

	void Awake(){
		// Pockets are looked up by child name. Two children with the same name make Dictionary.Add
		// throw, and SetPosition throws for a number that has no matching child.
		allPos = new Transform[innerWheel.childCount];
		allNumbers = new Dictionary<string, Transform> ();
		for(int i =0; i < allPos.Length; i++){
			allPos[i] = innerWheel.GetChild(i);
			allNumbers.Add (allPos[i].gameObject.name, allPos[i]);
		}
		
		if(bIsSpAmRoulette)
			closeCam = GameObject.Find ("GameLogic").GetComponent<ERCloseCam>();
	}
	
	void Start () {
	}

	public Transform middle;
	public bool Ballfall=false;
	public bool ballRotate=false;

	void FixedUpdate()
	{
		if(Ballfall == true)
		{
			if(Vector3.Distance(_basePos.position, _ball.position) <= 0.4f)
			{
				if(_ball.parent!=null)
				{
					_ball.GetComponent<Rigidbody>().isKinematic=false;
					
					
					bMoveTowards = true;
				}
			}

		}
		
		// RotateAround takes degrees, so the ball turns rotSpeed degrees per physics step, and
		// only while it is non-kinematic and not yet caught.
		if(!_ball.GetComponent<Rigidbody>().isKinematic && !ballRotate)
		_ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 1f);
	}
	
	public void SetPosition(int _numberToStop) {
		
		numberToStop = _numberToStop;
		_basePos = allNumbers[numberToStop.ToString()];
		
		if(bIsSpAmRoulette)
			closeCam.targetPos = _basePos;
		
		_ball.GetComponent<Rigidbody>().freezeRotation=false;
	}
	
	IEnumerator StartRotating()
	{
		
		
		while( mRunningTime <= _releaseDelay)
		{
			mRunningTime += Time.deltaTime;
			yield return null;
		}
		
		Ballfall=true;
		

	}

	
	public void OnBallAddVelocity()
	{
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		_ball.GetComponent<Rigidbody>().isKinematic = true;
		
		speed = 2;
		rotSpeed = RotationSpeedWhileSlow;
		
		// Resetting this restarts the release timer; without it, a second spin would find the
		// timer already past _releaseDelay and set Ballfall at once.
		mRunningTime = 0;
		hasBallStop = false;
		
		bMoveTowards = false;
		
		ballRotate=false;
		
		_ball.parent = transform;
		_ball.localScale = new Vector3(0.4f,0.4f,0.4f);
		
		// ForceMode.Acceleration ignores the wheel's mass. With _angularVelocity -3, the local
		// torque is (0, 3, 0).
		GetComponent<Rigidbody> ().AddRelativeTorque (-Vector3.up * _angularVelocity, ForceMode.Acceleration);

		enabled = true;
		
		ballRotate=false;
		firstRotation=false;


		StartCoroutine (StartRotating ());
		
	}
}
