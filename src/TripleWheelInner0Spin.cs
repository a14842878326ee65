/*
 * Spins the wheel and brings it to rest with a chosen numbered child lined up toward StopPosition.
 * StartRotating starts three coroutines that run one after another. Rotate spins for about two
 * seconds with the spin sound looping. CheckFinalRotation keeps spinning until the target child is
 * 110 to 128 degrees from the stop direction. ToBall then eases the wheel round until that angle
 * is within 0.05 degrees. NumberToStop is first read when CheckFinalRotation starts.
 */
using System.Collections;
using UnityEngine;

public class TripleWheelInner0Spin : MonoBehaviour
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
    /// Keyed by each child's GameObject name, so NumberToStop 7 is looked up as "7"; a number with
    /// no matching child throws KeyNotFoundException.
    /// </summary>
    System.Collections.Generic.Dictionary<string, Transform> allNumbers;
    private void Awake()
    {
        allNumbers = new System.Collections.Generic.Dictionary<string, Transform>();

        // Dictionary.Add throws on a duplicate name, so child names must be unique.
        for (int _referenceObjectsCount = 0; _referenceObjectsCount < childObjects.Length; _referenceObjectsCount++)
        {
            allNumbers.Add((childObjects[_referenceObjectsCount].gameObject).name, childObjects[_referenceObjectsCount]);
        }

        // Only one of gameLogic and gameLogicTimer is set, chosen by scene name; Rotate branches
        // on the same test.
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
        if(Application.loadedLevelName == "TripleWheel")
            GetComponent<AudioSource>().clip = gameLogic.SpinSounds;
        else
            GetComponent<AudioSource>().clip = gameLogicTimer.SpinSounds;
        
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;

        float speed = SpinningSpeed;
        float elapsedTime = 0;

        // Speed drops by 2 per second from SpinningSpeed, with a floor of 5; from the default 15
        // it is about 11 after two seconds.
        while (elapsedTime <= 2)
        {
            Quaternion targetRotation = (Quaternion.AngleAxis(20, Vector3.back)) * (transform.rotation);

            // Slerp covers the fraction speed*deltaTime of a 20-degree step; at speed 15 and
            // deltaTime 0.02 that fraction is 0.3, about 6 degrees.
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
        // The body runs before the test, so the wheel keeps its last Rotate speed until the
        // truncated angle lies from 110 to 128; 128.9 truncates to 128 and ends the loop.
        do
        {
           
            currentPos = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(currentPos, towardsBall);
            dotNum = Vector3.Cross(currentPos, towardsBall).y;
            Quaternion targetRotation = (Quaternion.AngleAxis(20, Vector3.back)) * (transform.rotation);

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, (speed) * Time.deltaTime);

            yield return null;

        } while ((int)angle < 110 || (int)angle > 128);

        // The clip is allowed to finish its current pass instead of repeating while the wheel
        // settles.
        GetComponent<AudioSource>().loop = false;
        StartCoroutine(ToBall(speed, angle));
    }

    IEnumerator ToBall(float rotateSpeed, float angle)
    {
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;

        do
        {
            // Vector3.Angle is unsigned, so every turn is about the same axis. Lerp with t =
            // 2*deltaTime covers only part of the remaining angle each frame, so the wheel slows
            // as the gap closes.
            Quaternion KnockbackRot = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Lerp(transform.rotation, KnockbackRot, 2 * Time.deltaTime);
            yield return null;

            Vector3 currentPos = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;

            angle = Vector3.Angle(currentPos, towardsBall);

        } while (angle > 0.05f);

        yield return null;
    }
}
