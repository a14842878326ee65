/*
 * Stores the chosen team index, 0 or 1, in PlayerPrefs and applies that team's bottom images and
 * button sprites through DataHolder each time the object is enabled and after a switch. teamData
 * is indexed by the stored value, so it needs at least two entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zetcil;
using DG.Tweening;

public class LCTeamSelector : MonoBehaviour
{
    public LCLogic logicHolder;

    public int currentSelectedTeam
    {
        // A missing key reads as 0; LCTeamSelectorTimer uses the same key, so both share one
        // choice.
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
       
        Debug.LogError("Awake in LCTeamSelector ");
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

        // Switching is refused while any of the clear, double or spin buttons is shown or a rebet
        // is pending.
        if (logicHolder.mainclearBtn.gameObject.activeInHierarchy || logicHolder.maindoubleBtn.gameObject.activeInHierarchy||
            logicHolder.mainSpinBtn.gameObject.activeInHierarchy || logicHolder.IsRebet)
        {
            Debug.Log("Not Possible To change Team");
            return;
        }

        // Any stored value other than 0 toggles to 0.
        currentSelectedTeam = (currentSelectedTeam == teamIndia) ? teamAustralia : teamIndia;
        Debug.Log(".. currentSelectedTeam : " + currentSelectedTeam);
        MakeTeamVisible(currentSelectedTeam);
    }
    private void MakeTeamVisible(int index)
    {
        Debug.Log("Selected index :" + index);
        TeamData data = teamData[index];
        Debug.Log(data.teamName + " : Selected ");

        DataHolder.SetBottomImgs(data.BottomImgSprite);
        DataHolder.SetBtnBlinker(data.BtnSprites, data.highLightSprite);
        DataHolder.CloseChildHistory();
    }
    private void CheckTeam()
    {
        MakeTeamVisible(currentSelectedTeam);
    }
}
