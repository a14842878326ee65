/*
 * Spins the timer wheel base until a collider tagged Player enters its trigger, then eases it to
 * rest. StartRotating clears bIsWheelStop and runs Rotate. Each frame Rotate slerps toward a
 * target 20 degrees ahead about y, with speed falling by 2 per second to a floor of 4. After the
 * hit, FinalRotation eases toward a fixed target 150 degrees ahead for about 3 seconds and sets
 * the static m_bkeepRotating so Update turns Object004. Then it restores speed to 20 and sets
 * bIsWheelStop. This class stores the value from SetResult but does not show or use it itself.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NERBaseRotationTimer : MonoBehaviour
{
    public float speed;
    public float timeToStop = 0f;

    public bool bIsWheelStop;
    public NERShowResultsTimer results;

    private bool bHasBallCollider = false;

    private int wheelResult1;
    private NERGameLogicTimer gameLogic;
    private GameObject m_gMiddlewheel;
    /// <summary>
    /// Because it is static, every instance shares this flag; this class clears it only in
    /// OnDestroy.
    /// </summary>
    public static bool m_bkeepRotating = false;
    void OnDestroy()
    {
        m_bkeepRotating = false;
    }
    private bool finalRotationFlag = false;

    public bool getFinalRotationFlag() { return finalRotationFlag; }
    public void setFinalRotationFlag(bool flag) { finalRotationFlag = flag; }

GameObject m_gGameLogic;
    void Start()
    {
        m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<NERGameLogicTimer>();
        m_gMiddlewheel = GameObject.Find("Object004");
        results = (NERShowResultsTimer)FindObjectOfType(typeof(NERShowResultsTimer));

    }

    private void Update()
    {
        if (m_bkeepRotating)
        {
            // The middle wheel turns at 30 degrees per second about its forward axis.
            m_gMiddlewheel.transform.Rotate(Vector3.forward * 30f * Time.deltaTime);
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
            // At the floor speed of 4 and 60 frames per second, the factor is about 0.067, giving
            // roughly 1.3 degrees per frame.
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
        // With a fixed target, each frame covers 1.5 times deltaTime of the remaining angle, so
        // the motion slows toward the end.
        while (elapsedTime <= 3)
        {

            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.5f * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            m_bkeepRotating = true;
          
            yield return null;
        }

        // This resets speed for the next spin, since Rotate decays it.
        speed = 20;

        // Other code can poll bIsWheelStop to learn that the base has settled.
        bIsWheelStop = true;
    }

    public void SetResult(int num)
    {

        wheelResult1 = num;
    }

    void OnTriggerEnter(Collider other)
    {
        // Only a collider tagged Player ends the Rotate loop.
        if (other.transform.tag == "Player")
        {
            bHasBallCollider = true;
        }

    }
}
