/*
 * Spins the wheel base until the ball's trigger hit, then eases it to a stop and reports the
 * result. StartRotating clears the flags and runs Rotate. Each frame Rotate slerps toward a target
 * 20 degrees ahead about y, and speed decays by 2 per second to a floor of 4. When a collider
 * tagged Player enters the trigger, FinalRotation eases toward a fixed target 150 degrees ahead
 * for about 3 seconds. It also sets the static m_bkeepRotating, which makes Update turn Object004.
 * At the end it resets speed, sets bIsWheelStop and shows wheelResult1, which SetResult must have
 * stored beforehand.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class NERBaseRotation : MonoBehaviour
{
    public float speed;
    public float timeToStop = 0f;

    public bool bIsWheelStop;
    public NERShowResults results;

    private bool bHasBallCollider = false;

    private int wheelResult1;
    private NERGameLogic gameLogic;
    private GameObject m_gMiddlewheel;
    /// <summary>
    /// Because it is static, this flag is shared by every instance. This class clears it only in
    /// OnDestroy.
    /// </summary>
    public static bool m_bkeepRotating = false;
    void OnDestroy()
    {
        m_bkeepRotating = false;
    }
    bool finalRotationFlag = false;

    public bool getFinalRotationFlag() { return finalRotationFlag; }
    public void setFinalRotationFlag(bool flag) { finalRotationFlag = flag; }



    GameObject m_gGameLogic;
    void Start()
    {
        m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<NERGameLogic>();
        m_gMiddlewheel = GameObject.Find("Object004");
        results = (NERShowResults)FindObjectOfType(typeof(NERShowResults));

    }
    private void Update()
    {
        if (m_bkeepRotating)
        {
            m_gGameLogic.GetComponent<AudioSource>().loop = false;
            // This spins the middle wheel at 30 degrees per second about its forward axis,
            // independent of the base's own rotation.
            m_gMiddlewheel.transform.Rotate(Vector3.forward * 30 * Time.deltaTime);
        }
    }
    public void StartRotating()
    {
        bIsWheelStop = false;
        bHasBallCollider = false;
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        float elapsedTime = 0;
        while (bHasBallCollider == false)
        {

            Quaternion rotationAxis = Quaternion.AngleAxis(20, new Vector3(0, 1, 0)) * transform.rotation;
            // The slerp factor is speed times deltaTime; at the floor of 4 and 60 frames per
            // second it is about 0.067, so the base turns about 1.3 degrees per frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            speed -= Time.deltaTime * 2;
            if (speed < 4)
                speed = 4;
            yield return null;
        }

        StartCoroutine(FinalRotation());
    }
    IEnumerator FinalRotation()
    {
        float elapsedTime = 0;
        Quaternion rotationAxis = Quaternion.AngleAxis(150, new Vector3(0, 1, 0)) * transform.rotation;
        // The target is fixed, so each frame covers 1.5 times deltaTime of the remaining angle,
        // about 2.5% at 60 frames per second, and the base decelerates smoothly.
        while (elapsedTime <= 3)
        {

            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.5f * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            m_bkeepRotating = true;
           
            yield return null;
        }

        // Resets the starting speed for the next StartRotating, since Rotate decays it toward 4.
        speed = 25;

        bIsWheelStop = true;
        // wheelResult1 keeps its default of 0 unless SetResult ran before this point.
        results.ShowNumber(wheelResult1, "", 0);
        if (gameLogic.bIsSpAmRoulette)
        {
            gameLogic.CheckIfWheelHasStop();
        }
    }

    public void SetResult(int num)
    {

        wheelResult1 = num;
    }

    void OnTriggerEnter(Collider other)
    {
        // Only a collider tagged Player ends the Rotate loop; other objects entering the trigger
        // are ignored.
        if (other.transform.tag == "Player")
        {
            bHasBallCollider = true;
        }

    }
}
