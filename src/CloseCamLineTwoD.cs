/*
 * Turns a 2D wheel until the pocket named after the chosen number lines up with the ball marker,
 * then prints that number. SetNumberToStop starts the rotation. Each frame, Update measures the
 * angle between the pocket direction and the ball direction from the wheel centre, turns the wheel
 * about z, and stops within half a degree. While enabled, the result text colour follows
 * SpAmShowResultsTimer's event.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;

public class CloseCamLineTwoD : MonoBehaviour
{
    [SerializeField] private Transform wheelBase;

    [SerializeField] private Transform wheelCentre;

    [SerializeField] private Transform ballCentre;
    [SerializeField] private List<Transform> allPos;
    [SerializeField] private Transform wheel;
    [SerializeField] private TextMeshProUGUI resultText;
    private Vector3 wheelAngle;
    private bool rotate = false;

    [HideInInspector]
    public int NumberToStop = 0;

    /// <summary>
    /// Keyed by GameObject name. Start throws on duplicate names, and Update throws whenever
    /// NumberToStop has no pocket of that name, including the default 0.
    /// </summary>
    private Dictionary<string, Transform> allNumberDict = new Dictionary<string, Transform>();
    private float arrowLength = 5f;

    private void OnEnable()
    {
        SpAmShowResultsTimer.resultTextColor += SetResultTextColor;
    }

    private void OnDisable()
    {
        SpAmShowResultsTimer.resultTextColor -= SetResultTextColor;
    }

    private void SetResultTextColor(Color col)
    {
        resultText.color = col;
    }

    void Start()
    {
        wheelAngle = wheel.transform.eulerAngles;
        for (int i = 0; i < allPos.Count; i++)
        {
            allNumberDict.Add(allPos[i].gameObject.name, allPos[i]);
        }

        resultText.text = "";
    }

    public void SetNumberToStop(int number)
    {
        this.NumberToStop = number;
        rotate = true;
    }

    public void EnableDisable(bool enable)
    {
        wheelBase.gameObject.SetActive(enable);
        // The text is cleared on both show and hide; Update writes it again once the wheel is
        // aligned.
        resultText.text = "";
    }

    void Update()
    {
        Vector3 v1 = allNumberDict[NumberToStop.ToString()].position - wheelCentre.position;
        Vector3 v2 = ballCentre.position - wheelCentre.position;
        // Vector3.Angle is unsigned (0 to 180), so it gives the distance to the pocket but not
        // which side the pocket is on.
        float angle = Vector3.Angle(v1, v2);
        Debug.Log("angle is" + angle);

        if (rotate)
        {
            // Turns 150 degrees per second about z, never more per frame than the remaining angle.
            wheelAngle.z += Mathf.Min(Time.deltaTime * 150f, angle);
            wheel.transform.eulerAngles = wheelAngle;
        }

        // Checked every frame whether or not rotate is set, so the text is rewritten each frame
        // while the pocket stays aligned.
        if (angle <= 0.5f)
        {
            rotate = false;

            // 37 is displayed as "00"; every other number prints as its decimal value.
            if (NumberToStop == 37)
            {
                resultText.text = "00";
            }
            else
            {
                resultText.text = NumberToStop + "";
            }
        }
    }


   
}
