/*
 * Serializable set of scene image references for a team's UI. Each Set method copies sprites, such
 * as those held in TeamData, into the matching images. CloseChildHistory hides the history
 * entries.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TeamDataHolders
{
    public BingoAtlas otherScript;

    public Image[] playerImgs;

    public Image[] BtnImgs;
    public LCBlinkEffect[] BtnBlinkers;

    public Image[] BottomImgs;

    public Image wheelImg;

    public Image flagImg;

    public GameObject historyHolderParent;
    /// <summary>
    /// totalSprites needs at least as many entries as playerImgs, or indexing throws. The same
    /// array is also passed to the LCTeamSelector data holder's otherScript when one exists in the
    /// scene.
    /// </summary>
    public void SetPlayerImgs(Sprite[] totalSprites)
    {
        for (int i = 0; i < playerImgs.Length; i++)
        {
            playerImgs[i].sprite = totalSprites[i];
        }

        // FindObjectOfType searches the loaded scene and returns null when no LCTeamSelector is
        // active.
        if (GameObject.FindObjectOfType<LCTeamSelector>() != null)
        {
            GameObject.FindObjectOfType<LCTeamSelector>().DataHolder.otherScript.AssignData(totalSprites);
        }

        Debug.LogError("... Alex player set here ");

    }

    public void SetBtnImgs(Sprite BtbSprite)
    {
        for (int i = 0; i < BtnImgs.Length; i++)
        {
            BtnImgs[i].sprite = BtbSprite;
        }
    }

    public void SetBottomImgs(Sprite bottomSprite)
    {
        for (int i = 0; i < BottomImgs.Length; i++)
        {
            BottomImgs[i].sprite = bottomSprite;
        }
    }

    public void SetWheelFlagImgs(Sprite wheelSprite, Sprite flagSprite)
    {
        wheelImg.sprite = wheelSprite;
        flagImg.sprite = flagSprite;
    }

    public void SetBtnBlinker(Sprite normalSprite, Sprite highLightSprite)
    {
        for (int i = 0; i < BtnBlinkers.Length; i++)
        {
            // Each blinker receives the same normal and highlight pair.
            BtnBlinkers[i].SetMyBlinkSprites(normalSprite, highLightSprite);
        }
    }

    /// <summary>
    /// Deactivates every child of historyHolderParent without destroying any, so they can be shown
    /// again later.
    /// </summary>
    public void CloseChildHistory()
    {
        int total = historyHolderParent.transform.childCount;
        for (int i = 0; i < total; i++)
        {
            historyHolderParent.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
