/*
 * Spins a wheel for a set time while slowing it, keeps turning until a chosen numbered child is
 * 110 to 128 degrees from the stop direction, then eases that child onto the stop direction and
 * tells the game manager. Rotate starts CheckFinalRotation, which starts ToBall, and each carries
 * the speed forward. NumberToStop must name a child before the timed spin ends. JQKResults keeps a
 * list of result transforms and destroys them when cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JQKResults : MonoBehaviour
{
    public Transform resultsAnim;
    public Transform[] allNumbers;

    List<Transform> allResults;

    void Start()
    {
        allResults=new List<Transform>();
    }

    public void ClearBet()
    {
        if (allResults != null)
        {
            for (int i = 0; i < allResults.Count; i++)
            {
                // Each result's GameObject is destroyed, then the list is emptied so a later clear
                // does not touch destroyed objects.
                Destroy(allResults[i].gameObject);
            }
            allResults.Clear();
        }
    }
}

public class JQKSpin : MonoBehaviour
{
    
    public float m_stopDuration; // 回す時間
    public float SpinningSpeed = 15;
    public Transform[] childObjects;
    public Transform BasePosition;
    public Transform StopPosition;
    public Transform NumberPositions;
    public JQKResults results;

    Dictionary<string, Transform> allNumbers;
    public int NumberToStop { get; set; }

    JQKGameManager gameLogic;
    void Awake()
    {
        allNumbers = new Dictionary<string, Transform>();
        // Keys are child object names, so NumberToStop.ToString() only finds children named with
        // plain digits such as "7"; a duplicate name throws here.
        for (int i = 0; i < childObjects.Length; i++)
        {
            allNumbers.Add(childObjects[i].gameObject.name, childObjects[i]);
        }
        // A GameController-tagged object with a JQKGameManager must exist at Awake.
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<JQKGameManager>();
    }

    public void StartRotating()
    {
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        float speed=SpinningSpeed;
        float elapsedTime = 0;
        while (elapsedTime <= m_stopDuration)
        {
            Quaternion addRotation = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;
            // Slerp moves a fraction speed * deltaTime of a 20 degree step; at speed 15 and 0.02 s
            // that is 0.3, about 6 degrees.
            transform.rotation = Quaternion.Slerp(transform.rotation, addRotation, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            // Speed falls by 1 per second until it reaches 5 in the CardRoulette scene or 2
            // elsewhere.
            if (Application.loadedLevelName.Equals("CardRoulette"))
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
    }

    IEnumerator CheckFinalRotation(float speed)
    {
        Vector3 dirNumber = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;
        float rawAngle = Vector3.Angle(dirNumber, towardsBall);
        float angle;
        // Runs at least one step at the final speed and exits once the truncated angle falls
        // within 110 to 128.
        do
        {
            dirNumber = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(dirNumber, towardsBall);
            float cross = Vector3.Cross(dirNumber, towardsBall).y;
            Quaternion addRotation = Quaternion.AngleAxis(20f, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Slerp(transform.rotation, addRotation, speed * Time.deltaTime);
            yield return null;
        } while ((int)angle < 110 || (int)angle > 128);
        StartCoroutine(ToBall(speed, angle));
    }

    IEnumerator ToBall(float rotateSpeed, float angle)
    {
        Vector3 towardsBall = (StopPosition.position - BasePosition.position).normalized;
        do
        {
            // Vector3.Angle is unsigned, so the target always lies the remaining angle further
            // about Vector3.back. Each frame closes about 1.5 * deltaTime of the gap, so the wheel
            // slows as it nears the stop.
            Quaternion addRotation = Quaternion.AngleAxis(angle, Vector3.back) * transform.rotation;
            transform.rotation = Quaternion.Lerp(transform.rotation, addRotation, Time.deltaTime * 1.5f);
            yield return null;
            Vector3 dirNumber = (allNumbers[NumberToStop.ToString()].position - BasePosition.position).normalized;
            angle = Vector3.Angle(dirNumber, towardsBall);
        } while (angle >0.05f);

        // The manager is told only after the number is within 0.05 degrees of the stop direction.
        gameLogic.CheckIfWheelHasStop();
        yield return null;
    }
}
