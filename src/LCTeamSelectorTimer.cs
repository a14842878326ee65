/*
 * Variant of the team selector for the timer mode: stores the team index in PlayerPrefs and, when
 * enabled or switched, applies that team's player images, bottom images, wheel and flag sprites
 * and button sprites through DataHolder. The team can only change while the wheel is still and
 * both the clear and double buttons are shown. teamData needs entries for index 0 and 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zetcil;
using DG.Tweening;

public class LCTeamSelectorTimer : MonoBehaviour
{
    public LCTimerLogic logicHolder;
    public int currentSelectedTeam
    {
        get { return PlayerPrefs.GetInt(teamSelected, teamIndia); }
        set { PlayerPrefs.SetInt(teamSelected, value); }
    }
    public List<TeamData> teamData = new List<TeamData>();
    private const string teamSelected = "Teamselected";
    private const int teamIndia = 0;
    private const int teamAustralia = 1;
    public TeamDataHolders DataHolder;

    private void OnEnable()
    {
        CheckTeam();
    }

    public string[] GiveTeamPlayerName()
    {
        return teamData[currentSelectedTeam].playerNames;
    }

    public void TeamSwitch()
    {
        if (logicHolder.BIsWheelRotating())
        {
            Debug.Log("Wheel Rotating Not Possible To change Team");
            return;
        }

        // Unlike LCTeamSelector, this requires both buttons to be active rather than hidden.
        if (!logicHolder.mainclearBtn.gameObject.activeInHierarchy || !logicHolder.maindoubleBtn.gameObject.activeInHierarchy)
        {
            Debug.Log("Not Possible To change Team");
            return;
        }
        currentSelectedTeam = (currentSelectedTeam == teamIndia) ? teamAustralia : teamIndia;
        MakeTeamVisible(currentSelectedTeam);
    }
    private void MakeTeamVisible(int index)
    {
        TeamData data = teamData[index];

        // otherScript gets the same player sprites that the main player images receive on the next
        // line.
        DataHolder.otherScript.AssignData(data.playerImgSprites);
        DataHolder.SetPlayerImgs(data.playerImgSprites);
        DataHolder.SetBottomImgs(data.BottomImgSprite);
        DataHolder.SetWheelFlagImgs(data.WheelSprite, data.flagSprite);
        DataHolder.SetBtnBlinker(data.BtnSprites, data.highLightSprite);
        DataHolder.CloseChildHistory();
    }
    private void CheckTeam()
    {
        MakeTeamVisible(currentSelectedTeam);
    }
}
