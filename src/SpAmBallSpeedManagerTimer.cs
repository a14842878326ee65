/*
 * Spins the roulette wheel and brings the ball to a chosen result pocket. SetPosition picks the
 * target pocket by child name. OnBallAddVelocity then holds the ball kinematic under this wheel,
 * applies a torque impulse and starts a countdown. Once the countdown sets Ballfall, FixedUpdate
 * frees the ball when it comes within 0.4 units of the target pocket and orbits it around middle.
 * The orbit continues until a pocket trigger sets ballRotate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpAmBallSpeedManagerTimer : MonoBehaviour {

	public float _angularVelocity = -3.0f;
    public float _releaseDelay = 1.0f;

	public float mRunningTime;

    public int numberToStop;

    public Transform _ball;
    public Transform _basePos;
    public Transform[] allPos;
    public Transform innerWheel;

	public bool hasBallStop;
	public bool bMoveTowards;
	public bool bIsSpAmRoulette;

    public float rotSpeed = 2.0f;   
    public float speed;
    private Dictionary<string, Transform> allNumbers;

    private SpAmCloseCamTimer closeCam;
    public float BallDistance;
    bool m_bFirstRotation = true;
    public bool Ballfall;

    public Transform middle;
    public bool ballRotate;
    void Awake()
    {
        // Indexes every child of innerWheel by GameObject name; duplicate names make
        // Dictionary.Add throw.
        allPos = new Transform[innerWheel.childCount];
        allNumbers = new Dictionary<string, Transform>();

        for (int i = 0; i < allPos.Length; i++)
        {
            allPos[i] = innerWheel.GetChild(i);

            allNumbers.Add(allPos[i].gameObject.name, allPos[i]);
        }

        if (bIsSpAmRoulette)
        {
            closeCam = GameObject.Find("GameLogic").GetComponent<SpAmCloseCamTimer>();
        }
    }

    void Start()
    {
    }

	void FixedUpdate()
	{
        // Distance from the ball to the target pocket, recomputed on every physics step.
        BallDistance = Vector3.Distance(_basePos.position, _ball.position);


        // Releases the ball only after the countdown, once it is within 0.4 units of the pocket,
        // and only while it still has a parent.
        if (BallDistance <= 0.4f && Ballfall && _ball.parent != null)
        {
            _ball.GetComponent<Rigidbody>().isKinematic = false;
            bMoveTowards = true;

        }
        if(!_ball.GetComponent<Rigidbody>().isKinematic && !ballRotate)
        {
             // Orbits the freed ball by rotSpeed × 0.5 degrees per physics step; with rotSpeed 2
             // that is 1 degree, or 50 degrees a second at a 0.02 s fixed step.
             _ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 0.5f);
        }

	}

	public void SetPosition(int _numberToStop)
	{
		numberToStop = _numberToStop;
		// The number is looked up by its string form, so pockets must be named like "17"; an
		// unknown number throws KeyNotFoundException.
		_basePos =  allNumbers[numberToStop.ToString()];
        if (bIsSpAmRoulette)
        { 
			closeCam.targetPos = _basePos;
		}
	}

    IEnumerator StartRotating()
    {
        // Adds scaled frame time until it passes _releaseDelay, then lets the ball drop.
        while (mRunningTime <= _releaseDelay)
        {
            mRunningTime += Time.deltaTime;
            yield return null;
        }
        Ballfall = true;
    }


    public void OnBallAddVelocity()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        _ball.GetComponent<Rigidbody>().isKinematic = true;
        speed = 2;
        rotSpeed = 2.0f;
        mRunningTime = 0;
        hasBallStop = false;
        bMoveTowards = false;
        // Parenting the ball to the wheel makes it ride along with the spin while it is kinematic.
        _ball.parent = this.transform;
        _ball.localScale = new Vector3(16f, 16f, 16f);
        // With _angularVelocity at -3, this is -up × -6, an impulse of +6 about the wheel's local
        // up axis.
        GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity * 2f, ForceMode.Impulse);
        this.enabled = true;
        ballRotate = false;
        // The release delay is 4 s on every spin.
        if (m_bFirstRotation)
            _releaseDelay = 4.0f;
        else
            _releaseDelay = 4.0f;

        m_bFirstRotation = false;
        StartCoroutine(StartRotating());
    }
}
