/*
 * Spins the wheel and brings the chosen number to rest at StopPosition. StartRotating runs three
 * coroutines in a chain. Rotate spins with a slowing speed for about 4 seconds. CheckFinalRotation
 * keeps spinning until the target is within a window of angles. ToBall eases the remaining angle
 * to zero, then tells WheelOfRichesLogic the wheel has stopped and shows the result. NumberToStop
 * must be set first, and its string must be the name of one of the childObjects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WheelOfRichesSpin : MonoBehaviour
{
    public Transform[] childObjects;
    public Transform BasePosition;
    public Transform StopPosition;
    public Transform NumberPositions;

    public int NumberToStop { get; set; }
    public WheelOfRichesResults results;

    public float SpinningSpeed = 15f;

    WheelOfRichesLogic gameLogic;
    Dictionary<string, Transform> allNumbers;

    private void Awake()
    {
        // Keys are the child object names, so number n is found by n.ToString(). Duplicate names
        // would make Add throw.
        allNumbers = new Dictionary<string, Transform>();
        for (int i = 0; i < childObjects.Length; i++)
        {
            allNumbers.Add(childObjects[i].gameObject.name, childObjects[i]);
        }

        // Needs one object tagged GameController that has a WheelOfRichesLogic component.
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<WheelOfRichesLogic>();
    }

    public void StartRotating()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        float speed = SpinningSpeed;
        float elapsedTime = 0;
        // Each step aims 20 degrees further around Vector3.back and slerps toward that aim by
        // speed × deltaTime. Speed drops by 2 per second down to a floor of 5. Starting from 15,
        // it falls to about 7 after 4 seconds.
        while (elapsedTime <= 4)
        {
            Quaternion aimAt = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;

            transform.rotation = Quaternion.Slerp(transform.rotation, aimAt, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            speed -= Time.deltaTime * 2.0f;
            if (speed < 5.0f)
                speed = 5;
            yield return new WaitForFixedUpdate();
        }
        StartCoroutine(CheckFinalRotation(speed));
    }
    IEnumerator CheckFinalRotation(float speed)
    {
        // The angle is measured at the wheel's centre, between the target number and the stop
        // marker.
        Vector3 loc_targetPosition = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
        Vector3 loc_towardsBall = (StopPosition.position - BasePosition.position).normalized;
        float _angle = Vector3.Angle(loc_targetPosition, loc_towardsBall);

        do
        {
            loc_targetPosition = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            _angle = Vector3.Angle(loc_targetPosition, loc_towardsBall);
            Quaternion aimAt = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;

            transform.rotation = Quaternion.Slerp(transform.rotation, aimAt, speed * Time.deltaTime);
            yield return null;
        } while (((int)_angle < 110) || ((int)_angle > 128));

        StartCoroutine(ToBall(speed, _angle));
    }

    IEnumerator ToBall(float rotateSpeed, float angle)
    {
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;
        while (true)
        {
            // Each frame aims by the angle still left and lerps 1.5 × deltaTime of the way there.
            // The angle is then measured again, so the wheel slows as it closes in.
            Quaternion aimAt = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Lerp(transform.rotation, aimAt, 1.5f * Time.deltaTime);
            yield return null;
            Vector3 towardsTarget = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(towardsTarget, towardsBall);
            // The wheel counts as stopped once the target is within 0.05 degrees of StopPosition.
            if (angle <= 0.05f)
                break;
        }
        // The logic is told first, and the result is shown after.
        gameLogic.CheckIfWheelHasStop();
        results.ShowNumber(NumberToStop, "");
        yield return null;
    }
}
