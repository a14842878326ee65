/*
 * Shows the round countdown as a filling overlay and a two-digit seconds label, coloured green,
 * yellow or red by elapsed time. SetZoneTime must run before UpdateClockTime so the zone
 * thresholds are set.
 */
using Globals;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SicboTimer : MonoBehaviour
{
    [SerializeField]
    public Image overlay;
    [SerializeField]
    public Text lblTimeLeft;

    private SicBoBetRegionGameLogicTimer gamelogic;
    private int redzonetime, yellowzonetime;
    /// <summary>
    /// The overlay's enabled state serves as the on/off state of the whole timer.
    /// </summary>
    private bool IsTimerEnabled
    {
        get { return overlay.enabled; }
    }

    void Awake()
    {
        gamelogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SicBoBetRegionGameLogicTimer>();
    }

    void Start()
    {
    }

    public void UpdateClockTime(int timeElapsed)
    {
        if (IsTimerEnabled)
        {
            int totaltime = gamelogic.GameTime;
            // For example, a GameTime of 30 with 12 seconds elapsed gives a fill of 0.6 and the
            // label 18. With both offsets at 5, the colour changes at 20 and 25 seconds.
            overlay.fillAmount = 1 - (float)timeElapsed / totaltime;
            lblTimeLeft.text = Math.Max(0, totaltime - timeElapsed).ToString("00");
            if (timeElapsed < yellowzonetime)
                overlay.color = Color.green;
            else if (timeElapsed < redzonetime)
                overlay.color = Color.yellow;
            else
                overlay.color = Color.red;
        }
    }

    public void SetZoneTime()
    {
        redzonetime = gamelogic.GameTime - Math.Abs(gamelogic.RedZoneOffset);
        yellowzonetime = redzonetime - Math.Abs(gamelogic.YellowZoneOffset);
    }

    public void SetTimerEnabled(bool enabled)
    {
        if (IsTimerEnabled != enabled)
        {
            overlay.enabled = enabled;
            lblTimeLeft.enabled = enabled;
        }
    }
}
