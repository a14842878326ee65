/*
 * A selectable chip button: clicking it sends its ChipValue to the scene's game logic, and
 * IsEnabled keeps the Button's interactable state in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class SicboBetRegionChipScript : MonoBehaviour
{
    SicboBetRegionGameLogic gameLogic;

    public double ChipValue;

    bool enabled;
    public bool IsEnabled
    {
        get { return enabled; }
        // Needs a Button on the same object.
        set { enabled = value; GetComponent<Button>().interactable = value; }
    }

    public enum CHIP_TYPE
    {
        NONE
    }
    // Start is called before the first frame update
    void Start()
    {
        IsEnabled = true;

        // Requires an object tagged GameController that carries SicboBetRegionGameLogic.
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<SicboBetRegionGameLogic>();
    }

    public void OnClick()
    {
        gameLogic.SelectChip(ChipValue);
    }
}
