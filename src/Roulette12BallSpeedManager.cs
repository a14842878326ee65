/*
 * Spins a roulette wheel, then releases the ball into the pocket chosen by SetPosition.
 * OnBallAddVelocity holds the ball kinematic as a child, applies torque to the wheel body and
 * starts StartRotating, which sets Ballfall after the release delay. FixedUpdate makes the ball
 * non-kinematic once Ballfall is set and the ball is within 0.3 units of the target pocket. While
 * the ball is non-kinematic and ballRotate is false, it orbits the middle point. A pocket trigger
 * then sets ballRotate and zeroes rotSpeed, which ends the orbit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class Roulette12BallSpeedManager : MonoBehaviour
{
    public float mRunningTime=0;
    public float _angularVelocity = -3;
    public float _releaseDelay = 1;
    public int numberToStop = 0;
    public Transform _ball;
    public Transform _basePos;
    public Transform[] allPos;
    public Transform innerWheel;
    public float rotSpeed = 2f;
    public bool hasBallStop;
    public bool bMoveTowards;
    public bool bIsSpRoulette12;
    public float speed;
    bool firstRotation = true;
    Dictionary<string, Transform> allNumbers;
    Roulette12CloseCam closeCam;
    public float BallDistance;
    public bool Ballfall= false;
    public Transform middle;
    public bool ballRotate =false;

    void Awake()
    {
        // Every child of innerWheel is indexed by name, so child names must be unique, or Add
        // throws.
        allPos = new Transform[innerWheel.childCount];
        allNumbers = new Dictionary<string, Transform>();
        for (int i = 0; i < allPos.Length; i++)
        {
            allPos[i] = innerWheel.GetChild(i);
            allNumbers.Add(allPos[i].gameObject.name, allPos[i]);
        }
        closeCam = GameObject.Find("GameLogic").GetComponent<Roulette12CloseCam>();

    }
    void Start()
    {
        speed = 0.01f;
        // Unity's integer Range returns its minimum when both bounds are equal, so this is 4;
        // OnBallAddVelocity overwrites it anyway.
        _releaseDelay = Random.Range(4, 4);

    }

    void FixedUpdate()
    {
        BallDistance = Vector3.Distance(_basePos.position, _ball.position);
        // The parent check skips the release if the ball has no parent.
        if (BallDistance <= 0.3f && Ballfall && _ball.parent != null)
        {
            _ball.GetComponent<Rigidbody>().isKinematic = false;
            bMoveTowards = true;
        }
        if (_ball.GetComponent<Rigidbody>().isKinematic == false && ballRotate == false)
        {
            // Turns rotSpeed * 0.5 degrees per physics step, so the default 2 gives 1 degree per
            // step.
            _ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 0.5f);
        }

    }

    public void SetPosition(int _numberToStop)
    {
        numberToStop = _numberToStop;


        // Throws KeyNotFoundException when no wheel child has this number as its name. It should
        // be called before release so the distance check targets the right pocket.
        _basePos = allNumbers[numberToStop.ToString()];
        closeCam.targetPos = _basePos;
        _ball.GetComponent<Rigidbody>().freezeRotation = false;
    }

    IEnumerator StartRotating()
    {
        // mRunningTime is reset by OnBallAddVelocity, so each spin waits the full delay.
        while(mRunningTime<= _releaseDelay)
        {
            mRunningTime += Time.deltaTime;
            yield return null;
        }
        Ballfall = true;
    }

    public void OnBallAddVelocity()
    {
        GetComponent<Rigidbody>().isKinematic = false;
        _ball.GetComponent<Rigidbody>().isKinematic = true;
        speed = 2;
        rotSpeed = 2;
        mRunningTime = 0;
        hasBallStop = false;
        bMoveTowards = false;
        ballRotate = false;
        _ball.parent = gameObject.transform;
        _ball.transform.localScale = new Vector3(18f, 18f, 18f);
        // With the default _angularVelocity of -3, the torque is 3.6 along the local up axis.
        // Acceleration mode ignores the body's mass.
        GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity * 1.2f, ForceMode.Acceleration);
        enabled = true;

        // The delay is chosen before StartRotating reads it: 3 s on the first spin and 4 s
        // afterwards.
        if (firstRotation) { _releaseDelay = 3; }
        else _releaseDelay = 4;

        firstRotation = false;
        StartCoroutine(StartRotating());
    }
}
