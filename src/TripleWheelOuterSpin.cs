/*
 * Spins the wheel and stops it with the NumberToStop child aligned toward StopPosition, then
 * reports to the scene's controller. Rotate spins for about two seconds and CheckFinalRotation
 * spins on until the angle is 110 to 128 degrees. ToBall then eases the wheel in. While settling,
 * ToBall calls StopUpdatingBonus once when the angle drops under 3.5 degrees. It calls
 * CheckIfWheelHasStop after the angle is within 0.05 degrees. Which controller is used depends on
 * the loaded scene name, checked both in Awake and in ToBall.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TripleWheelOuterSpin : MonoBehaviour
{
    public Transform[] childObjects;
    public Transform BasePosition;
    public Transform StopPosition;
    public Transform NumberPositions;
    public float SpinningSpeed = 15;
    
    public int NumberToStop { get; set; }
    TripleWheelGameLogic gameLogic;

    TripleWheelTimerLogic gameLogicTimer;
    Dictionary<string, Transform> allNumbers;

    /// <summary>
    /// Set when StopUpdatingBonus has fired during the current settle, so it fires only once;
    /// ToBall clears it at the end.
    /// </summary>
    bool isUpdated;
    private void Awake()
    {
        allNumbers = new System.Collections.Generic.Dictionary<string, Transform>();

        for (int _referenceObjectsCount = 0; _referenceObjectsCount < childObjects.Length; _referenceObjectsCount++)
        {
            // Names become lookup keys, so a duplicate child name makes Add throw.
            allNumbers.Add((childObjects[_referenceObjectsCount].gameObject).name, childObjects[_referenceObjectsCount]);
        }
        if (Application.loadedLevelName == "TripleWheel")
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

            // Speed starts at SpinningSpeed and loses 2 per second, with a floor of 5; each step
            // slerps by speed*deltaTime toward a further 20 degrees.
            while (elapsedTime <= 2)
            {
                Quaternion targetRotation = (Quaternion.AngleAxis(20, Vector3.back)) * (transform.rotation);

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
        // The body runs at least once and continues until the truncated angle is 110 to 128, e.g.
        // 127.6 gives 127 and stops.
        do
        {

            currentPos = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(currentPos, towardsBall);
            dotNum = Vector3.Cross(currentPos, towardsBall).y;
            Quaternion targetRotation = (Quaternion.AngleAxis(20, Vector3.back)) * (transform.rotation);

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
            // Lerp with t = 2*deltaTime takes a fraction of the remaining unsigned angle, always
            // about Vector3.back.
            Quaternion KnockbackRot = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Lerp(transform.rotation, KnockbackRot, 2 * Time.deltaTime);
            yield return null;

            Vector3 currentPos = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;

            angle = Vector3.Angle(currentPos, towardsBall);

            // After rounding to one decimal, 3.46 becomes 3.5 and does not pass, while 3.44
            // becomes 3.4 and does.
            if (System.MathF.Round(angle,1) < 3.5f && !isUpdated)
            {
                if (Application.loadedLevelName == "TripleWheel")
                {
                    gameLogic.StopUpdatingBonus();
                    Debug.Log("Did it go inside the method call");
                }
                else
                {
                    Debug.Log("Did it go inside the method call");
                    gameLogicTimer.StopUpdatingBonus();
                }
                    
                    isUpdated = true;
            }

        } while (angle > 0.05f);

        // isUpdated is cleared before notifying, so the next StartRotating can fire
        // StopUpdatingBonus again.
        if (Application.loadedLevelName == "TripleWheel")
        {
            isUpdated = false;
            gameLogic.CheckIfWheelHasStop();
        }
        else
        {
            isUpdated = false;
            gameLogicTimer.CheckIfWheelHasStop();
        }
           
        yield return null;
    }
}
