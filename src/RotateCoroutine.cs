/*
 * Spins a wheel and a ball ring in opposite directions and slows them until the ball lines up with
 * the number in numberToStop, then shows that number. DropTheBall starts a chain of coroutines.
 * Rotate runs a fast fixed-length phase, FinalRotation runs a shorter slowing phase, ToBall
 * continues until the ball-to-target angle is near 90 degrees, and ToBallSlow brakes until Update
 * sees the two directions align. Each phase passes its current speed and step angle to the next.
 * Reset restores the starting speed, step angle and rotations and hides the highlight, and it
 * relies on numberToStop still holding the number being shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;

public class RotateCoroutine : MonoBehaviour
{

    [SerializeField]
    private Transform innerWheel;

    [SerializeField]
    private Transform ballCircle;

    [SerializeField]
    private Transform actualBall;

    [SerializeField]
    private Transform wheelCentre;

    [SerializeField]
    private List<Transform> allNumbers;

    /// <summary>
    /// Used as a name key, so a child in allNumbers must be named with this number, and one in
    /// allNumbersHighLight with the number plus "h".
    /// </summary>
    [SerializeField]
    public int numberToStop;

    private Vector3 direction;
    private Vector3 direction2;


    [SerializeField]
    private List<Transform> allNumbersHighLight;

    /// <summary>
    /// Keyed by GameObject name, so lookups depend on the scene objects' names.
    /// </summary>
    Dictionary<string, Transform> allNumbersDict;

    Dictionary<string, Transform> allNumbersHighLightDict;

    [SerializeField]
    private NERGameLogicTimer gameLogicTimer;

    [SerializeField]
    private NERShowResultsTimer result;

    [SerializeField]
    float speed;
    bool rotate= false;
    
	[SerializeField]
    private Transform HighLightBorder;

    [SerializeField]
    private TextMeshProUGUI HighLightText;

    [SerializeField]
    private GameObject innerWheelOverlay;

    /// <summary>
    /// Lengths in seconds of the first and second spin phases.
    /// </summary>
    private float stoppingDurationStart =4f;
    private float stoppingDurationMid =2f;
    private float stoppingDurationEnd =1f;

	/// <summary>
	/// Degrees each spin step targets. Rotate lowers this field directly, so Reset must restore it
	/// to 15 before the next spin.
	/// </summary>
	public float angleAxis =15f;

    private float arrowLength =300f;

    private System.Diagnostics.Stopwatch watch;

    private bool rotateBorder = false;

    /// <summary>
    /// ToBall sets this flag and Update clears it once the ball is aligned; clearing it is what
    /// ends ToBallSlow's loop.
    /// </summary>
    private bool startFinalRotation=false;

    void Awake()
    {

        allNumbersDict = new Dictionary<string, Transform>();

        allNumbersHighLightDict = new Dictionary<string, Transform>();

        // allNumbersHighLight must have at least as many entries as allNumbers, because both are
        // indexed by i. Duplicate names make Dictionary.Add throw.
        for (int i = 0; i < allNumbers.Count; i++)
        {
            allNumbersDict.Add(allNumbers[i].gameObject.name, allNumbers[i]);
            allNumbersHighLightDict.Add(allNumbersHighLight[i].gameObject.name, allNumbersHighLight[i]);
        }

    }

    void Start()
    {

    }

    void Update()
    {

        if (rotateBorder)
        {
            float rotationDirection = 1;
            // Turns the highlight border 20 degrees per second about z.
            HighLightBorder.Rotate(new Vector3(0, 0, 20 * Time.deltaTime* rotationDirection));

        }

        if (startFinalRotation)
        {
            // Vector2.Dot keeps only x and y of the 3D directions. After rounding to four places,
            // only a value of 1.0 passes the test below, which needs an unrounded dot of at least
            // 0.99995.
            float dot = System.MathF.Round(Vector2.Dot(direction, direction2),4);
            Debug.Log("DOT product is: " + dot);
            if (dot > 0.9999f && dot <= 1)
            {
                startFinalRotation = false;
            }



        }

    }


    IEnumerator Rotate()
    {
        watch = new System.Diagnostics.Stopwatch();
        watch.Start();
        float elapsedTime = 0f;
        while (elapsedTime <= stoppingDurationStart)
        {
            // Each frame the target is the current rotation turned a further angleAxis degrees,
            // with the two objects turned about opposite axes. Slerp clamps its t to 1, so at
            // speed 100 and 0.016 s per frame (t = 1.6) the full step is taken.
            Quaternion to1 = Quaternion.AngleAxis(angleAxis, Vector3.back) * ballCircle.rotation;
            Quaternion to2 = Quaternion.AngleAxis(angleAxis, Vector3.forward) * innerWheel.rotation;


            innerWheel.rotation = Quaternion.Slerp(innerWheel.rotation, to2, speed * Time.deltaTime);
            ballCircle.rotation = Quaternion.Slerp(ballCircle.rotation, to1, speed * Time.deltaTime);
            elapsedTime += Time.deltaTime;
            // Starting from Reset's values (15 and 100), the 4 s phase lowers angleAxis about 1
            // per second and speed 20 per second, ending near 11 and 20. The guard never trips in
            // this phase.
            if (angleAxis > 5)
            {
				angleAxis -= Time.deltaTime *1 ;
				speed -= Time.deltaTime*20;
			}

			yield return null;
		}

        watch.Stop();
        Debug.Log("Operation1 took: " + watch.ElapsedMilliseconds + "ms");
        watch.Reset();

        // These parameters shadow the fields, so the later phases change only their own copies,
        // and only Rotate alters the fields themselves.
        StartCoroutine(FinalRotation(speed, angleAxis));

	}

    IEnumerator FinalRotation(float speed, float angleAxis)
    {
        watch.Start();
        float elapsedTime = 0f;
        while (elapsedTime <= stoppingDurationMid)
        {
            Quaternion to1 = Quaternion.AngleAxis(angleAxis, Vector3.back) * ballCircle.rotation;
            Quaternion to2 = Quaternion.AngleAxis(angleAxis, Vector3.forward) * innerWheel.rotation;


            innerWheel.rotation = Quaternion.Slerp(innerWheel.rotation, to2, speed * Time.deltaTime);
            ballCircle.rotation = Quaternion.Slerp(ballCircle.rotation, to1, speed * Time.deltaTime);

            // Unit directions from the wheel centre to the target number and to the ball; they are
            // rebuilt every frame because both objects are turning.
            Vector3 toObject = Vector3.Normalize(allNumbersDict[numberToStop.ToString()].position - wheelCentre.position);
            Vector3 toObject1 = Vector3.Normalize(actualBall.transform.position - wheelCentre.position);

			elapsedTime += Time.deltaTime;
			var angle = Vector3.Angle(toObject, toObject1);
			var dir = Vector3.Cross(toObject, toObject1);
			// Over this 2 s phase, values near 11 and 20 fall to roughly 9.5 and 10.
			if (angleAxis > 1)
			{
				angleAxis -= Time.deltaTime*0.75f;
				speed -= Time.deltaTime*5;
			}


			yield return null;
		}
        watch.Stop();
        Debug.Log("Operation2 took: " + watch.ElapsedMilliseconds + "ms");
        watch.Reset();
        Debug.Log("it left here" + elapsedTime);
        StartCoroutine(ToBall(speed, angleAxis));
	}
	IEnumerator ToBall(float speed, float angleAxis)
	{
        watch.Start();
        float elapsedTime = 0f;
        float angle;
        // Runs at least one frame and stops once the truncated angle is between 80 and 100. A raw
        // 79.9 truncates to 79 and keeps spinning, while 100.7 truncates to 100 and stops.
        do
		{
			Quaternion to1 = Quaternion.AngleAxis(angleAxis, Vector3.back) * ballCircle.rotation;
			Quaternion to2 = Quaternion.AngleAxis(angleAxis, Vector3.forward) * innerWheel.rotation;


			innerWheel.rotation = Quaternion.Slerp(innerWheel.rotation, to2, speed * Time.deltaTime);
			ballCircle.rotation = Quaternion.Slerp(ballCircle.rotation, to1, speed * Time.deltaTime);

			Vector3 toObject = Vector3.Normalize(allNumbersDict[numberToStop.ToString()].position - wheelCentre.position);
			Vector3 toObject1 = Vector3.Normalize(actualBall.transform.position - wheelCentre.position);

			elapsedTime += Time.deltaTime;
			angle = Vector3.Angle(toObject, toObject1);
			var dir = Vector3.Cross(toObject, toObject1);

			Debug.Log("It entered here angle" + angle);
			if (angleAxis > 1)
			{
				angleAxis -= Time.deltaTime * 0.75f;
				speed -= Time.deltaTime * 5;
			}

			yield return null;
        } while ((int)angle < 80 || (int)angle > 100);

        watch.Stop();
        Debug.Log("Operation 3 took: " + watch.ElapsedMilliseconds + "ms");
       

        watch.Reset();

        // Set before ToBallSlow starts, or its while loop would exit at once.
        startFinalRotation = true;
        Debug.Log("Anglespeed is:" + angle);
        // The truncated angle is fixed for the whole next phase and chooses which braking band
        // applies.
        StartCoroutine(ToBallSlow(speed, angleAxis, (int)angle));
	}

    IEnumerator ToBallSlow(float speed, float angleAxis, int angle)
    {
        watch.Start();
        while (startFinalRotation)
        {
            Quaternion to1 = Quaternion.AngleAxis(angleAxis, Vector3.back) * ballCircle.rotation;
            Quaternion to2 = Quaternion.AngleAxis(angleAxis, Vector3.forward) * innerWheel.rotation;


            innerWheel.rotation = Quaternion.Slerp(innerWheel.rotation, to2, speed * Time.deltaTime);
            ballCircle.rotation = Quaternion.Slerp(ballCircle.rotation, to1, speed * Time.deltaTime);

            // Stored in fields so that Update tests alignment on the same vectors this loop
            // computes.
            direction = (allNumbersDict[numberToStop.ToString()].position - wheelCentre.position).normalized;
            direction2 = (actualBall.position - wheelCentre.position).normalized;

            var dot = System.MathF.Round(Vector2.Dot(direction, direction2),4);

            // With the angle at 86–100, speed and step fall 7 per second. At 80–85 they fall 3 per
            // second. Both apply only while speed is above 4.5 and the dot product is below
            // 0.7895; at speed 10 and angle 90, braking stops after about 0.8 s.
            if ((angle <= 100 && angle > 85)  && speed > 4.5f && dot < 0.789500f)
            {
                speed -= Time.deltaTime * 7f;
				angleAxis -= Time.deltaTime * 7f;

                Debug.Log("speed1 is:" + speed + " " + angleAxis);
            }
            else if ((angle >= 80 && angle <= 85 ) && speed > 4.5f && dot < 0.789500f)
            {
                speed -= Time.deltaTime * 3f;
                angleAxis -= Time.deltaTime*3f;


            }
           
            // Once the ball is closer to the target (dot above 0.7895), a speed between 1.5 and
            // 4.5 eases down 1.75 per second.
            if ( dot > 0.789500f && speed >= 1.5f && speed <= 4.5f)
            {
                Debug.Log("speed2 is:" + speed + " " + angleAxis);
                speed -= Time.deltaTime * 1.75f;
                angleAxis -= Time.deltaTime *1.75f;

            }


            yield return null;
        }
        Debug.Log("speed is:" + speed + " " + angleAxis);
        watch.Stop();
        Debug.Log("Operation4 took: " + watch.ElapsedMilliseconds + "ms");
        watch.Reset();
        // The text is set before the highlight is shown, and ShowHighLightAndResult then tells the
        // game timer that the wheel has stopped.
        setResult();
        ShowHighLightAndResult();

    }

    public void DropTheBall()
    {

        StartCoroutine(SpiralTheBall());
    }

    IEnumerator SpiralTheBall()
    {
        StartCoroutine(Rotate());
		// Rotate is already running at this point. After 0.75 s the ring shrinks over a further
		// 0.75 s, and the timer's sound starts looping.
		yield return new WaitForSeconds(0.75f);
		ballCircle.DOScale(new Vector3(0.78f, 0.78f, 0.78f), 0.75f);
		gameLogicTimer.GetComponent<AudioSource>().Play();
		gameLogicTimer.GetComponent<AudioSource>().loop = true;
    }

	void setResult()
    {
        HighLightText.text = numberToStop.ToString();
    }

    void ShowHighLightAndResult()
    {
        result.ShowNumber(numberToStop);
        HighLightBorder.parent.gameObject.SetActive(true);
        // Highlight keys are the number plus "h", so 17 looks up "17h".
        allNumbersHighLightDict[numberToStop.ToString() + "h"].gameObject.SetActive(true);
        innerWheelOverlay.gameObject.SetActive(true);
        rotateBorder = true;

        gameLogicTimer.CheckIfWheelHasStop();

    }

    public void Reset()
    {
        // Restores the values that Rotate lowered in the fields.
        speed = 100f;
        angleAxis = 15f;
        // The scale tweens back over 1 s, while both rotations snap back immediately.
        ballCircle.DOScale(new Vector3(1.3f, 1.3f, 1f), 1f);
        ballCircle.rotation = Quaternion.identity;
        innerWheel.rotation = Quaternion.identity;
        rotateBorder = false;
		HighLightBorder.parent.gameObject.SetActive(false);
		allNumbersHighLightDict[numberToStop.ToString() + "h"].gameObject.SetActive(false);
        innerWheelOverlay.SetActive(false);

	}

}
