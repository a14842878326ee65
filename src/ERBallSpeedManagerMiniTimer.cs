/*
 * Runs a ball spin on the mini-timer wheel. OnBallAddVelocity makes the ball a kinematic child of
 * the wheel, gives the wheel an impulse torque and starts a coroutine. That coroutine logs elapsed
 * time each frame and sets Ballfall after _releaseDelay. FixedUpdate frees the ball when it comes
 * within 0.4 units of the pocket picked by SetPosition, then orbits it around centrePin until a
 * pocket trigger sets ballRotate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ERBallSpeedManagerMiniTimer : MonoBehaviour {

	public float RotationSpeedWhileSlow;
	public int numberToStop;
	public bool hasBallStop = false;
	
	public float mRunningTime;
	
	public Transform _ball;
	public Transform _basePos;

	public Transform[] allPos;
	public Transform centrePin;
	
	public float _angularVelocity = -3f, _releaseDelay = 1f;
	
	public bool bMoveTowards = false;
	
	public bool bIsSpAmRoulette=false;
	
	Dictionary<string, Transform> allNumbers; 
	
	ERCloseCam closeCam;
	
	private bool firstRotation=true;

	float overrideRotSpeed;
	
	
	public float speed = 2;
	[HideInInspector]
	public float rotSpeed = 2;
	
	void Awake(){
		// Every child of centrePin is registered under its name, and names must be unique or
		// Dictionary.Add throws.
		allPos = new Transform[centrePin.childCount];
		allNumbers = new Dictionary<string, Transform> ();
		for(int i =0; i < allPos.Length; i++){
			allPos[i] = centrePin.GetChild(i);
			allNumbers.Add (allPos[i].gameObject.name, allPos[i]);
		}
		
		if(bIsSpAmRoulette)
			closeCam = GameObject.Find ("GameLogic").GetComponent<ERCloseCam>();
	}
	
	void Start () {
	}
	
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
		
		if(!_ball.GetComponent<Rigidbody>().isKinematic && !ballRotate)
			_ball.RotateAround(centrePin.position, -Vector3.up, rotSpeed * 1f);
		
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
			// Logs on every frame of the delay; a 1 s delay at 60 fps gives about 60 log lines.
			Debug.Log ("Time = " + mRunningTime);
			mRunningTime += Time.deltaTime;
			yield return null;
		}
		
		overrideRotSpeed =-1f;
		Debug.LogError ("Override Speed = " + overrideRotSpeed);
		Ballfall=true;
	}
	
	
	public void OnBallAddVelocity()
	{
		gameObject.GetComponent<Rigidbody>().isKinematic = false;
		_ball.GetComponent<Rigidbody>().isKinematic = true;
		
		speed = 2;
		rotSpeed = RotationSpeedWhileSlow;
		
		// Cleared so the coroutine's wait starts from zero on each spin.
		mRunningTime = 0;
		hasBallStop = false;
		
		bMoveTowards = false;
		
		ballRotate=false;
		
		_ball.parent = transform;
		_ball.localScale = new Vector3(0.4f,0.4f,0.4f);
		
		// ForceMode.Impulse makes the spin depend on the wheel's mass. With _angularVelocity -3,
		// the local torque is (0, 3, 0).
		GetComponent<Rigidbody> ().AddRelativeTorque (-Vector3.up * _angularVelocity, ForceMode.Impulse);
		
		enabled = true;
		
		ballRotate=false;
		firstRotation=false;

		StartCoroutine (StartRotating ());
		
	}
}
