/*
 * Spins a bonus wheel and stops it with the Transform named after NumberToStop lined up with
 * StopPosition, as seen from BasePosition. StartRotating starts Rotate, which spins with decaying
 * speed for m_stopDuration and then hands over to CheckFinalRotation. CheckFinalRotation keeps
 * spinning until the target is 110 to 128 degrees off the stop line. It then starts ToBall, which
 * eases the target onto the line and tells the SingleChanceGameManager2 the wheel has stopped.
 * Alongside it runs ToMultiplier, which swaps the manager's rolling-ball image for a bonus sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SingleChanceSpin2 : MonoBehaviour
{

    public float m_stopDuration;
    public float SpinningSpeed = 15.0f;
    public Transform[] childObjects;
    public Transform BasePosition;
    public Transform StopPosition;
    public Transform NumberPositions;
    [SerializeField]
    private Sprite[] bonusImgs;
    [SerializeField]
    private Sprite[] normalImgs;
    public SingleChanceResults2 results;

    /// <summary>
    /// Keyed by child GameObject name. Lookups throw unless NumberToStop.ToString() matches a name,
    /// and duplicate names make Awake throw.
    /// </summary>
    Dictionary<string, Transform> allNumbers;

    SingleChanceGameManager2 gameLogic;

    private void Awake()
    {
        allNumbers = new Dictionary<string, Transform>();

        for (int i = 0; i < childObjects.Length; i++)
        {
            allNumbers.Add(childObjects[i].gameObject.name, childObjects[i]);
        }

        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SingleChanceGameManager2>();
    }

    public int NumberToStop
    {
        get;set;
    }

    public void StartRotating()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        float speed = SpinningSpeed;
        float elapsedTime = 0.0f;
        while (elapsedTime <= m_stopDuration)
        {
            Quaternion targetRotation = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);

            elapsedTime += (Time.deltaTime);
            // Speed falls one unit per elapsed second until it is no longer above 5, so a start of
            // 15 levels off after about 10 seconds.
            if (speed > 5)
            {
                speed -= (Time.deltaTime * 1f);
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

        // Vector3.Angle is unsigned, so the 110 to 128 window is reached on either side of the
        // stop line. The check uses the angle from before each frame's step.
        var angle = Vector3.Angle(ballDirection, towardsBall);
        do
        {
            ballDirection = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(ballDirection, towardsBall);

            Quaternion targetRotation = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);

            yield return null;
        } while ((int)angle < 110 || (int)angle > 128);
        // Both coroutines start in the same frame, so the sprite swap 1.2 seconds later can happen
        // while ToBall is still turning.
        StartCoroutine(ToBall(speed, angle));
        StartCoroutine(ToMultiplier());
    }
   

    IEnumerator ToBall(float rotateSpeed, float angle)
    {
        var towardsBall = (StopPosition.position - BasePosition.position).normalized;

        do
        {
            Quaternion targetRotation = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;

            // Lerp covers 1.5 × deltaTime of the remaining full-angle turn each frame, so the
            // wheel slows as it nears the line.
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, 1.5f * Time.deltaTime);
            yield return null;

            var ballDirection = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;

            angle = Vector3.Angle(ballDirection, towardsBall);
        } while (angle > 0.05f);
        // The stop notice and the cursor blink wait until the angle is at most 0.05 degrees.
        gameLogic.CheckIfWheelHasStop();
        gameLogic.cursor.StartBlinkEffect();
        yield return null;
    }

    IEnumerator ToMultiplier()
    {

        yield return new WaitForSeconds(1.2f);
        gameLogic.ballRollingAnimation.enabled = false;

        yield return null;

        // Indices 0 to 2 pick the bonusImgs entry of the same index, so bonusImgs needs at least
        // three entries. Any other index leaves the sprite as it was.
        switch (gameLogic.m_indexBonusResult)
        {
            case 0:
                {
                    gameLogic.ballRollingAnimation.GetComponent<Image>().sprite = bonusImgs[0];
                    break;
                }
            case 1:
                {
                    gameLogic.ballRollingAnimation.GetComponent<Image>().sprite = bonusImgs[1];
                    break;
                }
            case 2:
                {
                    gameLogic.ballRollingAnimation.GetComponent<Image>().sprite = bonusImgs[2];
                    break;
                }
        }
    }
}
