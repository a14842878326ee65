/*
 * Spins a wheel through three chained coroutines. Rotate turns it with a decaying speed for
 * m_stopDuration seconds and then tells the game manager to stop updating the bonus.
 * CheckFinalRotation keeps turning at the last speed until the target number sits between 110 and
 * 128 degrees from the ball direction. ToBall then eases out the remaining angle, notifying the
 * game manager once when the target is nearly aligned with StopPosition. NumberToStop must match a
 * child object's name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RWSpin : MonoBehaviour
{
    public float m_stopDuration;
    public Transform[] childObjects;

    public Transform BasePosition = null;
    public Transform StopPosition = null;
    public Transform NumberPositions = null;
    private RWGameManager gameLogic = null;
    public RWResults results = null;


    private Dictionary<string, Transform> allNumbers;
    private bool isStopped = false;

    public int NumberToStop { get; set; }

    private void Awake()
    {
        allNumbers = new Dictionary<string, Transform>();
        for (int i = 0; i < childObjects.Length; i++)
        {
            // Keys are child object names, so two children with the same name make Add throw.
            allNumbers.Add(childObjects[i].gameObject.name, childObjects[i]);
        }

        // If no object carries this tag, gameController is null and the next line throws.
        GameObject gameController = GameObject.FindGameObjectWithTag("GameController");
        gameLogic = gameController.GetComponent<RWGameManager>();
    }

    public void StartRotating()
    {
        StartCoroutine(Rotate());
    }

    public float SpinningSpeed = 15;

    private IEnumerator Rotate()
    {
        float speed = SpinningSpeed;
        float elapsedTime = 0;

        while (elapsedTime <= m_stopDuration)
        {
            Quaternion addRot = Quaternion.AngleAxis(20, Vector3.back) * transform.rotation;
            // Each frame moves speed times deltaTime of the way toward a 20 degree turn; at speed
            // 15 and a 0.02 s frame that is 0.3, about 6 degrees.
            transform.rotation = Quaternion.Slerp(transform.rotation, addRot, speed * Time.deltaTime);

            elapsedTime += Time.deltaTime;
            
            // Speed drops by 1 per second, stopping at 5 in the RashiWheel scene and at 2
            // elsewhere; the check comes before the subtraction, so it can end slightly below that
            // floor.
            if(Application.loadedLevelName.Equals("RashiWheel"))
            {
                if (speed > 5)
                {
                    speed -= Time.deltaTime * 1;
                }
            }
            else
            {
                if (speed > 2)
                {
                    speed -= Time.deltaTime * 1;
                }
            }
            
            yield return new WaitForFixedUpdate();
        }


        gameLogic.StopUpdatingBonus();
        StartCoroutine(CheckFinalRotation(speed));

        yield break;
    }

    private IEnumerator CheckFinalRotation(float speed)
    {
        // Throws if NumberToStop has no matching child name.
        Vector3 towards = allNumbers[NumberToStop.ToString()].position - BasePosition.position;

        towards = towards.normalized;
        Vector3 towardsBall = StopPosition.position - BasePosition.position;
        towardsBall = towardsBall.normalized;


        float angle = Vector3.Angle(towards, towardsBall);

        // The loop runs at least once, and it tests the angle measured before that frame's turn,
        // truncated to an int.
        do
        {
            towards = allNumbers[NumberToStop.ToString()].position - BasePosition.position;
            towards = towards.normalized;
            angle = Vector3.Angle(towards, towardsBall);

            Vector3 cross = Vector3.Cross(towards, towardsBall);

            Quaternion addRot = Quaternion.AngleAxis(20, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Slerp(transform.rotation, addRot, speed * Time.deltaTime);


            yield return null;

        } while ((int)angle < 110 || (int)angle > 128);

        StartCoroutine(ToBall(speed, angle));
    }

    private IEnumerator ToBall(float rotateSpeed, float angle)
    {
        Vector3 towardsBall = StopPosition.position - BasePosition.position;
        towardsBall = towardsBall.normalized;

        do
        {
            // Moves 1.5 times deltaTime of the way toward the remaining angle each frame, so the
            // wheel slows as the target nears the ball.
            Quaternion addRot = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Lerp(transform.rotation, addRot, (1.5f) * Time.deltaTime);
            yield return null;

            Vector3 towards = allNumbers[NumberToStop.ToString()].position - BasePosition.position;
            towards = towards.normalized;
            angle = Vector3.Angle(towards, towardsBall);


            var checkAngle = System.MathF.Round(angle, 1);
            // Notifies the game only once, when the rounded angle first reaches 0.8 or less. isStopped
            // blocks repeats.
            if (checkAngle <= 0.8 && !isStopped)
            {
                gameLogic.CheckIfWheelHasStop();
                isStopped = true;

            }

        } while (angle > .05f);

        // Clearing the flag lets the next spin notify again; the loop exits only once the angle is
        // 0.05 degrees or less.
        isStopped = false;
        yield return null;

    }

}
