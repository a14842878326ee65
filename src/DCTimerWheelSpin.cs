/*
 * Spins a wheel about Vector3.back and settles it with the child named by NumberToStop aligned to
 * StopPosition, seen from BasePosition. StartRotating starts a looping spin sound and a 1.5 s fast
 * spin. The wheel then keeps turning until the target is 110 to 128 degrees away, turns looping
 * off, and eases into place. As it nears the target it tells DCTimerGameLogic to stop updating the
 * bonus, and once it has settled it calls CheckIfWheelHasStop.
 */
using System.Collections;
using UnityEngine;

public class DCTimerWheelSpin : MonoBehaviour
{
    public Transform[] childObjects;
    public Transform BasePosition;
    public Transform StopPosition;
    public Transform NumberPositions;
    public float SpinningSpeed = 15.0f;

    private DCTimerGameLogic gameLogic = null;
    /// <summary>
    /// Makes StopUpdatingBonus fire once per stop; ToBall resets it after reporting the stop.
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
            // Children must be named by their numbers and unique, because Add throws on a repeated
            // key.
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
        GetComponent<AudioSource>().clip = gameLogic.SpinSounds;
        GetComponent<AudioSource>().Play();
        // Loop is set after Play; CheckFinalRotation turns it off, so the current pass of the clip
        // still finishes.
        GetComponent<AudioSource>().loop = true;
        float speed = SpinningSpeed;
        float elapsedTime = 0f;

        while (elapsedTime <= 1.5f)
        {
            // Vector3.back turns this wheel the opposite way from one spun about Vector3.forward;
            // Slerp clamps t, so a step is at most 20°.
            Quaternion targetRotation = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;

            speed -= Time.deltaTime * 2;
            // The floor of 5 keeps the wheel moving; with the default 15 the speed is still about
            // 12 after 1.5 s.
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
        // Stops repeating the spin clip, so the sound ends with the current pass instead of
        // cutting off.
        GetComponent<AudioSource>().loop = false;
        StartCoroutine(ToBall(speed, angle));
    }
    
    IEnumerator ToBall(float rotateSpeed, float angle)
    {
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;
        do
        {
            // The measured angle has no sign, so this always turns about Vector3.back; each frame
            // covers 2·deltaTime of the remaining turn.
            Quaternion targetRotation = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, 2 * Time.deltaTime);
            yield return null;

            Vector3 towardsnum = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(towardsnum, towardsBall);
            // Rounded to one decimal: 3.46° becomes 3.5 and does not trigger, while 3.44° becomes
            // 3.4 and does.
            if (System.MathF.Round(angle,1) < 3.5f)
            {
                if (!isUpdated)
                {
                    gameLogic.StopUpdatingBonus();
                    isUpdated = true;
                }
            }
            

        } while (angle > 0.05f);
        gameLogic.CheckIfWheelHasStop();
        // Cleared after the stop is reported, so the next spin can fire StopUpdatingBonus again.
        isUpdated = false;
        yield return null;
    }
}
