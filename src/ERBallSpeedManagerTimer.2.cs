/*
 * Drives a roulette ball through its release and landing. Awake indexes each child of innerWheel
 * by name, and SetPosition chooses the target pocket. OnBallAddVelocity spins this body, parents
 * the ball to it as a kinematic body and starts a timer. When the timer passes _releaseDelay,
 * Ballfall makes FixedUpdate measure the ball's distance to the pocket and release it to physics
 * once close. After release, while ballRotate is false, FixedUpdate keeps orbiting the ball around
 * middle. _basePos must be set before Ballfall turns true, because FixedUpdate reads its position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ERBallSpeedManagerTimer : MonoBehaviour
{

    public float RotationSpeedWhileSlow;
    public float mRunningTime;
    public int numberToStop;
    public Transform _ball;
    public Transform _basePos;

    public Transform[] allPos;
    public Transform innerWheel;
    public Vector3 directionTowardsCentre;

    public bool hasBallStop;
    public bool bMoveTowards;
    public bool bIsSpAmRoulette;
    public float speed;



    [HideInInspector]
    public float rotSpeed = 2f;
    /// <summary>
    /// Keyed by each child's object name; SetPosition looks up numberToStop.ToString(), so names
    /// must be plain numbers, and Add throws on a duplicate name.
    /// </summary>
    Dictionary<string, Transform> allNumbers;
    ERCloseCamTimer closeCam;
   
    public bool Ballfall;
    public Transform middle;

    public bool ballRotate;

    public float _angularVelocity = -3;

    public float _releaseDelay = 1f;

    private bool hasMovedTowardsCentre;

    void Awake()
    {
        allPos = new Transform[innerWheel.childCount];
        allNumbers = new Dictionary<string, Transform>();

        for (int i = 0; i < allPos.Length; i++)
        {
            allPos[i] = innerWheel.GetChild(i);
            allNumbers.Add(allPos[i].gameObject.name, allPos[i]);
        }


        // Looked up only under this flag, and SetPosition uses closeCam only under the same flag,
        // so scenes without it need no GameLogic object.
        if (bIsSpAmRoulette)
        {
            closeCam = GameObject.Find("GameLogic").GetComponent<ERCloseCamTimer>();
        }
    }

    void Start()
    {
        directionTowardsCentre = middle.transform.position -
                                 _ball.transform.position;
    }

    void FixedUpdate()
    {

        if (Ballfall)
        {
            float ballDistance = Vector3.Distance(_basePos.position, _ball.position);
            // Logs the distance and both positions on every physics step once Ballfall is set.
            Debug.Log("ballDistanceIs" + ballDistance + _basePos.position.ToString() + _ball.position.ToString());
            // Within 0.4 units (0.25 away, for example), the ball becomes non-kinematic; this
            // repeats every step while it stays close and keeps a parent.
            if (ballDistance <= 0.4f && _ball.parent != null)
            {
                _ball.GetComponent<Rigidbody>().isKinematic = false;
                bMoveTowards = true;
            }
        }          
        if (!_ball.GetComponent<Rigidbody>().isKinematic && !ballRotate)
        {
            // rotSpeed is degrees per physics step and is not scaled by deltaTime; at 2 with the
            // default 0.02 s step the orbit is about 100 degrees per second.
            _ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 1.0f);
        }
    }

    public void SetPosition(int _numberToStop)
    {
        numberToStop = _numberToStop;
        // Throws KeyNotFoundException when no child carries that number as its name.
        _basePos = allNumbers[numberToStop.ToString()];
        // Unfreezing the ball's rotation happens only in this branch, alongside pointing the close
        // camera at the pocket.
        if (bIsSpAmRoulette)
        {
            closeCam.targetPos = _basePos;
            _ball.GetComponent<Rigidbody>().freezeRotation = false;
        }
    }


    IEnumerator StartRotating()
    {

        // mRunningTime is reset to 0 in OnBallAddVelocity, so with _releaseDelay 1 this waits just
        // over one second of frames before Ballfall turns on.
        while (mRunningTime <= _releaseDelay)
        {
            mRunningTime += Time.deltaTime;
            yield return null;
        }
        Ballfall = true;
        StartCoroutine(GoTowardsCentre());
    }

    IEnumerator GoTowardsCentre()
    {
        yield return new WaitForSeconds(1.5f);
    }

    private bool m_bFirstRotation=true;
    public void OnBallAddVelocity()
    {

        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        // The ball stays kinematic while parented, so it follows this spinning body and is not
        // orbited by FixedUpdate until released.
        _ball.GetComponent<Rigidbody>().isKinematic = true;
        speed = 2;
        rotSpeed = RotationSpeedWhileSlow;
        mRunningTime = 0;
        hasBallStop = false;
        bMoveTowards = false;
        _ball.parent = transform;
        _ball.localScale = new Vector3(0.4f, 0.4f, 0.4f);      
        // Torque is in the local frame and ignores mass; -Vector3.up times the default -3 gives an
        // acceleration of 3 about local +Y.
        GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity, ForceMode.Acceleration);
        enabled = true;
        ballRotate = false;
        m_bFirstRotation = false;
        StartCoroutine(StartRotating());
    }



}
