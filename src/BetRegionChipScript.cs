/*
 * Chip button that sends its ChipValue to the scene's BetRegionGameLogic when clicked, and turns
 * the Button's interactable state on or off through IsEnabled.
 */
using UnityEngine;

public class BetRegionChipScript : MonoBehaviour
{
    public enum CHIP_TYPE
    {
        NONE,
    }

    //public accessors
    public bool IsEnabled 
    {
        get { return enabled; }
        set
        {
            enabled = value;

            GetComponent<UnityEngine.UI.Button>().interactable = value;
        }
    }

    //members
    public double ChipValue;

    BetRegionGameLogic gameLogic;
    /// <summary>
    /// This field hides the inherited Behaviour.enabled, so IsEnabled never enables or disables the
    /// component itself.
    /// </summary>
    new bool enabled;

    void Start()
    {
        IsEnabled = true;
        gameLogic	=  GameObject.FindWithTag("GameController").GetComponent<BetRegionGameLogic>();
    }

    public void OnClick()
    {
        gameLogic.SelectChip( ChipValue );
    }
}
