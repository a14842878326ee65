/*
 * Spins the ball's spiral-motion object and stops it over a target number on a roulette-style
 * wheel. Each frame it measures the angle, seen from the wheel centre, between the ball and the
 * marker for NumberToStop. Two flags set from outside trigger a super slowdown within 150 degrees
 * and a full stop within 0.75 degrees. On stop it shows the number and highlights and notifies the
 * game manager, and Reset undoes this.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TestScript : MonoBehaviour
{
    [SerializeField]
    private List<Transform> allNumbers, allNumbersHighLight;

    [SerializeField]
    private GameObject ball;
    [SerializeField]
    private Transform wheelCentre,HighLightBorder;
    [SerializeField]
    private Rotate baseCircle;
    [SerializeField]
    private scaleDownScript spiralMotion;
    [SerializeField]
    private TextMeshProUGUI HighLightText;
    [SerializeField]
    private GameObject innerWheelOverlay;
    private Vector3 direction, direction2;
    public bool startMeasuring,startSlowPhaseMeasuring;
    /// <summary>
    /// Maps GameObject names to transforms, filled in Awake; highlight entries are found by the
    /// number plus "h".
    /// </summary>
    private Dictionary<string,Transform> allNumbersDict, allNumbersHighLightDict;
    public float speed=500;
    public int NumberToStop { get; set; }
    private bool ballCanRotate = true;
    private float arrowLength =200;
    private NERGameManagerTimer gameLogic;
    private bool rotateBorder;
    public bool canShowResult;
    [SerializeField]
    private NERShowResultsTimer result;
    private void OnEnable()
    {
    }

    private void OnDisable()
    {
        Debug.Log("who disabled me");
    }
    private void Awake()
    {
        allNumbersDict = new Dictionary<string, Transform>();
        allNumbersHighLightDict = new Dictionary<string, Transform>();

        // allNumbersHighLight is read with the same index, so it needs at least as many entries as
        // allNumbers; a repeated name makes Add throw.
        for (int i=0;i < allNumbers.Count; i++)
        {
            allNumbersDict.Add(allNumbers[i].gameObject.name, allNumbers[i]);
            allNumbersHighLightDict.Add(allNumbersHighLight[i].gameObject.name, allNumbersHighLight[i]);
        }

        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<NERGameManagerTimer>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Overrides the serialized default of 500, so the spiral stays still until speed is set
        // from outside.
        speed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Needs a number object named after NumberToStop, for example "0" before any number is
        // set, or the lookup throws.
        direction = allNumbersDict[((int)NumberToStop).ToString()].position- wheelCentre.position;
        direction2 = ball.transform.position-wheelCentre.position;

        if(Input.GetMouseButtonDown(0))
        {
        }  
      
        if(ballCanRotate)
        {
            // Rotates about the z axis by speed degrees per second, scaled by frame time.
            spiralMotion.gameObject.transform.Rotate(new Vector3(0, 0, speed*Time.deltaTime));
        }
        // Angle from the target direction to the ball direction, rounded to two decimals, for
        // example 42.567 becomes 42.57.
        float y = MathF.Round(signedAngleBetween(direction, direction2, true), 2);

        if (startMeasuring)
        {
            Debug.Log("elapsed2 " + y);
            if (y <=150)
            {
                Debug.Log("elapsed3 " + y);
                spiralMotion.startSuperSlowDown = true;
                // Clearing the flag makes the slowdown request fire only once per measuring phase.
                startMeasuring = false;
            }
        }

        if(startSlowPhaseMeasuring)
        {
            Debug.Log("elapsed5 " + y);
            if (y <= 0.75)
            {
                Debug.Log("elapsed6 " + y);
                // The text is set before the highlight is shown, and both spinners are halted in
                // the same frame.
                setResult();
                ballCanRotate = false;
                baseCircle.rotateBaseCircle = false;
                startSlowPhaseMeasuring = false;
                ShowHighLightAndResult();
                speed = 0;
                baseCircle.innerCircleSpeed = 0;
            }
        }

        if(rotateBorder)
        {
            // Spins the highlight border at 20 degrees per second while a result is shown.
            HighLightBorder.Rotate(new Vector3(0, 0, 20 * Time.deltaTime));
        }
         float signedAngleBetween(Vector3 a, Vector3 b, bool clockwise)
        {
            float angle = Vector3.Angle(a, b);
            if(Mathf.Sign(angle)==-1 & clockwise)
            {
                angle = 360 + angle;
                Debug.Log("angle is "+angle);
            }
            else if(Mathf.Sign(angle) == 1 && !clockwise)
            {
                angle = 0- angle;
                Debug.Log("angle is " + angle);
            }
            return angle;
        }
    }


    private void setResult()
    {
        HighLightText.text = ((int)NumberToStop).ToString();
    }
    private void ShowHighLightAndResult()
    {
        result.ShowNumber(((int)NumberToStop),"",0);
        HighLightBorder.parent.gameObject.SetActive(true);
        // For NumberToStop 17, this activates the object named "17h".
        allNumbersHighLightDict[((int)NumberToStop).ToString()+"h"].gameObject.SetActive(true);
        innerWheelOverlay.gameObject.SetActive(true);
        rotateBorder = true;
        canShowResult = true;
        gameLogic.CheckIfWheelHasStop();      
    }

    public void DropTheBall()
    {
        spiralMotion.SpiralBallInwards();
    }
    public void Reset()
    {
        ballCanRotate = true;
        baseCircle.rotateBaseCircle = true;
        spiralMotion.Reset();
        rotateBorder = false;
        HighLightBorder.parent.gameObject.SetActive(false);
        // Hides the highlight for the current NumberToStop, so that number must not change between
        // showing the result and calling Reset.
        allNumbersHighLightDict[((int)NumberToStop).ToString() + "h"].gameObject.SetActive(false);
        innerWheelOverlay.SetActive(false);
        speed = 0;
        baseCircle.innerCircleSpeed = 0;
        // Returns the base circle to its starting orientation for the next spin.
        baseCircle.GetComponent<Transform>().rotation = Quaternion.identity;
    }
}
