/*
 * Drives a spinning wheel for DCGameLogic. It spins about Vector3.back for 4 s with a looping
 * sound, keeps turning until the child named by NumberToStop is 110 to 128 degrees from the
 * StopPosition direction, and then eases that angle down to 0.05° or less. Close to the target it
 * calls StopUpdatingBonus once, and when it settles it calls CheckIfWheelHasStop. NumberToStop has
 * to be set before CheckFinalRotation first reads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DCWheelSpin : MonoBehaviour
{
    public Transform[] childObjects;
    public Transform BasePosition;
    public Transform StopPosition;
    public Transform NumberPositions;
    public float SpinningSpeed = 15.0f;

    private DCGameLogic gameLogic = null;
    /// <summary>
    /// Guards StopUpdatingBonus so it runs only once per settle; it is reset after
    /// CheckIfWheelHasStop.
    /// </summary>
    private bool isUpdated = false;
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
            // Children must carry unique number names: a repeated name throws here and a missing
            // one throws at lookup.
            allNumbers.Add(childObjects[i].gameObject.name, childObjects[i]);
        }

        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<DCGameLogic>();
    }

    public void StartRotating()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        GetComponent<AudioSource>().clip = gameLogic.SpinSounds;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;
        float speed = SpinningSpeed;
        float elapsedTime = 0f;

        // The fast spin lasts 4 s of summed deltaTime before the angle-window phase begins.
        while (elapsedTime <= 4f)
        {
            Quaternion targetRotation = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;
            // Slerp clamps t at 1, so each step turns at most the 20° offset; at speed 15 and 60
            // fps that is about 5°.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;

            // From the default 15 the speed reaches 7 by 4 s; a SpinningSpeed of 10 would fall to
            // 2 and be held at 5.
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

        do {
            towardsnum = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(towardsnum, towardsBall);
            Vector3 cross = Vector3.Cross(towardsnum, towardsBall);

            Quaternion targetRotation = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;

            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);

            yield return null;
        } while ((int)angle < 110 || (int)angle > 128);
        // The spin clip is not stopped here; with looping off it ends after its current pass.
        GetComponent<AudioSource>().loop = false;
        StartCoroutine(ToBall(speed, angle));
    }
    
    IEnumerator ToBall(float rotateSpeed, float angle)
    {
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;
        do
        {
            Quaternion targetRotation = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;
            // A factor of 1.5·deltaTime eases in more slowly than 2·deltaTime; at 60 fps it covers
            // 2.5% of the remaining unsigned angle per frame.
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, 1.5f * Time.deltaTime);
            yield return null;

            Vector3 towardsnum = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(towardsnum, towardsBall);
            // Fires once the rounded angle is 3.4° or less, ahead of the 0.05° settle test.
            if (System.MathF.Round(angle, 1) < 3.5f)
            {
                if (!isUpdated)
                {
                    gameLogic.StopUpdatingBonus();
                    isUpdated = true;
                }
            }
            

        } while (angle > 0.05f);
        gameLogic.CheckIfWheelHasStop();
        // Reset so the next spin can call StopUpdatingBonus again.
        isUpdated = false;
        yield return null;
    }
}
