/*
 * Spins the wheel about Vector3.forward, the opposite way to a Vector3.back wheel, and stops it
 * with the child named by NumberToStop facing StopPosition. Rotate spins for about two seconds
 * with decaying speed. CheckFinalRotation keeps turning until the angle falls in a window of 110
 * to 128 degrees. ToBall then eases the wheel in until it is within 0.05 degrees. No audio is set
 * here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TripleWheelInner1Spin : MonoBehaviour
{
    public Transform[] childObjects;
    public Transform BasePosition;
    public Transform StopPosition;
    public Transform NumberPositions;
    public float SpinningSpeed = 15;

    public int NumberToStop { get; set; }
    TripleWheelGameLogic gameLogic;

    TripleWheelTimerLogic gameLogicTimer;
    /// <summary>
    /// Keyed by child GameObject name; NumberToStop.ToString() must match one of the names, or the
    /// lookup throws.
    /// </summary>
    Dictionary<string, Transform> allNumbers;
    private void Awake()
    {
        allNumbers = new System.Collections.Generic.Dictionary<string, Transform>();

        // A duplicate child name makes Add throw.
        for (int _referenceObjectsCount = 0; _referenceObjectsCount < childObjects.Length; _referenceObjectsCount++)
        {
            allNumbers.Add((childObjects[_referenceObjectsCount].gameObject).name, childObjects[_referenceObjectsCount]);
        }
        // The scene name decides which controller component is fetched.
        if(Application.loadedLevelName =="TripleWheel")
        {
            gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<TripleWheelGameLogic>();
        }
        else
        {
            gameLogicTimer = GameObject.FindGameObjectWithTag("GameController").GetComponent<TripleWheelTimerLogic>();
        }
    }


    public void StartRotating()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        float speed = SpinningSpeed;
        float elapsedTime = 0;

        // Speed decays by 2 per second, with a floor of 5, for about two seconds of accumulated
        // deltaTime.
        while (elapsedTime <= 2)
        {
            Quaternion targetRotation = (Quaternion.AngleAxis(20, Vector3.forward)) * (transform.rotation);

            // Slerp clamps t to 1, so at high speed or a long frame the whole 20-degree step is
            // taken.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, (speed) * Time.deltaTime);

            elapsedTime += Time.deltaTime;

            speed -= Time.deltaTime * 2;

            if (speed < 5)
            {
                speed = 5;
            }

            yield return new WaitForFixedUpdate();
        }

        StartCoroutine(CheckFinalRotation(speed));
    }


    IEnumerator CheckFinalRotation(float speed)
    {
        Vector3 currentPos = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;

        float angle = Vector3.Angle(currentPos, towardsBall);
        float dotNum;
        // Spins at the last Rotate speed each frame until (int)angle is between 110 and 128
        // inclusive; the angle is measured from BasePosition.
        do
        {

            currentPos = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(currentPos, towardsBall);
            dotNum = Vector3.Cross(currentPos, towardsBall).y;
            Quaternion targetRotation = (Quaternion.AngleAxis(20, Vector3.forward)) * (transform.rotation);

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, (speed) * Time.deltaTime);

            yield return null;

        } while ((int)angle < 110 || (int)angle > 128);

        StartCoroutine(ToBall(speed, angle));
    }

    IEnumerator ToBall(float rotateSpeed, float angle)
    {
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;

        do
        {
            // Each frame turns part of the unsigned remaining angle, at Lerp t = 2*deltaTime,
            // always about Vector3.forward.
            Quaternion KnockbackRot = Quaternion.AngleAxis(angle, Vector3.forward) * transform.rotation;
            transform.rotation = Quaternion.Lerp(transform.rotation, KnockbackRot, 2 * Time.deltaTime);
            yield return null;

            Vector3 currentPos = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;

            angle = Vector3.Angle(currentPos, towardsBall);

        } while (angle > 0.05f);

        yield return null;
    }
}
