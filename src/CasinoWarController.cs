/*
 * Runs one Casino War table. Button presses update the shared player model's balance, bet amounts
 * and hand flags on the client, and moves go to a SmartFox extension as "MD" requests whose "md"
 * string is an action code, a comma and a bet string. Start subscribes GameMoveResponse to
 * extension responses: "betdetails" sets the bet limits, and "MR" stores the cards, credits
 * winnings, raises distributionForCards and, when the hand is over, resets the per-hand flags.
 * Placing chips takes their value from the balance first and adds it back if validation rejects
 * the bet. Close unsubscribes and sets a flag that Update reads to load the MainMenu scene.
 */
using DG.Tweening;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CasinoWarController : CasinoWarElement
{
    /// <summary>
    /// Set by Close and read by Update, so the scene load runs from Update rather than inside the
    /// button handler that closes the table.
    /// </summary>
    private bool isleavetableClick;
    private NetworkManager networkManager;
    /// <summary>
    /// Taken from the static NetworkManager.sfs when the component is created; every request and
    /// the response listener use this connection.
    /// </summary>
    private Sfs2X.SmartFox sfsServer = NetworkManager.sfs;
    [SerializeField]
    private AudioClip betPlaceClip;
    [SerializeField]
    private AudioClip buttonClickClip;
    /// <summary>
    /// Raised for each "MR" response with the player and dealer card strings exactly as the server
    /// sent them.
    /// </summary>
    public delegate void CardsDistributionInfo(string PlayerCardName, string DealerCardName);
    public event CardsDistributionInfo distributionForCards;

    public delegate void OnClearPressed();
    public event OnClearPressed onClearPressed;

    public delegate void OnDealPressed();
    public event OnClearPressed onDealPressed;

    public delegate void OnWarPressed();
    public event OnClearPressed onWarOrFoldPressed;

    public delegate void onMenuPressed();
    public event onMenuPressed onMenuBtnPressed; 

    /// <summary>
    /// Listeners get true when Rebet refused because the balance could not also cover a possible
    /// war stake.
    /// </summary>
    public delegate void OnRebet(bool canRebetDueToWarInsuff = false);
    public event OnRebet onRebet;

    /// <summary>
    /// Projected tie and main totals, counting the chip being validated; CheckBetValidness compares
    /// their sum with MaxBetInt and takes the chip back out when it rejects.
    /// </summary>
    private int selectedTieAmtcache = 0;
    private int selectedAmtcache = 0;
    /// <summary>
    /// Records whether AddSfsBetObject took the chip from the balance, so a rejected chip is
    /// refunded only if it was actually taken.
    /// </summary>
    private bool balanceWasDeducted;
    private bool balanceWasDeductedFromTie;
    /// <summary>
    /// Lets the insufficient-funds path in CheckBetValidness take the chip out of selectedAmtcache
    /// only once; each new main chip, double or clear resets it.
    /// </summary>
    private bool reachedMax = false;

    private void Awake()
    {
        networkManager = FindObjectOfType<NetworkManager>();
    }

    private void Start()
    {
        // The table balance starts from the chips NetworkManager holds; after this it changes only
        // through local bets, refunds and "winamount" credits.
        app.playerModel.SetBalance(networkManager.DRealChips);

        // Close removes this same handler before leaving the table.
        sfsServer.AddEventListener(Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE, GameMoveResponse);
        app.playerModel.canPlaceBet = true;

        app.playerModel.isMenuClosed = true;
    }
    void OnDisable()
    {
        
    }
    void Update()
    {
        if(isleavetableClick)
        {
            isleavetableClick = false;
            loadLobby();
        }
    }

    void GameMoveResponse(Sfs2X.Core.BaseEvent evt)
    {
        // Every extension response arrives here; any cmd other than "betdetails" or "MR" is
        // ignored.
        string actionCmd = (string)evt.Params["cmd"];
        ISFSObject command_Parameters = (SFSObject)evt.Params["params"];

        switch (actionCmd)
        {
            case "betdetails":

                app.playerModel.maxBet = command_Parameters.GetUtfString("maxbet");
                // int.Parse throws if "maxbet" is not an integer string; MaxBetInt is the limit
                // CheckBetValidness enforces.
                app.playerModel.MaxBetInt = int.Parse(app.playerModel.maxBet);
                app.playerModel.minBet = command_Parameters.GetUtfString("minbet");
                break;

            case "MR":
                app.playerModel.playerCard = command_Parameters.GetUtfString("playerCards");
                app.playerModel.dealerCard = command_Parameters.GetUtfString("dealerCards");
                app.playerModel.handID = command_Parameters.GetUtfString("handid");
                // "0" means the hand is still open (the player must go to war or fold); any other
                // value ends the hand.
                app.playerModel.isGameOn = command_Parameters.GetUtfString("gameOver") == "0" ? true : false;
                // Winnings are credited before the event fires, so listeners see the new balance;
                // Reset runs last so it sees the isGameOn value from this response.
                UpdatePlayerDetails(command_Parameters);
                distributionForCards?.Invoke(app.playerModel.playerCard,app.playerModel.dealerCard);
                app.playerModel.previoudHandId = app.playerModel.handID;
                Reset();
                break;
            
        }

    }
    /// <summary>
    /// Does nothing while the hand is open; after the final "MR" it clears the hand flags and
    /// allows betting again.
    /// </summary>
    private void Reset()
    {
        if (!app.playerModel.isGameOn)
        {
            app.view.HistoryContent();
           // Takes out the war stake that WarPressed added. Example: main 100 → war makes totalBet
           // 200 → this makes it 100 again, so a following Rebet deducts only the original stake.
           if(app.playerModel.isAllowedToGoWar && !app.playerModel.folded)
            {
                app.playerModel.totalBet -= app.playerModel.selectedChipAmt;
            }

            app.playerModel.isAllowedToGoWar = false;
            app.playerModel.isNormalBetPlaced = false;
            app.playerModel.isTieBetPlaced = false;
            app.playerModel.canSendDeal = false;
            app.playerModel.folded = false;
            app.playerModel.totalWinAmounInOneHand = 0;
            // selectedChipAmt, selectedTieAmt and the chip lists are kept, because Rebet reuses
            // them.
            app.playerModel.canPlaceBet = true;
           
        }
    }
    /// <summary>
    /// Credits the hand's result. "winamount" is added to the balance. For the win total, "tiewin"
    /// is added first; if that string is exactly "0.0", "winamount" is added to the total instead.
    /// Example: tiewin "50.0", winamount "200" → total +50, balance +200. tiewin "0.0", winamount
    /// "200" → total +0 +200.
    /// </summary>
    private void UpdatePlayerDetails(ISFSObject data)
    {
        string win = data.GetUtfString("tiewin");
        string balance = data.GetUtfString("realchips");
        // double.Parse throws on a non-numeric string and uses the current culture's decimal
        // separator.
        double wins = double.Parse(data.GetUtfString("winamount"));
        app.playerModel.tieWinAmountInOneHand = double.Parse(win);
        app.playerModel.SetTotalWinAmt(app.playerModel.tieWinAmountInOneHand);
        app.playerModel.SetBalance(app.playerModel.dbalance + wins);
        app.playerModel.winAmountInOneHand = wins;
        if (win == "0.0")
        {
            app.playerModel.SetTotalWinAmt(wins);
            app.playerModel.tieWinAmountInOneHand = 0;
        }
    }

    public void SelectChips(int chipsValue)
    {
        app.playerModel.selectedChips = chipsValue;
    }
  
    /// <summary>
    /// Ignored while canPlaceBet is false, which lasts from DealPressed until Reset after the hand
    /// ends.
    /// </summary>
    public void PlaceChips()
    {
        if (app.playerModel.canPlaceBet)
        {
            AddSfsBetObject();
        }
    }
    public void DealPressed()
    {
        AudioManager.instance.PlaySound(buttonClickClip);
        // Locks chip placement before the request goes out, so no chip can change the amounts
        // while the deal is pending.
        app.playerModel.canPlaceBet = false;
        SendDealRequest();
        onDealPressed?.Invoke();
      
    }

  

    /// <summary>
    /// The current main amount is taken from the balance up front and validated as one more chip of
    /// the same size. Example: main 100, balance 500 → balance 400, projected main 200 → if
    /// accepted, selectedChipAmt becomes 200; if rejected, the 100 is refunded.
    /// </summary>
    public void DoubleBtnPressed()
    {

        app.playerModel.SetBalance(app.playerModel.dbalance - app.playerModel.selectedChipAmt);
        reachedMax = false;
        if (CheckBetValidness(app.playerModel.selectedChipAmt,false,true))
        {
            app.playerModel.selectedChipAmt += app.playerModel.selectedChipAmt;
            app.playerModel.canSendDeal = true;

            app.playerModel.SetSelectedDoubleChips();
            AudioManager.instance.PlaySound(betPlaceClip);
        }
        else
        {
            // Both branches refund the same amount; only the insufficient-balance alert differs.
            if(app.playerModel.dbalance < app.playerModel.selectedChips)
            {
                app.view.ShowAlertBox("Insufficient Balance!", "You dont have Enough Balance", 1.5f, true);
                app.playerModel.SetBalance(app.playerModel.dbalance + app.playerModel.selectedChipAmt);
            }
            else
            {
                app.playerModel.SetBalance(app.playerModel.dbalance + app.playerModel.selectedChipAmt);
            }
           
        }
    }

    public void WarPressed()
    {
        // War is only possible while the server reports the hand still open.
        if (app.playerModel.isGameOn)
        {
            AudioManager.instance.PlaySound(buttonClickClip);
            app.view.HideALertBox();
            // The war stake equals the current main bet; it leaves the balance and joins totalBet
            // until Reset takes it back out.
            app.playerModel.SetBalance(app.playerModel.dbalance - app.playerModel.selectedChipAmt);
            app.playerModel.totalBet += app.playerModel.selectedChipAmt;
            app.playerModel.isAllowedToGoWar = true;
            app.playerModel.folded = false;
            // isAllowedToGoWar must be set first, because SendWarOrFoldRequest picks action 4 from
            // it.
            SendWarOrFoldRequest();
            onWarOrFoldPressed?.Invoke();
        }
    }
    public void FoldPressed()
    {
        AudioManager.instance.PlaySound(buttonClickClip);
        app.playerModel.isAllowedToGoWar = false;
        // isAllowedToGoWar is cleared before sending, so the request carries action 3; folded is
        // then read by Reset.
        SendWarOrFoldRequest();
        app.playerModel.folded = true;
        onWarOrFoldPressed?.Invoke();
        app.view.HideALertBox();

    }

    private void SendWarOrFoldRequest()
    {
        // Builds "4,<main>" for war or "3,<main>" for fold; for example, a main bet of 100 going
        // to war sends "4,100".
        int actionValue =  app.playerModel.isAllowedToGoWar? 4 : 3;
        string betString = "";
       

        betString += app.playerModel.selectedChipAmt.ToString();
        Debug.Log("BetString" + betString);
        ISFSObject obj = new SFSObject();

        string totalValue = actionValue.ToString() + "," + betString;
        obj.PutUtfString("md", totalValue);

        // Sent to the last joined room; the outcome comes back as an "MR" response.
        sfsServer.Send(new Sfs2X.Requests.ExtensionRequest("MD", obj, sfsServer.LastJoinedRoom));
    }

    /// <summary>
    /// Returns the whole totalBet to the balance and zeroes the amounts, the projection caches and
    /// the placement flags, so the next chip starts a fresh validation.
    /// </summary>
    public void ClearPressed()
    {
        AudioManager.instance.PlaySound(buttonClickClip);
        app.playerModel.SetBalance(app.playerModel.dbalance + app.playerModel.totalBet);
        app.playerModel.totalBet = 0;
        onClearPressed?.Invoke();
        app.playerModel.betPlacedList.Clear();
        app.playerModel.TieBetPlacedList.Clear();

        app.playerModel.isTieBetPlaced = false;
        app.playerModel.isNormalBetPlaced = false;
        
        app.playerModel.selectedChipAmt = 0;
        app.playerModel.selectedTieAmt = 0;
        selectedAmtcache = 0;
        selectedTieAmtcache = 0;
        balanceWasDeducted = false;
        balanceWasDeductedFromTie = false;
        reachedMax = false;

    }
   
    /// <summary>
    /// Repeats the previous hand's main and tie bets. The balance must cover totalBet and also
    /// twice the main amount plus the tie, leaving room for a war. Example: main 100, tie 20,
    /// totalBet 120 → balance 200 is refused (200 &lt; 220); balance 250 is accepted and drops to
    /// 130.
    /// </summary>
    public void Rebet()
    {
        AudioManager.instance.PlaySound(buttonClickClip);
        app.playerModel.bIsRebet = true;
        if (app.playerModel.dbalance >= app.playerModel.totalBet)
        {
            if (app.playerModel.dbalance < (app.playerModel.selectedChipAmt * 2) + app.playerModel.selectedTieAmt)
            {
                app.view.ShowAlertBox("Insufficient Funds!", "You need to Have twice the Play Amount incase you get cards to go for war!",2,true);
                 app.playerModel.isAllowedToRebet = false;
                app.view.BetRaycaster.SetActive(false);
                app.view.TieRaycaster.SetActive(false);
                app.playerModel.selectedChipAmt = 0;
                app.playerModel.selectedTieAmt = 0;
                app.playerModel.betPlacedList.Clear();
                app.playerModel.TieBetPlacedList.Clear();
                // Returns before the shared tail, so the alert stays on screen instead of being
                // hidden.
                onRebet?.Invoke(true);
                return;
            }
            else
            {
                app.playerModel.SetBalance(app.playerModel.dbalance - app.playerModel.totalBet);
                app.playerModel.isAllowedToRebet = true;
                app.playerModel.isNormalBetPlaced = true;

                if (app.playerModel.selectedTieAmt > 0)
                {
                    app.playerModel.isTieBetPlaced = true;
                }
            }
        }
        else
        {
            // The balance cannot cover the old bet, so the remembered amounts are dropped;
            // totalBet itself is left unchanged here.
            app.playerModel.selectedChipAmt = 0;
            app.playerModel.selectedTieAmt = 0;
            selectedAmtcache = 0;
            selectedTieAmtcache = 0;
            app.playerModel.isAllowedToRebet = false;
            app.playerModel.betPlacedList.Clear();
            app.playerModel.TieBetPlacedList.Clear();
        }


        app.view.BetRaycaster.SetActive(false);
        app.view.TieRaycaster.SetActive(false);
        app.view.HideALertBox();
        onRebet?.Invoke(false);
    }

    public void PlaceTieBet()
    {
        if(!app.playerModel.canPlaceBet)
        {
            return;
        }

        // The tie spot uses the same selected chip value as the main spot.
        int chipsInt = app.playerModel.GetSelectedTieChips();
        // Set before validation because CheckBetValidness updates the tie projection only while
        // this flag is true; the next check clears it again if there is no main bet yet.
        app.playerModel.isTieBetPlaced = true;

       if(!app.playerModel.isNormalBetPlaced)
        {
            app.view.ShowAlertBox("PlaceBet", "Place bet first before tie Bet", 1f, true);
            app.playerModel.isTieBetPlaced = false;
        }

        if (app.playerModel.dbalance < app.playerModel.selectedChips)
        {
            app.view.ShowAlertBox("Insufficient Balance!", "You dont have Enough Balance", 2f, true);

            if(app.playerModel.selectedTieAmt == 0)
            {
                app.playerModel.isTieBetPlaced = false;
            }
           
        }
        // The chip leaves the balance before validation, so CheckBetValidness sees the reduced
        // balance.
        if (app.playerModel.dbalance >= app.playerModel.selectedChips)
        {
            app.playerModel.SetBalance(app.playerModel.dbalance - app.playerModel.selectedChips);
            balanceWasDeductedFromTie = true;
        }
        else
        {
            balanceWasDeductedFromTie = false;
        }


        // Three outcomes: accepted, so the chip is added to selectedTieAmt; short of balance, so
        // the chip is refunded and the flag dropped if no tie chip exists yet; any other rejection
        // (no main bet or over a limit) refunds the chip.
        if (app.playerModel.isNormalBetPlaced && CheckBetValidness(chipsInt, true))
        {
            app.playerModel.SetSelectedTieChips();
            AudioManager.instance.PlaySound(betPlaceClip);
        }
        else if(app.playerModel.isNormalBetPlaced && app.playerModel.dbalance < app.playerModel.selectedChips)
        {
            if (balanceWasDeductedFromTie)
            {
                app.playerModel.SetBalance(app.playerModel.dbalance + app.playerModel.selectedChips);
                balanceWasDeductedFromTie = false;
            }
            if (app.playerModel.selectedTieAmt == 0)
                {
                    app.playerModel.isTieBetPlaced = false;
                }

           
        }
        else
        {
            if (balanceWasDeductedFromTie)
            {
                app.playerModel.SetBalance(app.playerModel.dbalance + app.playerModel.selectedChips);
                balanceWasDeductedFromTie = false;
            }
        }

    
    }

    /// <summary>
    /// Same deduct, validate, refund cycle as PlaceTieBet, for the main spot; a zero chip is
    /// rejected before the balance is touched.
    /// </summary>
    private void AddSfsBetObject()
    {
        

        int chipsInt = app.playerModel.GetSelectedChips();
        // Set before validation because CheckBetValidness updates the main projection only while
        // this flag is true.
        app.playerModel.isNormalBetPlaced = true;

        reachedMax = false;
        if (chipsInt == 0)
        {
            app.view.ShowAlertBox("SelectChips", "Select a chip first!",1f, true);
            app.playerModel.isNormalBetPlaced = false;
            return;
        }

        if (app.playerModel.dbalance < app.playerModel.selectedChips)
        {
            app.view.ShowAlertBox("Insufficient Balance!", "You dont have Enough Balance",2f, true);
           
            app.playerModel.isNormalBetPlaced = false;
        }

        if (app.playerModel.dbalance >= app.playerModel.selectedChips)
        {
            app.playerModel.SetBalance(app.playerModel.dbalance - app.playerModel.selectedChips);
            balanceWasDeducted = true;
        }
        else
        {
            balanceWasDeducted = false;
        }
            

        if(CheckBetValidness(chipsInt,false))
        {
           
            // An accepted chip enables Deal; SetSelectedChips adds the chip to selectedChipAmt and
            // recomputes totalBet.
            app.playerModel.canSendDeal = true;
            app.playerModel.SetSelectedChips();
            AudioManager.instance.PlaySound(betPlaceClip);
        }
        else
        {
            
            if (app.playerModel.dbalance < app.playerModel.selectedChips)
            {
                if (balanceWasDeducted)
                {
                    app.playerModel.SetBalance(app.playerModel.dbalance + app.playerModel.selectedChips);
                    balanceWasDeducted = false;
                    app.playerModel.isNormalBetPlaced = false;
                }

                if(!app.playerModel.isNormalBetPlaced || app.playerModel.totalBet <= 0)
                    {
                        app.playerModel.isNormalBetPlaced = false;
                        return;
                    }
            }
            else
            {
                if (balanceWasDeducted)
                {
                    app.playerModel.SetBalance(app.playerModel.dbalance + app.playerModel.selectedChips);
                    balanceWasDeducted = false;
                }
            }
               
        }

    }

    /// <summary>
    /// Action 0 with "0`&lt;main&gt;" or, with a tie bet, "0`&lt;main&gt;-1`&lt;tie&gt;"; for
    /// example, main 100 and tie 20 send "0,0`100-1`20".
    /// </summary>
    void SendDealRequest()
    {

        int actionValue = 0;
        string betString = "";
        if(!app.playerModel.isTieBetPlaced)
        {
            betString += "0" + '`' + app.playerModel.selectedChipAmt.ToString();
        }
    
       
        if (app.playerModel.isTieBetPlaced)
        {
            betString += "0" + '`' + app.playerModel.selectedChipAmt.ToString() + '-' + "1" + '`' + app.playerModel.selectedTieAmt.ToString();
        }
        Debug.Log("BetString" + betString);
        ISFSObject obj = new SFSObject();

        string totalValue = actionValue.ToString() + "," + betString;
        obj.PutUtfString("md", totalValue);

        sfsServer.Send(new Sfs2X.Requests.ExtensionRequest("MD", obj, sfsServer.LastJoinedRoom));
      
    }

    /// <summary>
    /// Projects the new totals into the caches and accepts when main plus tie is at most MaxBetInt,
    /// the tie is at most 1000, the balance covers the projected main, and the balance is at least
    /// the selected chip. A rejection over a limit takes the chip back out of the cache. Example:
    /// MaxBetInt 500, main 400, chip 200 → projected 600 → "Max Bet!" alert, cache back to 400,
    /// false.
    /// </summary>
    private bool CheckBetValidness(int selectedChip, bool isfromTieBet, bool isFromDouble = false)
    {
        bool retBool = false;

      if(app.playerModel.isNormalBetPlaced && !isfromTieBet)
        {
            // Only the cache for the spot being bet is refreshed; the other keeps its last value
            // and still counts toward the max-bet sum.
            selectedAmtcache = app.playerModel.selectedChipAmt == 0 ? selectedChip : app.playerModel.selectedChipAmt + selectedChip;
        }

      if(app.playerModel.isTieBetPlaced & isfromTieBet)
        {
            selectedTieAmtcache = app.playerModel.selectedTieAmt == 0 ? selectedChip : app.playerModel.selectedTieAmt + selectedChip;
        }

        if ((selectedAmtcache + selectedTieAmtcache)  <= app.playerModel.MaxBetInt  && selectedTieAmtcache <= 1000)
        {
            retBool = true;
            
            // The callers have already deducted the chip, so this compares the reduced balance
            // with the projected main amount.
            if(app.playerModel.dbalance < selectedAmtcache  )
            {
                retBool = false;
                app.view.ShowAlertBox("Insufficient Funds!", "You need to Have twice the Play Amount incase you get cards to go for war!", 2f, true);

                if (!reachedMax && !isfromTieBet)
                {
                    selectedAmtcache -= selectedChip;
                    reachedMax = true;
                }
                
            }
        }
        else
        {
            retBool = false;
            if(isFromDouble)
            {
                app.view.ShowAlertBox("Max Bet!", "You will reached max bet value on next Double", 1.5f, true);
            }
            else
            {
                if (selectedTieAmtcache > 1000)
                {
                    app.view.ShowAlertBox("Max Bet!", "Max Tie Bet Value is 1000", 1.5f, true);
                }
                else if (app.playerModel.selectedChipAmt == 10000)
                {
                    app.view.ShowAlertBox("Max Bet!", "You have reached max bet value", 1.5f, true);
                }
                else
                {
                    app.view.ShowAlertBox("Max Bet!", "You will reach max bet value", 1.5f, true);
                }
            } 
           
            if(isfromTieBet)
            {
                selectedTieAmtcache -= selectedChip;
            }
            else
            {
                selectedAmtcache -= selectedChip;
            }
        }

        // Applied after every other check: a balance below the selected chip value rejects the bet
        // on any path.
        if (app.playerModel.dbalance < app.playerModel.selectedChips)
        {
            retBool = false;
        }
        return retBool;
    }
    /// <summary>
    /// Stops handling server replies, asks for the chips and leaves the table (Update loads the lobby).
    /// </summary>
    public void Close()
    {
        
            AudioManager.instance.PlaySound(buttonClickClip);
            sfsServer.RemoveEventListener(Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE, GameMoveResponse);
            sfsServer.Send(new Sfs2X.Requests.ExtensionRequest("getchips", new SFSObject()));
            isleavetableClick = true;
            // totalBet is zeroed without being returned to the balance; onClearPressed lets
            // listeners clear the chips shown.
            app.playerModel.totalBet = 0;
            onClearPressed?.Invoke();

    }

    /// <summary>
    /// The event fires before the toggle, so listeners still read the old isMenuClosed value.
    /// </summary>
    public void OpenMenu()
    {
        AudioManager.instance.PlaySound(buttonClickClip);
        onMenuBtnPressed?.Invoke();
      if(app.playerModel.isMenuClosed)
        {
            app.playerModel.isMenuClosed = false;
        }
      else
        {
            app.playerModel.isMenuClosed = true;
        }
    }


    void loadLobby()
    {
        // Loads the scene by name, so "MainMenu" must be in the build's scene list.
        SceneManager.LoadScene("MainMenu");

    }
}
