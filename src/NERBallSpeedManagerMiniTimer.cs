/*
 * Drives the ball for the mini-timer wheel. Awake maps each child of innerWheel by name, and
 * SetPosition picks the winning pocket and aims the mini-timer close camera. OnBallAddVelocity
 * parents the ball to this spinning body and starts a frame-counted release timer. After
 * _releaseDelay, Ballfall lets FixedUpdate measure the ball's distance to the pocket into
 * BallDistance every physics step. Within 0.4 units the ball is made non-kinematic and orbits
 * middle each step unless ballRotate is set.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NERBallSpeedManagerMiniTimer : MonoBehaviour
{
    public float RotationSpeedWhileSlow;
    public float _angularVelocity = -3f;
    public float _releaseDelay = 1f;
    public float mRunningTime = 0.0f;
    public int numberToStop;
    public Transform _ball;
    public Transform _basePos;
    public Transform[] allPos;
    public Transform innerWheel;
    public bool hasBallStop = false;
    public bool bMoveTowards;
    public bool bIsSpAmRoulette;
    public float speed;
    [HideInInspector]
    public float rotSpeed = 2f;
    private Dictionary<string, Transform> allNumbers;
    private bool m_bFirstRotation = true;
    private NERCloseCamMiniTimer closeCam;
    /// <summary>
    /// Holds the last distance from the chosen pocket to the ball; it is updated only while
    /// Ballfall is true.
    /// </summary>
    public float BallDistance;
    public bool Ballfall;
    public Transform middle;
    public bool ballRotate;
    void Awake()
    {
        allPos = new Transform[innerWheel.childCount];
        allNumbers = new Dictionary<string, Transform>();
        for (int i = 0; i < allPos.Length; i++)
        {
            allPos[i] = innerWheel.GetChild(i);
            // Pocket children must be named by their number as text for SetPosition to find them,
            // and duplicate names make Add throw.
            allNumbers.Add(allPos[i].gameObject.name, allPos[i]);
        }
        if (bIsSpAmRoulette)
        {
            closeCam = GameObject.Find("GameLogic").GetComponent<NERCloseCamMiniTimer>();
        }
    }
    void Start()
    {
      
    }
    private void FixedUpdate()
    {

       

        if (Ballfall)
        {
            BallDistance = Vector3.Distance(_basePos.position, _ball.position);

            // The parent check keeps the release to the phase where the ball still rides on this
            // body after OnBallAddVelocity; since Ballfall is never cleared here, the test runs
            // every step.
            if (BallDistance <= 0.4f && _ball.parent != null)
            {

                _ball.GetComponent<Rigidbody>().isKinematic = false;
                bMoveTowards = true;
              
            }
        }
        if (_ball.GetComponent<Rigidbody>().isKinematic == false && !ballRotate)
        {
            // The angle is rotSpeed degrees per FixedUpdate with no time scaling, e.g. 2 degrees
            // per step.
            _ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 1f);
        }

    }


    public void SetPosition( int _numberToStop)
    {
        numberToStop = _numberToStop;
        // For example, 5 selects the child named "5"; a number with no matching child throws
        // KeyNotFoundException.
        _basePos = allNumbers[numberToStop.ToString()];
        if (bIsSpAmRoulette)
        {
            closeCam.targetPos = _basePos;
        }
        _ball.GetComponent<Rigidbody>().freezeRotation = false;


    }
    IEnumerator StartRotating()
    {
        // This counts frame time until it exceeds _releaseDelay: a delay of 1 at 60 frames per
        // second takes about 61 frames.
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
        // The ball is held kinematic while parented so it follows this body's torque spin.
        _ball.GetComponent<Rigidbody>().isKinematic = true;
        speed = 2f;
        rotSpeed = RotationSpeedWhileSlow;
        this.mRunningTime = 0;
        hasBallStop = false;
        bMoveTowards = false;
        _ball.parent = transform;
        _ball.localScale = new Vector3(0.4f, 0.4f, 0.4f);
       
        // With the default _angularVelocity of -3, the relative torque impulse is +3 about local
        // up.
        GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity, ForceMode.Impulse);
        enabled = true;
        ballRotate = false;
        m_bFirstRotation = false;
        StartCoroutine(StartRotating());
      

       

    }

}
