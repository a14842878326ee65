/*
 * Spins a wheel and brings it to rest with the Transform named after NumberToStop lined up with
 * StopPosition, as seen from BasePosition. StartRotating chains three coroutines. Rotate spins
 * with decaying speed for m_stopDuration. CheckFinalRotation keeps spinning until the target is
 * 110 to 128 degrees off the stop line. ToBall then eases it in. The SingleChanceGameManager is
 * told when bonus updating ends and when the wheel stops, and the number is shown through
 * finalResultnum and ResultText.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SingleChanceSpin : MonoBehaviour
{

    public float m_stopDuration;
    public float SpinningSpeed = 15.0f;
    public Transform[] childObjects;
    public Transform BasePosition;
    public Transform StopPosition;
    public Transform NumberPositions;
    public GameObject ResultText;
    public Text finalResultnum;

    public SingleChanceResults results;

    /// <summary>
    /// Keyed by child GameObject name. NumberToStop.ToString() must match a key or the lookups
    /// throw, and duplicate names make Awake throw.
    /// </summary>
    Dictionary<string, Transform> allNumbers;

    SingleChanceGameManager gameLogic;

    private void Awake()
    {
        allNumbers = new Dictionary<string, Transform>();

        for (int i = 0; i < childObjects.Length; i++)
        {
            allNumbers.Add(childObjects[i].gameObject.name, childObjects[i]);
        }

        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SingleChanceGameManager>();
    }

    public int NumberToStop
    {
        get;set;
    }

    public void StartRotating()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator resultShow()
    {
        ResultText.SetActive(true);
        yield return new WaitForSeconds(3.4f);
        ResultText.SetActive(false);
    }

    /// <summary>
    /// Reset when ToBall finishes, so the next spin can report its stop again.
    /// </summary>
    bool isStopped = false;
    IEnumerator Rotate()
    {
        float speed = SpinningSpeed;
        float elapsedTime = 0.0f;
        while (elapsedTime <= m_stopDuration)
        {
            Quaternion targetRotation = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);

            elapsedTime += (Time.deltaTime);
            // Speed drops by one per elapsed second and stops falling once it is no longer above
            // 5, so a start of 15 levels off after about 10 seconds.
            if (speed>5)
            {
                speed -= (Time.deltaTime*1f);
            }
            yield return new WaitForFixedUpdate();
        }
        gameLogic.StopUpdatingBonus();
        StartCoroutine(CheckFinalRotation(speed));
    }

    IEnumerator CheckFinalRotation(float speed)
    {
        var ballDirection = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
        var towardsBall = (StopPosition.position - BasePosition.position).normalized;

        // Vector3.Angle is unsigned, from 0 to 180, so the window below is reached on either side
        // of the stop line.
        var angle = Vector3.Angle(ballDirection, towardsBall);
        // The angle is measured before this frame's step, so the value handed to ToBall is one
        // step old. Truncating it to int makes the window run from 110.0 up to 128.99 degrees.
        do
        {
            ballDirection = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(ballDirection, towardsBall);

            Quaternion targetRotation = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);
            yield return null;
        } while ((int)angle < 110 || (int)angle > 128);
        StartCoroutine(ToBall(speed, angle));
    }

    IEnumerator ToBall(float rotateSpeed, float angle)
    {
        var towardsBall = (StopPosition.position - BasePosition.position).normalized;

        do
        {
            // Aims a full remaining-angle turn clockwise, but Lerp covers only 1.5 × deltaTime of
            // it each frame, about 2.5% at 60 fps. The approach therefore slows as the angle
            // shrinks.
            Quaternion targetRotation = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;

            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, 1.5f * Time.deltaTime);
            yield return null;

            var ballDirection = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;

            angle = Vector3.Angle(ballDirection, towardsBall);
            float checkAngle = System.MathF.Round(angle, 1);
            // The stop notice and result display fire once, when the rounded angle first reaches
            // 0.8 or less, just before the wheel settles; isStopped blocks repeats.
            if (checkAngle <= 0.8 && isStopped == false)
            {
                gameLogic.CheckIfWheelHasStop();
                isStopped = true;
                finalResultnum.text = NumberToStop.ToString();
                StartCoroutine(resultShow());
            }
        } while (angle > 0.05f);
        isStopped = false;
        yield return null;
    }
}
