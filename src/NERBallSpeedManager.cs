/*
 * Drives the roulette ball. Awake maps every child of innerWheel by its GameObject name.
 * SetPosition picks the pocket Transform for the winning number. OnBallAddVelocity parents the
 * ball to this object, spins this body with a torque impulse and starts StartRotating as a release
 * timer. Once the timer passes _releaseDelay, Ballfall is set and FixedUpdate checks each physics
 * step how far the ball is from _basePos. Within 0.4 units, while the ball still has a parent, its
 * Rigidbody is made non-kinematic and bMoveTowards is raised. From then on FixedUpdate orbits the
 * ball around middle unless ballRotate is set.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NERBallSpeedManager : MonoBehaviour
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
    public Vector3 directionTowardsCentre;
    public bool hasBallStop = false;
    public bool bMoveTowards;
    public bool bIsSpAmRoulette;
    public float speed;
    [HideInInspector]
    public float rotSpeed = 2f;
    private Dictionary<string, Transform> allNumbers;
    private bool firstRotation = true;
    private NERCloseCam closeCam;
    public bool Ballfall;
    public Transform middle;
    public bool ballRotate;
    private bool hasMovedTowardsCentre;
    void Awake()
    {
        // The lookup is keyed by child name, so SetPosition only finds a pocket whose child is
        // named with the number as text; two children with the same name make Add throw here.
        allPos = new Transform[innerWheel.childCount];
        allNumbers = new Dictionary<string, Transform>();
        for (int i = 0; i < allPos.Length; i++)
        {
            allPos[i] = innerWheel.GetChild(i);
            allNumbers.Add(allPos[i].gameObject.name, allPos[i]);
        }
        if (bIsSpAmRoulette)
        {
            // The close camera is fetched only when bIsSpAmRoulette is set, so SetPosition can aim
            // it at the chosen pocket.
            closeCam = GameObject.Find("GameLogic").GetComponent<NERCloseCam>();
        }
    }
    void Start()
    {
     
      
        directionTowardsCentre = middle.transform.position - _ball.transform.position;

    }
    private void FixedUpdate()
    {

        if (Ballfall)
        {
            float ballDistance = Vector3.Distance(_basePos.position, _ball.position);
            Debug.Log("ballDistanceIs" + ballDistance.ToString() + _basePos.position.ToString() + _ball.position.ToString());

            // _ball.parent is set to this transform in OnBallAddVelocity, so the release happens
            // while the ball still rides on the spinning body. Ballfall stays true, so the check
            // repeats every physics step.
            if (ballDistance <= 0.4f && _ball.parent != null)
            {

                _ball.GetComponent<Rigidbody>().isKinematic = false;
                bMoveTowards = true;
            }
        }
        // rotSpeed is degrees per physics step, not per second, because it is not scaled by time;
        // a RotationSpeedWhileSlow of 2 orbits the ball 2 degrees each FixedUpdate about the
        // downward axis through middle.
        if (_ball.GetComponent<Rigidbody>().isKinematic == false && !ballRotate)
        {
            _ball.RotateAround(middle.position, -Vector3.up, rotSpeed * 1f);
        }

    }


    public void SetPosition( int _numberToStop)
    {
        numberToStop = _numberToStop;
        // For example, SetPosition(17) looks up the child named "17"; a number with no such child
        // throws KeyNotFoundException.
        _basePos = allNumbers[numberToStop.ToString()];
        if (bIsSpAmRoulette)
        {
            closeCam.targetPos = _basePos;
        }
        _ball.GetComponent<Rigidbody>().freezeRotation = false;


    }
    IEnumerator StartRotating()
    {
        // This is a frame-counted wait: with _releaseDelay 1 at 60 frames per second, Ballfall
        // turns true after about 61 frames. mRunningTime is reset only in OnBallAddVelocity.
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

    public void OnBallAddVelocity()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        // The ball is kinematic while parented, so it moves with this body until FixedUpdate
        // releases it near the pocket.
        _ball.GetComponent<Rigidbody>().isKinematic = true;
        speed = 2f;
        rotSpeed = RotationSpeedWhileSlow;
        this.mRunningTime = 0;
        hasBallStop = false;
        bMoveTowards = false;
        ballRotate = false;
        _ball.parent = transform;
        _ball.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        // The torque is -up times _angularVelocity, so the default of -3 gives an impulse of +3
        // about local up.
        GetComponent<Rigidbody>().AddRelativeTorque(-Vector3.up * _angularVelocity, ForceMode.Impulse);
        enabled = true;
        ballRotate = false;
        firstRotation = false;
        StartCoroutine(StartRotating());

       

    }

}
