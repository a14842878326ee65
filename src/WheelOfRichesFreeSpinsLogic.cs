using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The free spins panel: when the wheel stops on free spins (38) it shows how many were won for a
/// few seconds, then tells the game logic to play them. It keeps the total the free spins win.
/// </summary>
public class WheelOfRichesFreeSpinsLogic : MonoBehaviour
{
    public Text freeSpinsLabel;
    public float showTime = 3.0f;

    private WheelOfRichesLogic gameLogic;
    private int spinsCount;
    private double totalWin;

    void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<WheelOfRichesLogic>();
    }

    public void ActivateFreeSpins(bool bActivate, int count)
    {
        StopAllCoroutines();
        spinsCount = count;
        if (bActivate)
        {
            totalWin = 0;
            freeSpinsLabel.text = count + " Free Spins";
            StartCoroutine(ShowFreeSpins());
        }
    }

    IEnumerator ShowFreeSpins()
    {
        yield return new WaitForSeconds(showTime);
        gameLogic.OnFreeSpinsStop(spinsCount);
    }

    public void SetFreeSpinsResult(int result, double winAmt, int remaining)
    {
        totalWin += winAmt;
        freeSpinsLabel.text = "Free Spins Win: " + totalWin;
    }
}
