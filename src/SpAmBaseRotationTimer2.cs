/*
 * Drives a roulette wheel like the first variant, but against SpAmGameLogicTimer2 and
 * SpAmShowResultsTimer2. The wheel turns about its up axis with decaying speed until a collider
 * tagged "Player" enters its trigger, then makes a three-second eased turn toward 150 degrees
 * ahead. During that turn, the static m_bkeepRotating keeps "Object004" spinning in Update. At the
 * end the stored result is shown straight away, not through a delayed history call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpAmBaseRotationTimer2 : MonoBehaviour
{
    public float speed;
    public float timeToStop;
    public bool bIsWheelStop;
    public SpAmShowResultsTimer2 results;

    bool bHasBallCollider;
    int wheelResult1;
	SpAmGameLogicTimer2 gameLogic;
	GameObject m_gMiddlewheel;
    public static bool m_bkeepRotating = false;
	bool finalRotationFlag = false;

    GameObject m_gGameLogic;
    void OnDestroy()
    {
        m_bkeepRotating = false;
    }
    public bool getFinalRotationFlag() { return this.finalRotationFlag; }
    public void setFinalRotationFlag(bool flag) { this.finalRotationFlag = flag; }
    // Use this for initialization
    void Start ()
    {
        m_gGameLogic = GameObject.FindGameObjectWithTag("GameController");
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAmGameLogicTimer2>();
		m_gMiddlewheel = GameObject.Find ("Object004");
        results = (SpAmShowResultsTimer2)FindObjectOfType(typeof(SpAmShowResultsTimer2));
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (m_bkeepRotating)
        {
            m_gGameLogic.GetComponent<AudioSource>().loop = false;
            m_gMiddlewheel.transform.Rotate(Vector3.forward * 30f * Time.deltaTime);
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
        float elapsedTime = 0;
        while (!bHasBallCollider)
        {
            Quaternion rotationAxis = Quaternion.AngleAxis(20, Vector3.up) * transform.rotation;
            // The fraction of the 20-degree step taken each frame is speed * deltaTime, and speed
            // never falls below 4, so the wheel keeps turning until the ball contact.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            speed -= Time.deltaTime * 2f;
            if (speed < 4f)
            {
                speed = 4f;
            }
            yield return null;
        }

        StartCoroutine(FinalRotation());
    }

    IEnumerator FinalRotation()
    {
        float elapsedTime = 0;

        // The target is captured once, so the three-second loop converges on a fixed orientation.
        Quaternion rotationAxis = Quaternion.AngleAxis(150, Vector3.up) * transform.rotation;
        
        while (elapsedTime <= 3f)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.2f * Time.deltaTime);

            elapsedTime += Time.deltaTime;
            m_bkeepRotating = true;
            yield return null;
        }
        // Speed goes back to 20, so the next StartRotating begins fast again.
        speed = 20;
        bIsWheelStop = true;
		// The result is shown in the same frame the wheel is marked stopped, before
		// CheckIfWheelHasStop runs.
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
