/*
 * Spins the wheel in three chained coroutines until the child named by NumberToStop sits under
 * StopPosition, then hands control back to gameLogic. Rotate spins for m_stopDuration seconds
 * while the speed decays. CheckFinalRotation keeps that speed until the target number is in a
 * fixed angular window. ToBall then eases the wheel onto the ball direction and calls gameLogic.
 * NumberToStop must be set before StartRotating and must match a child object's name, or the
 * dictionary lookups throw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LCSpin : MonoBehaviour
{
    public float m_stopDuration;
    public Transform[] childObjects;
    public Transform BasePosition;
    public Transform StopPosition;
    public Transform NumberPositions;
    public LCResults results;
    public LCGameManager gameLogic;

    Dictionary<string, Transform> allNumbers;

    public int NumberToStop { get; set; }

    void Awake()
    {
        // Children are keyed by GameObject name, so two children with the same name make Add
        // throw.
        allNumbers = new Dictionary<string, Transform>();
        for (int i = 0; i < childObjects.Length; i++)
        {
            allNumbers.Add(childObjects[i].gameObject.name, childObjects[i]);
        }
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<LCGameManager>();
    }

    public float SpinningSpeed = 15;
    public void StartRotating()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        float rotateSpeed = SpinningSpeed;
        float elapsedTime = 0;
        while (elapsedTime <= m_stopDuration)
        {
            // Each step slerps a fraction of a 20-degree turn about -Z; at speed 15 and a 0.02 s
            // step the fraction is 0.3, about 6 degrees.
            Quaternion newRotation = Quaternion.AngleAxis(20, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation,
                                                                rotateSpeed * Time.deltaTime);
            elapsedTime += Time.deltaTime;

            // Speed drops by 1 per second down to a floor of 5 in the LuckyCricket scene and 2
            // elsewhere, so 15 reaches 5 after 10 seconds.
            if (Application.loadedLevelName.Equals("LuckyCricket"))
            {
                if (rotateSpeed > 5)
                {
                    rotateSpeed -= (Time.deltaTime * 1);
                }
            }
            else
            {
                if (rotateSpeed > 2)
                {
                    rotateSpeed -= (Time.deltaTime * 1);
                }
            }
                    
            yield return new WaitForFixedUpdate();
        }
        // The decayed speed carries over so the wheel doesn't jump in speed between stages.
        StartCoroutine(CheckFinalRotation(rotateSpeed));
    }

    IEnumerator CheckFinalRotation(float speed)
    {
        Vector3 towardsNumber = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;
        float angle = Vector3.Angle(towardsNumber, towardsBall);

        do
        {
            towardsNumber = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(towardsNumber, towardsBall);

            Quaternion newRotation = Quaternion.AngleAxis(20, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, speed * Time.deltaTime);
            yield return null;
        } while ((int)angle < 110 || (int)angle > 128);
        StartCoroutine(ToBall(speed, angle));
    }

    bool isUpdated=false;
    IEnumerator ToBall(float rotateSpeed, float angle)
    {
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;
        do
        {
            // Rotating by the remaining angle through Lerp at 1.5 * deltaTime closes a share of
            // the gap each frame, so the wheel slows as it nears the target.
            Quaternion newRotation = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;

            transform.rotation = Quaternion.Lerp(transform.rotation, newRotation, 1.5f * Time.deltaTime);
            yield return null;
            var towardsNumber = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(towardsNumber, towardsBall);

            // isUpdated makes this fire once per stop when the number comes within about 3.5
            // degrees; it is reset after the wheel settles.
            if (System.MathF.Round(angle,1) < 3.5f && !isUpdated)
            {
                if(Application.loadedLevelName == "LuckyCricket")
                {
                    gameLogic.StopUpdatingBonus();
                    Debug.Log("Did it go inside the method call");
                }
                else
                {
                    gameLogic.StopUpdatingBonus();
                    Debug.Log("Did it go inside the method call");
                }
               
                isUpdated=true;
            }

        } while (angle > 0.05);
        // Runs once the target is within 0.05 degrees of the ball direction.
        gameLogic.CheckIfWheelHasStop();
        isUpdated = false;
        gameLogic.StopUpdatingBonus();
        yield return null;
    }
}
