/*
 * Drives the ball for the timer wheel and forwards the winning number to newBallManager. Awake
 * builds the name-to-pocket map from innerWheel's children. SetPosition records the pocket and,
 * when bIsSpAmRoulette is set, aims the timer close camera. OnBallAddVelocity parents the ball to
 * this body, applies a spin impulse and starts a release timer that sets Ballfall after
 * _releaseDelay. FixedUpdate then releases the ball within 0.4 units of the pocket, and it orbits
 * middle each step while ballRotate is false.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class NERBallSpeedManagerTimer : MonoBehaviour
{
    [SerializeField]
    RotateCoroutine newBallManager;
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
    private NERCloseCamTimer closeCam;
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
            // Children must be named with their number as text; repeated names make Add throw.
            allNumbers.Add(allPos[i].gameObject.name, allPos[i]);
        }
        if (bIsSpAmRoulette)
        {
            closeCam = GameObject.Find("GameLogic").GetComponent<NERCloseCamTimer>();
        }
    }
    void Start()
    {
     
    }
    private void FixedUpdate()
    {


        if (Ballfall == true)
        {

            // Ballfall is not cleared here, so this distance test repeats every physics step while
            // the ball is still parented to this body.
            if (Vector3.Distance(_basePos.position, _ball.position) <= 0.4f && _ball.parent != null)
            {

                _ball.GetComponent<Rigidbody>().isKinematic = false;
                bMoveTowards = true;

            }
        }
        if (_ball.GetComponent<Rigidbody>().isKinematic == false && ballRotate == false)
        {
            // rotSpeed is applied as degrees per physics step, for example 2 degrees each
            // FixedUpdate.
            _ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 1f);
        }

    }


    public void SetPosition( int _numberToStop)
    {
        numberToStop = _numberToStop;
        // A number with no child of that name throws KeyNotFoundException before newBallManager is
        // updated.
        _basePos = allNumbers[numberToStop.ToString()];
        newBallManager.numberToStop = _numberToStop;
        if (bIsSpAmRoulette)
        {
            closeCam.targetPos = _basePos;
            // Unlike the other speed managers, freezeRotation is lifted only when bIsSpAmRoulette
            // is set.
            _ball.GetComponent<Rigidbody>().freezeRotation = false;
        }


    }
    IEnumerator StartRotating()
    {
        // Ballfall becomes true on the first frame after mRunningTime exceeds _releaseDelay, about
        // 61 frames for a delay of 1 at 60 frames per second.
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
        // The ball stays kinematic while parented, so it follows the spin until FixedUpdate frees
        // it.
        _ball.GetComponent<Rigidbody>().isKinematic = true;
        speed = 2f;
        rotSpeed = RotationSpeedWhileSlow;
        this.mRunningTime = 0;
        hasBallStop = false;
        bMoveTowards = false;
        _ball.parent = transform;
        _ball.localScale = new Vector3(0.4f, 0.4f, 0.4f);
       
        GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity, ForceMode.Impulse);
        enabled = true;
        ballRotate = false;
        m_bFirstRotation = false;
        StartCoroutine(StartRotating());
      

       

    }

}
