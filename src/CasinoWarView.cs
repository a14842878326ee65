/*
 * Drives the Casino War table's visuals: it listens to player-model and controller events, then
 * places chip stacks, deals card sprites, shows alerts and toggles action buttons and menu tabs. A
 * round moves through chip placement (UpdateSelectedChips, UpdateSelectedTieChips), the deal
 * (ProcessAfteDealSequence, then DistributeCardsRoutine), then either a war-or-fold choice
 * (UpdateViewForWar, ProcessWarSequence) or game over (UpdateViewForGameOver), and finally
 * RedisplayChips on rebet or ClearAll. Start must run before any chip or card is sized, because it
 * computes the scaling factors. Chip stacks share the static verticalDist, and alerts show one at
 * a time through DialogueBoxCount and activAlertBoxCount.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using static SetHistoryContent;

public class CasinoWarView : CasinoWarElement//will be calling model to accomplish tasks , View
{
    [SerializeField] TextMeshProUGUI balanceLabel;
    [SerializeField] TextMeshProUGUI playLabel;
    [SerializeField] TextMeshProUGUI winLabel;

    [SerializeField] TextMeshProUGUI chipsLabel;
    [SerializeField] TextMeshProUGUI tieChipsLabel;

    [SerializeField] private Transform chipsParent;

    [SerializeField] Button TieRegionBtn;
    [SerializeField] Button BetRegionBtn;

    public GameObject BetRaycaster;
    public GameObject TieRaycaster;

    #region buttons
    [SerializeField] GameObject dealButton;
    [SerializeField] GameObject rebetButton;
    [SerializeField] GameObject warButton;
    [SerializeField] GameObject clearButton;
    [SerializeField] GameObject foldButton;
    [SerializeField] GameObject doubleButton;
    [SerializeField] GameObject MenuButton;
    [SerializeField] GameObject historyButton;
    [SerializeField] GameObject rulesButton;
    [SerializeField] GameObject closeButton;

    [SerializeField] GameObject historyBtn;
    [SerializeField] GameObject rulesBtn;
    [SerializeField] GameObject closeBtn;

    #endregion


    #region AlertSettings
    [SerializeField] GameObject alertBox;
    [SerializeField] TextMeshProUGUI TitleText;
    [SerializeField] TextMeshProUGUI MsgText;
    #endregion

    [SerializeField] GameObject WarAnim;

    [SerializeField] GameObject androidIcon;
    [SerializeField] private GameObject historyPanel;
    [SerializeField] private GameObject rulesPanel;
    [SerializeField] private GameObject historyPanelForAndroid;
    [SerializeField] private GameObject rulesPanelForAndroid;

    [SerializeField] protected GameObject raycastMenu;

    Tween historyBtnTween;
    Tween rulesBtnTween;
    Tween closeBtnTween;

    List<GameObject> Cards = new List<GameObject>();
    /// <summary>
    /// Used only as a flag. It is non-empty while an alert is on screen; OpenAlertBox waits for it
    /// to empty, and CloseAlertBox clears it two frames after hiding the box.
    /// </summary>
    List<int> activAlertBoxCount = new List<int>();

    public CasinoWarButtons buttons;
    /// <summary>
    /// Becomes non-zero when an alert coroutine starts and returns to 0 when the box closes;
    /// ShowAlertBox drops every new alert while it is non-zero.
    /// </summary>
    int DialogueBoxCount = 0;

    private readonly object _balanceLock = new object();

    float deviceWidth;
    float deviceHeight;

    /// <summary>
    /// Screen size divided by the 2048x1152 reference and multiplied by 1.6. Start sets these, and
    /// they scale every card and chip created later.
    /// </summary>
    float scalingModuluX;
    float scalingModuluY;

    float defaultWidth = 2048f;
    float defaultHeight = 1152f;
    float defaultSizex = 40.57f;
    float defaultSizexForChips = 52f;
    float defaultSizeYForChips = 52f;
    float defaultSizeY = 64f;

    /// <summary>
    /// Height offset for the next chip placed. It grows by 10 per chip, and because it is static it
    /// is shared across all instances of this view.
    /// </summary>
    static float verticalDist = 0;

    int srNoCount;
    int flag;

    [SerializeField] AudioClip cardDistributionClip;
    [SerializeField] AudioClip warClip;
    [SerializeField] AudioClip buttonClick;

    /// <summary>
    /// The model events place chips whenever a bet amount changes. The controller events drive the
    /// deal, rebet, clear, war-or-fold and menu flows.
    /// </summary>
    private void OnEnable()
    {
        app.playerModel.onselectedChipSub += UpdateSelectedChips;
        app.playerModel.onTieselectedChipSub += UpdateSelectedTieChips;
        app.controller.distributionForCards += DistributeCard;
        app.controller.onDealPressed += ProcessAfteDealSequence;
        app.controller.onRebet += RedisplayChips;
        app.controller.onClearPressed += ClearAll;
        app.controller.onWarOrFoldPressed += ProcessWarSequence;
        app.controller.onMenuBtnPressed += OpenButtonTabsInMenu;
    }

    public void Clickedcoroutine()
    {
        StartCoroutine("ButtonClickable");
    }

    /// <summary>
    /// Keeps raycastMenu active for 0.55 s, which matches the quickest open tween of the menu tabs.
    /// </summary>
    private IEnumerator ButtonClickable()
    {
        float timeduration = 0.55f;
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(timeduration);
        raycastMenu.SetActive(false);
    }

    /// <summary>
    /// When isMenuClosed is true, the three tabs drop to staggered depths (-90, -137, -183) with
    /// bounce over 0.55–1 s. Otherwise all three retract to -30. Only the opening tweens are
    /// stored, so ClearAllTween can kill them.
    /// </summary>
    void OpenButtonTabsInMenu()
    {
        if (app.playerModel.isMenuClosed)
        {
            historyBtnTween = historyButton.transform.DOLocalMoveY(-90, 0.55f).SetEase(Ease.OutBounce);
            rulesBtnTween = rulesButton.transform.DOLocalMoveY(-137, 0.75f).SetEase(Ease.OutBounce);
            closeBtnTween = closeButton.transform.DOLocalMoveY(-183, 1f).SetEase(Ease.OutBounce);
            Clickedcoroutine();
        }
        else
        {
            historyButton.transform.DOLocalMoveY(-30, 0.30f).SetEase(Ease.InOutQuad);
            rulesButton.transform.DOLocalMoveY(-30, 0.45f).SetEase(Ease.InOutQuad);
            closeButton.transform.DOLocalMoveY(-30, 0.55f).SetEase(Ease.InOutQuad);
            Clickedcoroutine();
        }
    }

    void ProcessAfteDealSequence()
    {
        EnableDisableButtons(false, CasinoWarButtons.Deal);
        EnableDisableButtons(false, CasinoWarButtons.Double);
        EnableDisableButtons(false, CasinoWarButtons.Clear);
        historyButton.GetComponent<Button>().interactable = false;
        rulesButton.GetComponent<Button>().interactable = false;

        historyBtn.GetComponent<Button>().interactable = false;
        rulesBtn.GetComponent<Button>().interactable = false;
        menuButtonAction(false);
        MenuButton.GetComponent<Button>().interactable = false;
        // Forcing the flag to false sends OpenButtonTabsInMenu down its retract branch, so the
        // tabs fold away once the deal starts.
        app.playerModel.isMenuClosed = false;
        OpenButtonTabsInMenu();

    }

    void ProcessWarSequence()
    {
        EnableDisableButtons(false, CasinoWarButtons.War);
        EnableDisableButtons(false, CasinoWarButtons.Fold);
        // War chips are stacked at WarRegion only when the model allows war; a fold just hides the
        // two buttons.
        if (app.playerModel.isAllowedToGoWar)
        {
            AudioManager.instance.PlaySound(warClip);
            WarAnim.SetActive(true);
            UpdateSelectedChipsForWar(app.playerModel.selectedChipAmt, app.playerModel.WarRegion);
        }
        // Setting the flag to false first makes OpenButtonTabsInMenu retract the tabs; the final
        // true records them as closed for the next menu press.
        app.playerModel.isMenuClosed = false;
        OpenButtonTabsInMenu();
        app.playerModel.isMenuClosed = true;
    }

    public void menuButtonAction(bool interact)
    {
        if (interact==true)
        {
            // Depends on the menu button's fourth child carrying the icon Image; a change in child
            // order breaks the tint.
            MenuButton.transform.GetChild(3).GetComponent<Image>().color = Color.white;
        }
        else
        {
            MenuButton.transform.GetChild(3).GetComponent<Image>().color = Color.grey;
        }
    }

    void ClearAll()
    {
        // Unity's overloaded null comparison makes entries that were already destroyed compare as
        // null, so they are skipped.
        foreach (var item in app.playerModel.betPlacedList)
        {
            if (item != null)
                Destroy(item.gameObject);
        }
        foreach (var item in app.playerModel.TieBetPlacedList)
        {
            if (item != null)
                Destroy(item.gameObject);
        }
        foreach (var item in app.playerModel.warBetPlacedList)
        {
            if (item != null)
                Destroy(item.gameObject);
        }


        EnableDisableButtons(false, CasinoWarButtons.Clear);
        EnableDisableButtons(false, CasinoWarButtons.Deal);
        EnableDisableButtons(false, CasinoWarButtons.Double);

        balanceLabel.text = app.playerModel.GetBalance().ToString("0.00");
        if (app.playerModel.totalBet == 0)
        {
            playLabel.text = "";
        }
        else
        {
            playLabel.text = app.playerModel.totalBet.ToString();
        }
        // Resets the shared stack height so the next bet starts at the base.
        verticalDist = 0;
        TieRegionBtn.interactable = true;
        BetRegionBtn.interactable = true;
    }

    /// <summary>
    /// Stops any running open tweens before forcing the tabs to retract, so a bounce still in
    /// flight cannot fight the closing move.
    /// </summary>
    void ClearAllTween()
    {
        if (historyBtnTween != null)
        {
            historyBtnTween.Kill();
        }
        if (rulesBtnTween != null)
        {
            rulesBtnTween.Kill();
        }
        if (closeBtnTween != null)
        {
            closeBtnTween.Kill();
        }
        app.playerModel.isMenuClosed = false;
        OpenButtonTabsInMenu();
        app.playerModel.isMenuClosed = true;
    }

    void DistributeCard(string PlayerCardName, string DealerCardName)
    {
        StartCoroutine(DistributeCardsRoutine(PlayerCardName, DealerCardName));
    }

    /// <summary>
    /// Locks both bet regions while cards are dealt. It then announces the outcome by alert and
    /// hands off to the war view or the game-over view.
    /// </summary>
    IEnumerator DistributeCardsRoutine(string playercards, string dealerCards)
    {
        BetRegionBtn.interactable = false;
        TieRegionBtn.interactable = false;
        float waitTime;
        if (!app.playerModel.folded)
        {
            // Before war cards are dealt, the war animation stays visible for 0.75 s and is hidden
            // 0.25 s before the first card.
            if (app.playerModel.isAllowedToGoWar == true)
            {
                yield return new WaitForSeconds(.75f);
                WarAnim.SetActive(false);
                yield return new WaitForSeconds(.25f);
            }
            var cardRecodeName = playercards;
            Vector3 cardDestination = app.playerModel.playerDeck.position;
            // The loop runs twice. Pass 0 sends the player's card to playerDeck, and pass 1 the
            // dealer's card to dealerDeck, each 0.5 s apart in real time.
            for (int i = 0; i < 2; i++)
            {
                GameObject go = HelperClass.GetCloneObj(app.playerModel.cardsPrefab, app.playerModel.cardOrigin.position, app.playerModel.cardsParent);
                go.transform.parent = app.playerModel.cardsParent;
                go.GetComponent<RectTransform>().sizeDelta = new Vector2(defaultSizex * scalingModuluX, defaultSizeY * scalingModuluY);
                go.GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName(cardRecodeName);
                iTween.MoveTo(go, cardDestination, .5f);
                AudioManager.instance.PlaySound(cardDistributionClip);
                yield return new WaitForSecondsRealtime(.5f);
                // After the first card, the sprite name and destination switch so the second card
                // is the dealer's.
                cardRecodeName = dealerCards;
                cardDestination = app.playerModel.dealerDeck.position;
                Cards.Add(go);
            }
        }
        yield return new WaitForSeconds(.75f);
        // Outcome precedence: a tie-bet win, then a main win, then a loss (game no longer on), and
        // otherwise a tie that needs a war-or-fold choice.
        if (app.playerModel.tieWinAmountInOneHand > 0)
        {
            balanceLabel.text = app.playerModel.GetBalance().ToString("0.00");
            ShowAlertBox("You Won!", "You won on tie bet " + app.playerModel.tieWinAmountInOneHand.ToString(), 1.5f, true);

        }
        else if (app.playerModel.winAmountInOneHand > 0)
        {
            ShowAlertBox("You Won", "You won amount of " + app.playerModel.winAmountInOneHand.ToString(), 1.5f, true);
        }
        else if (!app.playerModel.isGameOn)
        {
            ShowAlertBox("You Lose", "Play Again", 1.5f, true);
        }
        else
        {
            // With autoClose false, this box stays open until HideALertBox runs, and any alert
            // requested meanwhile is dropped.
            ShowAlertBox("Its a Tie", "Choose War or Fold", 1f, false);
        }

        // A tie (game still on) moves on after 0.75 s; a finished hand waits 1.5 s so the result
        // alert can close first.
        waitTime = app.playerModel.isGameOn ? 0.75f : 1.5f;

        yield return new WaitForSeconds(waitTime);

        if (app.playerModel.isGameOn)
        {
            UpdateViewForWar();
        }
        else
        {
            UpdateViewForGameOver();
        }

    }
    public void BetRayCastClicked()
    {
        ShowAlertBox("Alert", "Please Click on Rebet Button!", 1.2f);
    }

    void UpdateViewForGameOver()
    {
        balanceLabel.text = app.playerModel.GetBalance().ToString("0.00");
        ClearChipsAndCardsFromTable();
        winLabel.text = app.playerModel.winAmountInOneHand.ToString();
        ShowAlertBox("Rebet!", "Please Click on Rebet Button", 1.5f, true);

        EnableDisableButtons(true, CasinoWarButtons.Rebet);
        playLabel.text = "";

        historyButton.GetComponent<Button>().interactable = true;
        rulesButton.GetComponent<Button>().interactable = true;
        historyBtn.GetComponent<Button>().interactable = true;
        rulesBtn.GetComponent<Button>().interactable = true;
        MenuButton.GetComponent<Button>().interactable = true;
        menuButtonAction(true);

        // activeInHierarchy also requires every parent to be active. The raycasters are only
        // enabled while rebet is actually visible.
        if (rebetButton.activeInHierarchy == true)
        {
            BetRaycaster.SetActive(true);
            TieRaycaster.SetActive(true);
        }
        app.playerModel.isMenuClosed = true;
    }

    /// <summary>
    /// Alerts are not queued: a call made while DialogueBoxCount is non-zero is ignored. For
    /// example, a second alert requested during a 1.5 s auto-close never appears.
    /// </summary>
    public void ShowAlertBox(string Title, string Message, float durationOfAlertBox, bool autoClose = true)
    {
        lock (_balanceLock)
        {
            if (DialogueBoxCount == 0)
            {
                StartCoroutine(OpenAlertBox(Title, Message, durationOfAlertBox, autoClose));
            }
        }
    }

    IEnumerator OpenAlertBox(string Title, string Message, float durationOfAlertBox, bool autoClose = true)
    {
        Debug.Log("dialogue count is" + activAlertBoxCount.Count.ToString());
        DialogueBoxCount++;
        // Waits until the previous box's flag list is cleared, which happens two frames after that
        // box hid.
        yield return new WaitUntil(() => activAlertBoxCount.Count == 0);
        alertBox.SetActive(true);
        TitleText.text = Title;
        MsgText.text = Message;
        Debug.Log("It started here" + Message);
        activAlertBoxCount.Add(1);
        if (autoClose == true)
        {
            StartCoroutine(CloseAlertBox(durationOfAlertBox));
        }
        yield return null;
    }
    public void HideALertBox()
    {
        StartCoroutine(CloseAlertBox());
    }

    /// <summary>
    /// A duration of 0 hides the box on the next frame. That is the HideALertBox path for the tie
    /// alert, which has no auto-close.
    /// </summary>
    IEnumerator CloseAlertBox(float durationOfAlertBox = 0f)
    {
        yield return new WaitForSeconds(durationOfAlertBox);
        alertBox.SetActive(false);
        DialogueBoxCount = 0;
        Debug.Log("It ended here" + durationOfAlertBox.ToString());
        yield return null;
        // The flag list is cleared two frames after the count reset, so a waiting OpenAlertBox
        // cannot show in the same frame the box was hidden.
        yield return null;
        activAlertBoxCount.Clear();
    }


    /// <summary>
    /// Main and tie chips are only deactivated so RedisplayChips can show them again on rebet. War
    /// chips and dealt cards are destroyed.
    /// </summary>
    void ClearChipsAndCardsFromTable()
    {
        foreach (var item in app.playerModel.betPlacedList)
        {
            if (item != null)
                item.gameObject.SetActive(false);

        }
        foreach (var item in app.playerModel.TieBetPlacedList)
        {
            if (item != null)
                item.gameObject.SetActive(false);

        }
        foreach (var item in app.playerModel.warBetPlacedList)
        {
            if (item != null)
                Destroy(item.gameObject);
        }
        foreach (var item in Cards)
        {
            Destroy(item.gameObject);
        }

    }



    /// <summary>
    /// A rebet reuses the hidden chip objects instead of recreating them. When rebet is not
    /// allowed, the table reopens for fresh bets with an empty stack height.
    /// </summary>
    void RedisplayChips(bool warInsufficiency)
    {
        if (app.playerModel.isAllowedToRebet == true)
        {
            foreach (var item in app.playerModel.betPlacedList)
            {
                if (item != null)
                    item.gameObject.SetActive(true);

            }
            foreach (var item in app.playerModel.TieBetPlacedList)
            {
                if (item != null)
                    item.gameObject.SetActive(true);

            }
            balanceLabel.text = app.playerModel.GetBalance().ToString("0.00");
            EnableDisableButtons(true, CasinoWarButtons.Deal);
            EnableDisableButtons(false, CasinoWarButtons.Rebet);
            EnableDisableButtons(true, CasinoWarButtons.Clear);
            EnableDisableButtons(true, CasinoWarButtons.Double);
            winLabel.text = "";
            playLabel.text = app.playerModel.totalBet.ToString();

            TieRegionBtn.interactable = true;
            BetRegionBtn.interactable = true;
        }
        else
        {
            winLabel.text = "";
            // The insufficient-balance alert is skipped when warInsufficiency is true.
            if (warInsufficiency == false)
            {
                ShowAlertBox("Insufficient Balance!", "You dont have balance to rebet previous total chips, Please Update chips!", 2.5f, true);
            }
            EnableDisableButtons(false, CasinoWarButtons.Rebet);
            TieRegionBtn.interactable = true;
            BetRegionBtn.interactable = true;
            verticalDist = 0;
        }
    }

    /// <summary>
    /// Shows the tie winnings and leaves only War and Fold available.
    /// </summary>
    void UpdateViewForWar()
    {
        winLabel.text = app.playerModel.tieWinAmountInOneHand.ToString();
        EnableDisableButtons(true, CasinoWarButtons.War);
        EnableDisableButtons(true, CasinoWarButtons.Fold);
        EnableDisableButtons(false, CasinoWarButtons.Deal);
        EnableDisableButtons(false, CasinoWarButtons.Double);
        EnableDisableButtons(false, CasinoWarButtons.Clear);
    }

    private void Start()
    {
        balanceLabel.text = app.playerModel.GetBalance().ToString("0.00");
        EnableDisableButtons(false, CasinoWarButtons.all);
        alertBox.SetActive(false);
        BetRaycaster.SetActive(false);
        TieRaycaster.SetActive(false);
        MenuButton.SetActive(false);
        historyPanelForAndroid.SetActive(false);
        historyPanel.SetActive(false);
        rulesPanel.SetActive(false);

        deviceWidth = Screen.width;
        deviceHeight = Screen.height;
        
        float scaleHistoryPanel = 0;


        #region for android devices for recalculating the scalingModulus
        scaleHistoryPanel = 1.6f;
        #endregion

        // Example: a 1024x576 screen gives 0.5 × 1.6 = 0.8 on both axes, so a card is 32.456x51.2
        // and a chip is 41.6x41.6.
        scalingModuluX = deviceWidth / defaultWidth* scaleHistoryPanel;
        scalingModuluY = deviceHeight / defaultHeight* scaleHistoryPanel;
    }
   
    void UpdateSelectedTieChips(int selectedChips, Transform chipPlacement)
    {
        bool forTieChips = true;
        // The previous tie stack is destroyed and verticalDist reset before the new stack is built
        // from the total amount.
        List<int> listOfChipsValueToPlace = FindDesiredChips(selectedChips);
        UpdatePreviouoslyPlacedChips(forTieChips);
        foreach (var item in listOfChipsValueToPlace)
        {
            app.playerModel.TieBetPlacedList.Add(Instantiation(item, chipPlacement.transform.position));
        }
        balanceLabel.text = app.playerModel.GetBalance().ToString("0.00");
        playLabel.text = app.playerModel.totalBet.ToString();
    }

    void UpdateSelectedChips(int selectedChips, Transform chipPlacement)
    {
        List<int> listOfChipsValueToPlace = FindDesiredChips(selectedChips);
        // Replaces the main stack; the new chips represent the full selected amount, not an
        // increment.
        UpdatePreviouoslyPlacedChips();
        foreach (var item in listOfChipsValueToPlace)
        {
            app.playerModel.betPlacedList.Add(Instantiation(item, chipPlacement.transform.position));
        }
        EnableDisableButtons(true, CasinoWarButtons.Deal);
        EnableDisableButtons(true, CasinoWarButtons.Double);
        EnableDisableButtons(true, CasinoWarButtons.Clear);
        balanceLabel.text = app.playerModel.GetBalance().ToString("0.00");
        playLabel.text = app.playerModel.totalBet.ToString();
    }

    void UpdateSelectedChipsForWar(int selectedChips, Transform chipPlacement)
    {
        // The war stack starts at the base, and the existing main and tie stacks are left in
        // place.
        verticalDist = 0;
        List<int> listOfChipsValueToPlace = FindDesiredChips(selectedChips);
        foreach (var item in listOfChipsValueToPlace)
        {
            app.playerModel.warBetPlacedList.Add(Instantiation(item, chipPlacement.transform.position));
        }
        balanceLabel.text = app.playerModel.GetBalance().ToString("0.00");
        playLabel.text = app.playerModel.totalBet.ToString();
    }

    /// <summary>
    /// The guard checks the chosen list, so its chips are replaced whenever it holds any. The next
    /// stack starts at the base.
    /// </summary>
    void UpdatePreviouoslyPlacedChips(bool isForTieBet = false)
    {
        // The flag chooses which stack is replaced: the tie list or the main bet list.
        var list = isForTieBet == true ? app.playerModel.TieBetPlacedList : app.playerModel.betPlacedList;

        if (list.Count > 0)
        {
            foreach (var item in list)
            {
                Destroy(item.gameObject);
            }
            // Empties the list so only the chips about to be created are tracked.
            list.RemoveRange(0, list.Count);
        }
        verticalDist = 0;
    }

    Transform Instantiation(int selectedChipsAmt, Vector3 position)
    {
        // Each chip is raised by the current verticalDist. Three chips land at +0, +10 and +20
        // above the region.
        Vector3 initialPosition = new Vector3(0, verticalDist, 0) + position;
        Transform go = Instantiate(app.playerModel.chipsPrefab);
        go.SetParent(chipsParent);
        // The chip face sprite is looked up by the denomination's text, for example "500".
        go.GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName(selectedChipsAmt.ToString());
        // Turning off raycastTarget keeps placed chips from intercepting clicks on the bet regions
        // underneath.
        go.GetComponent<Image>().raycastTarget = false;
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(defaultSizexForChips*scalingModuluX, defaultSizeYForChips*scalingModuluY);
        go.transform.position = initialPosition;
        verticalDist += 10;
        return go;
    }

    /// <summary>
    /// Greedy breakdown into 3000, 1000, 500, 100, 50, 20 and 10 chips. For example, 3150 gives
    /// [3000, 100, 50]. Any remainder under 10 is not placed, and 0 or a value below 10 gives an
    /// empty list.
    /// </summary>
    List<int> FindDesiredChips(int selectedChipsAmt)
    {
        int givenChips = selectedChipsAmt;
        List<int> AvailableChipsList = new List<int>();
        AvailableChipsList.Add(10);
        AvailableChipsList.Add(20);
        AvailableChipsList.Add(50);
        AvailableChipsList.Add(100);
        AvailableChipsList.Add(500);
        AvailableChipsList.Add(1000);
        AvailableChipsList.Add(3000);
        List<int> ListOfChipsValueToPlace = new List<int>();
        for (int i = AvailableChipsList.Count - 1; i >= 0; i--)
        {
            if (givenChips >= AvailableChipsList[i])
            {
                ListOfChipsValueToPlace.Add(AvailableChipsList[i]);
                givenChips = givenChips - AvailableChipsList[i];
                if (givenChips == 0)
                {
                    break;
                }
                else
                {
                    // Undoes the loop's decrement, so the same denomination is tried again. That
                    // is how 6000 yields two 3000 chips.
                    i++;
                }
            }
        }
        if (ListOfChipsValueToPlace.Count > 0)
        {
            // Sort and then Reverse leave the chips in descending order, largest first, which puts
            // the biggest chip at the bottom of the stack.
            ListOfChipsValueToPlace.Sort();
            ListOfChipsValueToPlace.Reverse();
        }
        return ListOfChipsValueToPlace;
    }

    /// <summary>
    /// None, and any unlisted value, change nothing. `all` sets all six action buttons at once.
    /// </summary>
    void EnableDisableButtons(bool flag, CasinoWarButtons Buttons)
    {
        switch (Buttons)
        {
            case CasinoWarButtons.Deal:
                dealButton.SetActive(flag);
                break;
            case CasinoWarButtons.Rebet:
                rebetButton.SetActive(flag);
                break;
            case CasinoWarButtons.Clear:
                clearButton.SetActive(flag);
                break;
            case CasinoWarButtons.War:
                warButton.SetActive(flag);
                break;
            case CasinoWarButtons.Fold:
                foldButton.SetActive(flag);
                break;
            case CasinoWarButtons.Double:
                doubleButton.SetActive(flag);
                break;
            case CasinoWarButtons.all:
                dealButton.SetActive(flag);
                rebetButton.SetActive(flag);
                warButton.SetActive(flag);
                clearButton.SetActive(flag);
                foldButton.SetActive(flag);
                doubleButton.SetActive(flag);
                break;
            default:
                break;
        }
    }


    public enum CasinoWarButtons
    {
        None,
        Deal,
        War,
        Fold,
        Rebet,
        Clear,
        Double,
        all
    }
    /// <summary>
    /// Sends one history row: the hand ID, the player and dealer cards in that order, total bet and
    /// total win. SetHistoryContent.Instance is reached through the using static import.
    /// </summary>
    public void HistoryContent()
    {
        List<string> cards = new List<string>();
        cards.Add(app.playerModel.playerCard);
        cards.Add(app.playerModel.dealerCard);
        Instance.IntializeContent(app.playerModel.handID, cards, app.playerModel.totalBet, app.playerModel.GetTotalWinAmt(), false);
    }



    #region history and rules
    public void DisplayHistoryPanel()
    {
        // Each panel open and close plays the button click sound before the panel toggles.
        AudioManager.instance.PlaySound(buttonClick);
        historyPanel.SetActive(true);
        historyPanel.SetActive(true);
    }
    public void DisplayRulesPanel()
    {
        AudioManager.instance.PlaySound(buttonClick);
        rulesPanel.SetActive(true);
    }
    public void CloseHistoryPanel()
    {
        AudioManager.instance.PlaySound(buttonClick);
        historyPanel.SetActive(false);
        historyPanel.SetActive(false);
    }
    public void CloseRulesPanel()
    {
        AudioManager.instance.PlaySound(buttonClick);
        rulesPanel.SetActive(false);
    }
    #endregion
}
