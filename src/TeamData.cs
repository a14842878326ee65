/*
 * Serializable data for one team, editable in the Inspector: its name, player names and the
 * sprites its UI uses.
 */
using UnityEngine;

[System.Serializable]
public class TeamData
{
    public string teamName;

    public Sprite[] playerImgSprites;

    public Sprite BtnSprites;
    public Sprite highLightSprite;
    public Sprite BottomImgSprite;

    public Sprite WheelSprite;

    public Sprite flagSprite;

    public string[] playerNames;
}
