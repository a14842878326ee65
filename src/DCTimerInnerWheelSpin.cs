/*
 * Spins a wheel about its forward axis and brings it to rest with the child named by NumberToStop
 * lined up with StopPosition, measured from BasePosition. StartRotating chains three coroutines:
 * Rotate gives a fast spin of fixed length, CheckFinalRotation keeps turning until the target
 * falls inside an angular window, and ToBall eases the rest of the angle away. It then reports the
 * stop to the DCTimerGameLogic found in Awake.
 */
using System.Collections;
using UnityEngine;

public class DCTimerInnerWheelSpin : MonoBehaviour
{
    public Transform[] childObjects;
    public Transform BasePosition;
    public Transform StopPosition;
    public Transform NumberPositions;
    public float SpinningSpeed = 15.0f;

    private DCTimerGameLogic gameLogic = null;

    /// <summary>
    /// Looked up as a string key, so a value of 7 needs a child named exactly "7"; a name that is
    /// not in the dictionary throws when the lookup runs.
    /// </summary>
    public int NumberToStop
    {
        get;
        set;
    }

    // Dictionary holds the Number Position with its Name as the Key
    private System.Collections.Generic.Dictionary<string, Transform> allNumbers = null;

    void Awake()
    {
        allNumbers = new System.Collections.Generic.Dictionary<string, Transform>();
        // Filling up the dictionary with Transform values along with there name and its the game objects must be named as per number
        for (int i = 0; i < childObjects.Length; i++)
        {
            // Dictionary.Add throws on a duplicate key, so every child needs a distinct name.
            allNumbers.Add(childObjects[i].gameObject.name, childObjects[i]);
        }

        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<DCTimerGameLogic>();
    }

    public void StartRotating()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        float speed = SpinningSpeed;
        float elapsedTime = 0f;

        while (elapsedTime <= 1.5f)
        {
            Quaternion targetRotation = Quaternion.AngleAxis(20f, Vector3.forward) * transform.rotation;
            // Slerp clamps t at 1, so one step turns at most 20°; at speed 15 and 60 fps t is
            // 0.25, which is about 5° per step.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;

            // Speed drops by 2 per second with a floor of 5; from the default 15 it is about 12
            // when the 1.5 s window ends.
            speed -= Time.deltaTime * 2;
            if (speed < 5)
                speed = 5;
            yield return new WaitForFixedUpdate();
        }
        StartCoroutine(CheckFinalRotation(speed));
    }

    IEnumerator CheckFinalRotation(float speed)
    {
        Vector3 towardsnum = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;
        float angle = Vector3.Angle(towardsnum, towardsBall);

        do
        {
            towardsnum = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(towardsnum, towardsBall);
            Vector3 cross = Vector3.Cross(towardsnum, towardsBall);

            Quaternion targetRotation = Quaternion.AngleAxis(20f, Vector3.forward) * transform.rotation;

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);

            yield return null;
        } while ((int)angle < 110 || (int)angle > 128);

        StartCoroutine(ToBall(speed, angle));
    }
    
    IEnumerator ToBall(float rotateSpeed, float angle)
    {
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;
        do
        {
            // Vector3.Angle is unsigned, so every turn here is about the spin axis; each frame
            // moves 2·deltaTime of the way and then re-measures, until 0.05° or less is left.
            Quaternion targetRotation = Quaternion.AngleAxis(angle, Vector3.forward) * transform.rotation;
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, 2 * Time.deltaTime);
            yield return null;

            Vector3 towardsnum = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(towardsnum, towardsBall);

        } while (angle > 0.05f);

        gameLogic.CheckIfWheelHasStop();
        yield return null;
    }
}
