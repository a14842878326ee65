using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Andar Bahar table's labels (balance, play and win amounts, past results), its buttons and
/// its alert box. AndharBaharGameManager, AndharBaharBetRegion and TimerController drive it.
/// </summary>
public class UiManager : MonoBehaviour
{
    public static UiManager Instance;

    [SerializeField] private Text balanceText;
    [SerializeField] private Text playAmountText;
    public Text WinAmountText;
    [SerializeField] private Text previousResultText;

    [SerializeField] private GameObject alertBox;
    [SerializeField] private Text alertText;
    public bool alertBoxActive;

    [SerializeField] private Button rebetButton;
    [SerializeField] private Button clearButton;
    [SerializeField] private Button historyButton;
    [SerializeField] private Button rulesButton;
    [SerializeField] private Button exitButton;

    Coroutine alertBoxHiding;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the whole balance plus its fraction, e.g. 152 and 0.75 as "152.75". double_dBalance is
    /// the wallet as it arrived, before this hand's bets.
    /// </summary>
    public void SetBalance(double dBalance, double double_dBalance, double fractdBalance)
    {
        balanceText.text = string.Format("{0:0.00}", dBalance + fractdBalance);
    }

    public void SetPlayAmout(string amount)
    {
        playAmountText.text = amount;
    }

    public void SetWinAmount(string amount)
    {
        WinAmountText.text = amount;
    }

    // Newest result first, as the manager orders them.
    public void SetPreviousResult(List<string> results)
    {
        previousResultText.text = string.Join("  ", results);
    }

    /// <summary>
    /// Type 1 alerts hide themselves after two seconds; the others (2: network, 3: waiting for the
    /// next round) stay until CloseAlertBox.
    /// </summary>
    public void ShowAlertBox(string msg, int type = 1)
    {
        if (alertBoxHiding != null)
        {
            StopCoroutine(alertBoxHiding);
            alertBoxHiding = null;
        }
        alertBox.SetActive(true);
        alertText.text = msg;
        alertBoxActive = true;
        if (type == 1)
        {
            alertBoxHiding = StartCoroutine(HideAlert());
        }
    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2f);
        alertBoxHiding = null;
        CloseAlertBox();
    }

    public void CloseAlertBox()
    {
        if (alertBoxHiding != null)
        {
            StopCoroutine(alertBoxHiding);
            alertBoxHiding = null;
        }
        alertBox.SetActive(false);
        alertBoxActive = false;
    }

    public void EnableDisableBtn(bool enable, Buttons button)
    {
        switch (button)
        {
            case Buttons.All:
                rebetButton.interactable = enable;
                clearButton.interactable = enable;
                historyButton.interactable = enable;
                rulesButton.interactable = enable;
                exitButton.interactable = enable;
                break;
            case Buttons.Rebet:
                rebetButton.interactable = enable;
                break;
            case Buttons.Clear:
                clearButton.interactable = enable;
                break;
            case Buttons.History:
                historyButton.interactable = enable;
                break;
            case Buttons.Rules:
                rulesButton.interactable = enable;
                break;
            case Buttons.Exit:
                exitButton.interactable = enable;
                break;
        }
    }

    /// <summary>
    /// True while the Rebet offer is open (the button is on and not yet taken); the table stays
    /// blocked until the player rebets.
    /// </summary>
    public bool GetActiveStatus()
    {
        return rebetButton.interactable;
    }
}
