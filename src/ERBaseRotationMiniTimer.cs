/*
 * Spins the wheel body about world up until the ball enters its trigger, then finishes with a
 * slowing turn and reports the result. StartRotating clears the stop flags and starts Rotate.
 * Rotate chases a target 20 degrees ahead each frame while speed decays toward a floor. A collider
 * tagged "Player" ends that loop through OnTriggerEnter. FinalRotation then eases toward a fixed
 * target 150 degrees ahead for about three seconds. It sets the shared static flag that makes
 * Update turn the middle wheel, resets speed, marks the wheel stopped and shows the number given
 * to SetResult.
 */
using System.Collections;
using UnityEngine;

public class ERBaseRotationMiniTimer : MonoBehaviour
{


    public float speed;
    public float timeToStop;
    public bool bIsWheelStop;
    public ERShowResultsMiniTimer results;
    bool bHasBallCollider;
    int wheelResult1;
    ERGameLogicMiniTimer gameLogic;
    GameObject m_gMiddlewheel;
    /// <summary>
    /// Static and shared by all instances; OnDestroy clears it so the middle wheel does not keep
    /// turning after this object is destroyed.
    /// </summary>
    public static bool m_bkeepRotating = false;
    bool finalRotationFlag;
    GameObject m_gGameLogic;

    private void OnDestroy()
    {
        m_bkeepRotating = false;
    }

    public bool getFinalRotationFlag()
    {
        return finalRotationFlag;
    }

    public void setFinalRotationFlag(bool flag)
    {
        finalRotationFlag = flag;
    }

    void Start()
    {
        m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<ERGameLogicMiniTimer>();
        m_gMiddlewheel = GameObject.Find("Object004");
        results = (ERShowResultsMiniTimer)FindObjectOfType(typeof(ERShowResultsMiniTimer));
    }

    void Update()
    {
        if (m_bkeepRotating)
        {
            m_gGameLogic.GetComponent<AudioSource>().loop=false;
            // Turns the middle wheel 30 degrees per second about its local forward axis, scaled by
            // frame time.
            m_gMiddlewheel.transform.Rotate(Vector3.forward * 30 * Time.deltaTime);
        }
    }

    public void StartRotating()
    {
        bIsWheelStop = false;
        bHasBallCollider = false;
        StartCoroutine(Rotate());
    }

    IEnumerator Rotate()
    {
        float elapsedTime = 0.0f;
        while (!bHasBallCollider)
        {

            Quaternion desiredRotation = Quaternion.AngleAxis(20, Vector3.up) * transform.rotation;

            // Because the target is rebuilt from the current rotation, each frame moves
            // speed*deltaTime of a 20-degree gap; at speed 8 and 60 fps that is about 2.7 degrees.
            transform.rotation = Quaternion.Slerp(transform.rotation, desiredRotation, speed * Time.deltaTime);

            elapsedTime += Time.deltaTime;
            // Decays 2 per second and clamps at 4; from 20 it reaches 4 after 8 seconds.
            speed -= Time.deltaTime * 2;
            if (speed < 4)
            {
                speed = 4;
            }
            yield return null;
        }

        StartCoroutine(FinalRotation());
    }

    IEnumerator FinalRotation()
    {

        float elapsedTime = 0.0f;
        // Captured once, so the wheel slows as it nears this target: each frame covers
        // 1.5*deltaTime of what remains, leaving about 1% of 150 degrees after three seconds.
        Quaternion rotationAxis = Quaternion.AngleAxis(150, Vector3.up) * transform.rotation;
        while (elapsedTime <= 3)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.5f * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            m_bkeepRotating=true;
            yield return null;
        }
        // Resets speed so the next spin starts from 20.
        speed = 20;
        bIsWheelStop = true;
        // Shows wheelResult1, which is 0 if SetResult was not called first.
        results.ShowNumber(wheelResult1, "", 0);
        if (gameLogic.bIsSpAmRoulette)
        {
            gameLogic.CheckIfWheelHasStop();
        }
    }

    public void SetResult(int num)
    {
        wheelResult1 = num;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            bHasBallCollider = true;
        }
    }


}
