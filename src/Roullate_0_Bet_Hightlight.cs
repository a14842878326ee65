/*
 * Runs one betting spot on the roulette table, keeping its stake as integer text in Txt_MyBet,
 * where an empty string means no bet, and showing or hiding the chip box child by setting its
 * scale to 1.35 or zero. Clicks and the double, clear and repeat actions move amounts between this
 * stake and the manager's TxtTotalBalance and TxtPlayChips texts, parsing and rewriting them each
 * time. Spots named "small" are checked against Min_IN/Max_IN and light their own list of cell
 * images on hover; all other spots use Min_OUT/Max_OUT and ask the manager to highlight by name. A
 * payout multiplier chosen once in Start is later used to fill the shared win toast that
 * ShowWinAmountTosat attaches under this spot's chip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class Roullate_0_Bet_Hightlight : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Every spot assigns itself here in Awake, so with many spots on the table this holds
    /// whichever one awoke last.
    /// </summary>
    public static Roullate_0_Bet_Hightlight Inst;
    /// <summary>
    /// While true, OnPointerExit returns early and the hover highlight stays on.
    /// </summary>
    public bool Selected = false;
    [SerializeField]
    string myButtonName = null;
    [SerializeField]
    List<GameObject> HighLight_My_SmallList;

    public GameObject BetBox;
    UnityEngine.UI.Image BetBoxImage;
    public Text Txt_MyBet;
    public string BoxType;
    /// <summary>
    /// Reset to empty in Awake; both repeat methods do nothing while it is empty.
    /// </summary>
    public string My_Last_BetValue;
    [SerializeField]
    private float multiIndex;
    private void Awake()
    {
        Inst = this;
        Selected = false;

        My_Last_BetValue = "";
        // Requires child 0 to be the chip box and the chip box's child 0 to carry a Text; any
        // other hierarchy throws here.
        BetBox = gameObject.transform.GetChild(0).gameObject;
        Txt_MyBet = BetBox.transform.GetChild(0).GetComponent<Text>();
        Txt_MyBet.text = "";
        BetBoxImage = BetBox.GetComponent<Image>();
    }

    private void Start()
    {
        // Computed once, so later changes to the highlight list or the button name do not change
        // the multiplier.
        multiIndex = ReturnIndexValue();
    }

    /// <summary>
    /// Adds one chip of the manager's Selected_Bet_Amount to this spot, first checking limits and
    /// then the balance, and stops with a message on the admin text at the first check that fails.
    /// </summary>
    public void ON_CLICK_LEFT_MOUSE_BUTTON()

    {
        Debug.Log(myButtonName + " ==>"+ Txt_MyBet.text +" ==> " +Roullate_0_Manager.Inst.Selected_Bet_Amount);
        // A first chip on an empty spot must lie within the minimum and maximum for its kind; for
        // example, with Min_OUT 10, a selected amount of 5 gives "Enter Valid Bet!".
        if (myButtonName == "small" && Txt_MyBet.text == "")
        {
            if (Roullate_0_Manager.Inst.Selected_Bet_Amount < Roullate_0_Manager.Inst.Min_IN)
            {
                Roullate_0_Manager.Inst.TxtAdminText.text = "Enter Valid Bet!";
                return;
            }else if (Roullate_0_Manager.Inst.Selected_Bet_Amount > Roullate_0_Manager.Inst.Max_IN)
            {
                Roullate_0_Manager.Inst.TxtAdminText.text = "Bet Limit " + Roullate_0_Manager.Inst.Max_IN.ToString() + " !";
                return;
            }
        }
        else if (Txt_MyBet.text == "")
        {
            if (Roullate_0_Manager.Inst.Selected_Bet_Amount < Roullate_0_Manager.Inst.Min_OUT)
            {
                Roullate_0_Manager.Inst.TxtAdminText.text = "Enter Valid Bet!";
                return;
            }
            else if (Roullate_0_Manager.Inst.Selected_Bet_Amount > Roullate_0_Manager.Inst.Max_OUT)
            {
                Roullate_0_Manager.Inst.TxtAdminText.text = "Bet Limit " + Roullate_0_Manager.Inst.Max_OUT.ToString() + " !";
                return;
            }
        }

        // On a spot that already has a stake, the new total must not exceed the maximum; for
        // example, with Max_OUT 100, a stake of 80 and a selected amount of 25 give 105 and "Bet
        // Limit 100 !".
        if (myButtonName =="small" && Txt_MyBet.text !="")
        {
            if ((int.Parse(Txt_MyBet.text) + Roullate_0_Manager.Inst.Selected_Bet_Amount) > Roullate_0_Manager.Inst.Max_IN)
            {
                Roullate_0_Manager.Inst.TxtAdminText.text = "Bet Limit " + Roullate_0_Manager.Inst.Max_IN.ToString() + " !";
                return;
            }
        }                    
        else if (Txt_MyBet.text != "" && int.Parse(Txt_MyBet.text) + Roullate_0_Manager.Inst.Selected_Bet_Amount > Roullate_0_Manager.Inst.Max_OUT)
        {
            Roullate_0_Manager.Inst.TxtAdminText.text = "Bet Limit " + Roullate_0_Manager.Inst.Max_OUT.ToString() + " !";
            return;
        }

        // A chip box scaled to zero is shown and takes the selected amount as its stake, but only
        // when the balance is above zero and covers that amount.
        if (BetBox.transform.localScale.x == 0 && float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) > 0 && float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) >= Roullate_0_Manager.Inst.Selected_Bet_Amount)
        {
            BetBox.transform.localScale = new Vector3(1.35f, 1.35f, 1.35f);
            SET_BET_BG();
            Txt_MyBet.text = Roullate_0_Manager.Inst.Selected_Bet_Amount.ToString();
            // When Play_Plus is false, the play-chips counter restarts from "0" before this
            // addition, and the flag is then set so later additions accumulate.
            if (!Roullate_0_Manager.Inst.Play_Plus)
            {
                Roullate_0_Manager.Inst.TxtPlayChips.text = "0";
                Roullate_0_Manager.Inst.Play_Plus = true;
            }
            Roullate_0_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_0_Manager.Inst.TxtPlayChips.text) + Roullate_0_Manager.Inst.Selected_Bet_Amount).ToString();
            Roullate_0_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) - Roullate_0_Manager.Inst.Selected_Bet_Amount).ToString();
        }
        else if (float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) > 0 && float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) >= Roullate_0_Manager.Inst.Selected_Bet_Amount)
        {
            Txt_MyBet.text = (int.Parse((Txt_MyBet.text).ToString()) + Roullate_0_Manager.Inst.Selected_Bet_Amount).ToString();
            if (!Roullate_0_Manager.Inst.Play_Plus)
            {
                Roullate_0_Manager.Inst.TxtPlayChips.text = "0";
                Roullate_0_Manager.Inst.Play_Plus = true;
            }
            Roullate_0_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_0_Manager.Inst.TxtPlayChips.text) + Roullate_0_Manager.Inst.Selected_Bet_Amount).ToString();
            Roullate_0_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) - Roullate_0_Manager.Inst.Selected_Bet_Amount).ToString();
        }
        else
        {
            Roullate_0_Manager.Inst.TxtAdminText.text = "Insufficient Balance!";
            return;
        }
        Roullate_0_SoundManager.Inst.PlaySFX(8);
        // The chip sprite is picked from the new total and not from the chip just added.
        SetCoinSpritesFromBetAmount(float.Parse(Txt_MyBet.text));


    }
    /// <summary>
    /// Maps a stake to one of eight chip sprites by descending thresholds, so the manager's
    /// betChips must hold at least eight entries; for example, 75 passes the 50 test and uses
    /// betChips[4], while 4 falls through to betChips[0].
    /// </summary>
    void SetCoinSpritesFromBetAmount(float Amount)
    {
        if (Amount >= 1000)
        {
            
            BetBoxImage.sprite = Roullate_0_Manager.Inst.betChips[7];
        }
        else if (Amount >= 500)
        {
            
                BetBoxImage.sprite = Roullate_0_Manager.Inst.betChips[6];
           
        }
        else if (Amount >= 100)
        {
            
            BetBoxImage.sprite = Roullate_0_Manager.Inst.betChips[5];
           
        }
        else if (Amount >= 50)
        {
           
            BetBoxImage.sprite = Roullate_0_Manager.Inst.betChips[4];
           
            

        }
        else if ( Amount >= 25)
        {
            
                BetBoxImage.sprite = Roullate_0_Manager.Inst.betChips[3];
           
            
        }
        else if (Amount >= 10)
        {
            
            BetBoxImage.sprite = Roullate_0_Manager.Inst.betChips[2];
           
        }
        else if (Amount >= 5)
        {
           
            BetBoxImage.sprite = Roullate_0_Manager.Inst.betChips[1];
            

        }
        else
        {
            
            BetBoxImage.sprite = Roullate_0_Manager.Inst.betChips[0];
           
        }
    }
    /// <summary>
    /// Removes the whole bet by refunding the full stake to the balance and taking it off the
    /// play-chips counter; for example, with a stake of 30, play chips of 100 and a balance of 200,
    /// the result is 70 and 230. Play_Plus is set so the next addition does not restart the
    /// counter.
    /// </summary>
    public void On_Click_Right_Mouse()
    {
        if (Txt_MyBet.text != "")
        {
            BetBox.transform.localScale = Vector3.zero;
            Roullate_0_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_0_Manager.Inst.TxtPlayChips.text) - int.Parse((Txt_MyBet.text).ToString())).ToString();
            Roullate_0_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) + int.Parse((Txt_MyBet.text).ToString())).ToString();
            Txt_MyBet.text = "";
            Roullate_0_Manager.Inst.Play_Plus = true;
        }
        else
        {
            BetBox.transform.localScale = Vector3.zero;
            Txt_MyBet.text = "";
            Roullate_0_Manager.Inst.Play_Plus = true;
        }
    }
    /// <summary>
    /// Takes one chip of the selected amount off the stake when the stake is strictly larger, and
    /// otherwise removes the whole bet; for example, a stake of 25 with 10 selected becomes 15,
    /// while a stake of 10 with 10 selected is cleared and 10 is refunded.
    /// </summary>
    public void ON_CLICK_RIGHT_MOUSE_BUTTON()
    {
        if (Txt_MyBet.text != "" && int.Parse((Txt_MyBet.text).ToString()) > Roullate_0_Manager.Inst.Selected_Bet_Amount)
        {
            SET_BET_BG();
            Txt_MyBet.text = (int.Parse((Txt_MyBet.text).ToString()) - Roullate_0_Manager.Inst.Selected_Bet_Amount).ToString();
            // Uses the same Play_Plus restart rule as adding, applied before the subtraction.
            if (!Roullate_0_Manager.Inst.Play_Plus)
            {
                Roullate_0_Manager.Inst.TxtPlayChips.text = "0";
                Roullate_0_Manager.Inst.Play_Plus = true;
            }
            Roullate_0_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_0_Manager.Inst.TxtPlayChips.text) - Roullate_0_Manager.Inst.Selected_Bet_Amount).ToString();
            Roullate_0_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) + Roullate_0_Manager.Inst.Selected_Bet_Amount).ToString();
        }
        else
        {
            BetBox.transform.localScale = Vector3.zero;
            // An empty stake has nothing to refund, so only the box is hidden and the text
            // cleared.
            if(Txt_MyBet.text != "")
            {
                Roullate_0_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_0_Manager.Inst.TxtPlayChips.text) - int.Parse(Txt_MyBet.text)).ToString();
                Roullate_0_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) + int.Parse(Txt_MyBet.text)).ToString();
            }
            Txt_MyBet.text = "";
            Roullate_0_Manager.Inst.Play_Plus = true;
        }
    }
    /// <summary>
    /// Doubles an existing stake by adding its current value again, provided the result stays
    /// within the spot's maximum and a fixed cap of 5000, and the balance covers both the selected
    /// amount and the added value; an empty stake changes nothing.
    /// </summary>
    public void IM_DOUBLE()
    {
        if (myButtonName == "small" && Txt_MyBet.text != "")
        {
            if ((int.Parse(Txt_MyBet.text)*2) > Roullate_0_Manager.Inst.Max_IN)
            {
                Roullate_0_Manager.Inst.TxtAdminText.text = "Bet Limit " + Roullate_0_Manager.Inst.Max_IN.ToString() + " !";
                return;
            }
        }
        else if (Txt_MyBet.text != "" && (int.Parse(Txt_MyBet.text) * 2) > Roullate_0_Manager.Inst.Max_OUT)
        {
            Roullate_0_Manager.Inst.TxtAdminText.text = "Bet Limit " + Roullate_0_Manager.Inst.Max_OUT.ToString() + " !";
            return;
        }

        // The current stake is both the amount added to the spot and the amount deducted from the
        // balance; for example, a stake of 40 with a balance of 60 gives a stake of 80, a balance
        // of 20 and 40 more play chips.
        int a = 0;
        if (Txt_MyBet.text != "")
        {
            a = int.Parse(Txt_MyBet.text);
        }

        if (Txt_MyBet.text != "" && float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) >= Roullate_0_Manager.Inst.Selected_Bet_Amount && float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) >= a && ((int.Parse(Txt_MyBet.text) + int.Parse(Txt_MyBet.text)) <= 5000))
        {
            int i = int.Parse(Txt_MyBet.text);
            Debug.Log("C1 :" + i);
            Debug.Log("C2 :" + a);
            int sum = i + a;
            Debug.Log("SUM :" + sum);
            Txt_MyBet.text = sum.ToString();
            Roullate_0_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) - a).ToString();
            Roullate_0_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_0_Manager.Inst.TxtPlayChips.text) + a).ToString();
            SetCoinSpritesFromBetAmount(float.Parse(sum.ToString()));
        }
    }
    /// <summary>
    /// Hides and empties the spot without moving any amount back to the balance or off the
    /// play-chips counter, unlike the right-click methods.
    /// </summary>
    public void IM_CLEAR()
    {
        BetBox.transform.localScale = Vector3.zero;
        Txt_MyBet.text = "";
        Roullate_0_Manager.Inst.Play_Plus = true;
    }
    /// <summary>
    /// Puts My_Last_BetValue back on the spot, replacing any current stake, and adds it to the
    /// play-chips counter; the balance must cover it but is not reduced here.
    /// </summary>
    public void REPET_LAST_BET_Start()
    {
        if (My_Last_BetValue != string.Empty && float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
        {
            BetBox.transform.localScale = new Vector3(1.35f, 1.35f, 1.35f);
            Txt_MyBet.text = "";
            Txt_MyBet.text = My_Last_BetValue;
            Debug.Log("111111111111111 : = " + Roullate_0_Manager.Inst.TxtPlayChips.text);
            Roullate_0_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_0_Manager.Inst.TxtPlayChips.text) + int.Parse(Txt_MyBet.text)).ToString();
            SetCoinSpritesFromBetAmount(float.Parse(Txt_MyBet.text));
        }
    }
    /// <summary>
    /// Does the same as REPET_LAST_BET_Start, but also deducts the restored amount from the
    /// balance; for example, a last bet of 20 with a balance of 100 leaves 80.
    /// </summary>
    public void REPET_LAST_BET()
    {
        if (My_Last_BetValue != string.Empty && float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
        {
            BetBox.transform.localScale = new Vector3(1.35f, 1.35f, 1.35f);
            Txt_MyBet.text = "";
            Txt_MyBet.text = My_Last_BetValue;
            Roullate_0_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_0_Manager.Inst.TxtPlayChips.text) + int.Parse(Txt_MyBet.text)).ToString();
            Roullate_0_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_0_Manager.Inst.TxtTotalBalance.text) - int.Parse(My_Last_BetValue)).ToString();
            SetCoinSpritesFromBetAmount(float.Parse(Txt_MyBet.text));
        }
    }

    private void SET_BET_BG()
    {
    }

    /// <summary>
    /// Non-small spots tint their own image and hand the highlighting to the manager by name, while
    /// small spots enable each image in their cell list.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)

    {
        Debug.Log("<Color=red>COllide >>>>>>>></Color>");
        if (myButtonName != "small")
        {
            GetComponent<Image>().color = new Color(255, 255, 255, 150);
            Roullate_0_Manager.Inst.POINTER_ENTER_HIGHTLIGHT(myButtonName);
        }
        else
        {
                for (int i = 0; i < HighLight_My_SmallList.Count; i++)
                {
                    HighLight_My_SmallList[i].GetComponent<Image>().enabled = true;
                }
        }
    }

    /// <summary>
    /// Undoes the hover highlight in the same two ways as OnPointerEnter, unless Selected is set.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)

    {
        
        Debug.Log("<Color=red>Exit COllide >>>>>>>></Color>");
        if (Selected)
        {
            return;
        }
        if (myButtonName != "small")
        {
            GetComponent<Image>().color = new Color(255, 255, 255, 0);
            Roullate_0_Manager.Inst.POINTER_EXIT_HIGHTLIGHT(myButtonName);
        }
        else
        {
            for (int i = 0; i < HighLight_My_SmallList.Count; i++)
                {
                    HighLight_My_SmallList[i].GetComponent<Image>().enabled = false;
                }
        }
    }

    /// <summary>
    /// Only a spot whose chip box is visible fills the win texts and takes the manager's single
    /// shared winAmoutObj, moving it under its chip box; hiding deactivates that object wherever it
    /// currently sits.
    /// </summary>
    internal void ShowWinAmountTosat(bool isShow)
    {
        if (isShow)
        {
            if (BetBox.transform.localScale.x != 0)
            {
                FindWinAmountValue();
                GameObject go = Roullate_0_Manager.Inst.winAmoutObj;
                Debug.Log(" Array Count == " + HighLight_My_SmallList.Count);

                go.transform.position = BetBox.transform.position;
                go.transform.SetParent(BetBox.transform);
                // As the first sibling, the toast is drawn before the chip box's other children,
                // so it appears behind them.
                go.transform.SetAsFirstSibling();
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
            }
        }
        else
        {
            Roullate_0_Manager.Inst.winAmoutObj.SetActive(false);
        }
    }


    void CloseDirectInAndriod()
    {
        Roullate_0_Manager.Inst.winAmoutObj.SetActive(false);
    }

    /// <summary>
    /// The win is the stake times multiIndex; for example, a stake of 20 with a multiplier of 2
    /// shows "Play : 20" and "Win : 40". It parses Txt_MyBet, so it needs a non-empty stake.
    /// </summary>
    internal void FindWinAmountValue()
    {
        
        string Calculation = ((float.Parse(Txt_MyBet.text)) * multiIndex).ToString();
        Roullate_0_Manager.Inst.playAmountTxt.text = "Play : " + Txt_MyBet.text;
        Roullate_0_Manager.Inst.winAmountTxt.text = "Win : " + Calculation;
    }

    /// <summary>
    /// Picks the multiplier first by the number of highlight cells (1, 2, 4, 3 and 6 map to indices
    /// 0 to 4 in that order) and otherwise by button name, with the dozen and column names using
    /// index 5 and the rest of the listed names using index 6; winMultiplaceAmount therefore needs
    /// at least seven entries. Any unlisted name returns 7.
    /// </summary>
    float ReturnIndexValue()
    {
        if (HighLight_My_SmallList.Count == 1)
            return
                 Roullate_0_Manager.Inst.winMultiplaceAmount[0];
        else if (HighLight_My_SmallList.Count == 2)
            return
                 Roullate_0_Manager.Inst.winMultiplaceAmount[1];
        else if (HighLight_My_SmallList.Count == 4)
            return
                 Roullate_0_Manager.Inst.winMultiplaceAmount[2];
        else if (HighLight_My_SmallList.Count == 3)
            return
                 Roullate_0_Manager.Inst.winMultiplaceAmount[3];
        else if (HighLight_My_SmallList.Count == 6)
            return
                 Roullate_0_Manager.Inst.winMultiplaceAmount[4];
        else
        {
            switch (myButtonName)
            {
                case "_1st12":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[5];
                case "_2st12":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[5];
                case "_3st12":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[5];
                case "_1to18":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[6];
                case "_19to36":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[6];
                case "_2to1_1":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[5];
                case "_2to1_2":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[5];
                case "_2to1_3":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[5];
                case "Even":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[6];
                case "Odd":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[6];
                case "Black_c":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[6];
                case "Red_c":
                    return Roullate_0_Manager.Inst.winMultiplaceAmount[6];

                default:
                    return 7f;
            };

        }
    }
}
