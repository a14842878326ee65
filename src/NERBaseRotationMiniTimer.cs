/*
 * Spins the mini-timer wheel base until a collider tagged Player enters its trigger, then eases it
 * to rest and shows the result. StartRotating runs Rotate, which each frame slerps toward 20
 * degrees ahead about y while speed decays by 2 per second, never below 4. After the hit,
 * FinalRotation eases toward a fixed target 150 degrees ahead for about 3 seconds and sets the
 * static m_bkeepRotating, which makes Update turn Object004. It then resets speed to 20, sets
 * bIsWheelStop and passes wheelResult1 from SetResult to the mini-timer results display.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NERBaseRotationMiniTimer : MonoBehaviour
{
    public float speed;
    public float timeToStop = 0f;

    public bool bIsWheelStop;
    public NERShowResultsMiniTimer results;

    private bool bHasBallCollider = false;

    private int wheelResult1;
    private NERGameLogicMiniTimer gameLogic;
    private GameObject m_gMiddlewheel;
    /// <summary>
    /// This flag is static and therefore shared across instances; this class clears it only in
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
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<NERGameLogicMiniTimer>();
        m_gMiddlewheel = GameObject.Find("Object004");
        results = (NERShowResultsMiniTimer)FindObjectOfType(typeof(NERShowResultsMiniTimer));

    }
    private void Update()
    {
        if (m_bkeepRotating)
        {
            // Looping is switched off on the game-logic audio every frame while the middle wheel
            // turns.
            m_gGameLogic.GetComponent<AudioSource>().loop = false;
            // This turns the middle wheel at 30 degrees per second about its forward axis.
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
            // The factor is speed times deltaTime, e.g. 4 times 1/60 is about 0.067, which is
            // roughly 1.3 degrees of the 20-degree step per frame.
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
        // The target stays fixed, so the base approaches it exponentially at 1.5 times deltaTime
        // of the remaining angle per frame for about 3 seconds.
        while (elapsedTime <= 3)
        {

            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.5f * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            m_bkeepRotating = true;
            
            yield return null;
        }

        // This restores the spin speed for the next StartRotating call.
        speed = 20;

        bIsWheelStop = true;
        results.ShowNumber(wheelResult1, "", 0);
        // CheckIfWheelHasStop is called only on the SpAm variant of the game logic.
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
        // Only a Player-tagged collider stops the Rotate loop.
        if (other.transform.tag == "Player")
        {
            bHasBallCollider = true;
        }

    }
}
