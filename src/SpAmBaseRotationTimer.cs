/*
 * Spins a roulette wheel in two phases once StartRotating is called. Rotate turns this transform
 * about its up axis until a collider tagged "Player" enters its trigger; FinalRotation then eases
 * it toward a target 150 degrees ahead for about three seconds. Setting the static m_bkeepRotating
 * during that phase makes Update spin the "Object004" object every frame. When the turn ends, the
 * number stored by SetResult is shown and added to the game logic's pr list, and
 * CheckIfWheelHasStop is called when bIsSpAmRoulette is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpAmBaseRotationTimer : MonoBehaviour
{
    public float speed;
    public float timeToStop;
    public bool bIsWheelStop;
    public SpAmShowResultsTimer results;

    bool bHasBallCollider;
    int wheelResult1;
	SpAmGameLogicTimer gameLogic;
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
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAmGameLogicTimer>();
		m_gMiddlewheel = GameObject.Find ("Object004");
        results = (SpAmShowResultsTimer)FindObjectOfType(typeof(SpAmShowResultsTimer));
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
            // Slerp with t = speed * deltaTime covers that fraction of a 20-degree step each
            // frame; at speed 20 and 60 fps, t is about 0.33, or roughly 6.7 degrees per frame.
            // Speed drops by 2 per second and is clamped at 4, so starting from 20 it reaches that
            // floor after 8 seconds.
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

        // The target is fixed once, so each Slerp eases closer to it instead of chasing a moving
        // goal.
        Quaternion rotationAxis = Quaternion.AngleAxis(150, Vector3.up) * transform.rotation;

        while (elapsedTime <= 3f)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, rotationAxis, 1.2f * Time.deltaTime);

            elapsedTime += Time.deltaTime;
            m_bkeepRotating = true;
            yield return null;
        }
        speed = 20;
        bIsWheelStop = true;
        
        // Invoke defers the history update to a later frame, so it runs after CheckIfWheelHasStop
        // below.
        Invoke("ShowNumberInHistory", 0.01f);
        if (gameLogic.bIsSpAmRoulette)
        {
            gameLogic.CheckIfWheelHasStop(); 
        }
    }

    public void ShowNumberInHistory()
    {
        results.ShowNumber(wheelResult1, "", 0);
        gameLogic.resultIsAlreadyAdded = true;

        // previewsResult is read after ShowNumber has run in the line above.
        gameLogic.pr.AddLast(results.previewsResult);        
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
