/*
 * Drives a spinning ball's slowdown in two timed phases. SpiralBallInwards waits 0.75 s, shrinks
 * this object, starts the timer's looping sound and begins phase one, which lowers the ball and
 * inner-circle speed from 800 to 50. Phase two starts only when startSuperSlowDown is set from
 * outside, and eases from the last phase-one speed to 35. Each phase sets a measuring flag on the
 * ball near its end, and Reset restores scale, rotation and timers for the next spin.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class scaleDownScript : MonoBehaviour
{
    Transform scale;
    [SerializeField] TestScript ballManager;
    [SerializeField] Rotate innerCircleManager;
    [SerializeField] NERGameLogicTimer gameLogicTimer;
    [SerializeField] float desiredDuration = 4.5f;
    [SerializeField] float slowDesiredDuration = 1f;
    float totalDesiredDuration = 13f;

    private float elapsedTime;
    private float slowPhaseelapsedTime;
    private float lerpedSpeed;
    private float slowLerpedSpeed;
    private float percentageComplete;
    private float slowPhasePercentageComplete;
    private bool startSlowingDown;
    public bool startSuperSlowDown; 

    void Start()
    {
        scale = GetComponent<Transform>();     
    }

    void Update()
    {
        if (startSlowingDown)
        {
            elapsedTime += Time.deltaTime;
            percentageComplete = elapsedTime / desiredDuration;

            // Mathf.Lerp clamps t to 0..1; at t = 0.68 the speed is 800 - 750 × 0.68 = 290.
            lerpedSpeed = Mathf.Lerp(800, 50f, percentageComplete);
            Debug.Log("speed  "+ lerpedSpeed);
            ballManager.speed = lerpedSpeed;
            innerCircleManager.innerCircleSpeed = lerpedSpeed;
            
            // Because progress is rounded to two places, phase one ends once raw progress reaches
            // 0.675, about 3.04 s with the default 4.5 s duration.
            if (MathF.Round(percentageComplete, 2) >= 0.68)
            {
                Debug.Log("elapsed1");
                ballManager.startMeasuring = true;
                startSlowingDown = false;
                
            }
        }
        if (startSuperSlowDown)
        {
            slowPhaseelapsedTime += Time.deltaTime;

            slowPhasePercentageComplete = slowPhaseelapsedTime / slowDesiredDuration;

            // Starts from lerpedSpeed, which phase one no longer changes, e.g. easing from 290 to
            // 35 over slowDesiredDuration.
            slowLerpedSpeed = Mathf.Lerp(lerpedSpeed, 35, slowPhasePercentageComplete);
            Debug.Log("speed2 " + slowLerpedSpeed);
            
            ballManager.speed = slowLerpedSpeed;
            innerCircleManager.innerCircleSpeed = slowLerpedSpeed;
            
            float roundedPercentage = MathF.Round(slowPhasePercentageComplete, 2);
            Debug.Log("act " + roundedPercentage + " slowElaspsedTime" + slowPhaseelapsedTime);
            // With the default 1 s duration, this fires after about 0.975 s.
            if (roundedPercentage >= 0.98)
            {
                Debug.Log("elapsed4 ");
                ballManager.startSlowPhaseMeasuring = true;
                startSuperSlowDown = false;
                StopCoroutine(TriggerMeasuring());
            }
        }
    }


    IEnumerator TriggerMeasuring()
    {
        // Only the yield below waits, for one frame; after it, if phase two is already running,
        // its measuring flag is set at once.
        for (float t = 0f; t < totalDesiredDuration; t += Time.deltaTime)
        { }

        yield return null;
        if (startSuperSlowDown)
        {
            ballManager.startSlowPhaseMeasuring = true;
        }
    }

    public void SpiralBallInwards()
    {        
      StartCoroutine(SpiralTheBall());      
    }

    IEnumerator SpiralTheBall()
    {        
        yield return new WaitForSeconds(0.75f);
        scale.DOScale(new Vector3(0.78f, 0.78f, 0.78f), 0.75f);
        // The timer's clip is started and then set to repeat.
        gameLogicTimer.GetComponent<AudioSource>().Play();
        gameLogicTimer.GetComponent<AudioSource>().loop = true;
        startSlowingDown = true;



        StartCoroutine(TriggerMeasuring());

    }

    public void Reset()
    {
        // Scales back up to 1.3 over 1 s and zeroes every phase timer; stopping all coroutines
        // also cancels a pending SpiralTheBall.
        scale.DOScale(new Vector3(1.3f, 1.3f, 1), 1f);
        scale.rotation = Quaternion.identity;
        innerCircleManager.innerCircleSpeed = 800;
        elapsedTime = 0;
        percentageComplete = 0;
        lerpedSpeed = 0;
        slowPhaseelapsedTime = 0;
        slowPhasePercentageComplete = 0;
        slowLerpedSpeed = 0;
        StopAllCoroutines();
    }
}
