/*
 * Drives one table region that shows a hand's cards, bet chips, insurance chips and status panels,
 * keeping per-hand state in SDeckInfo. Bets flow from OnBetAdded and OnBetRemoved into
 * UpdateChips, where FindChips splits the amount and InstantiateChip stacks sprites along the
 * shared chipPos cursor. AddCard records card data, InstantiateCard shows it, and the card
 * animation calls back into OnCardAnimationComplete. OnGameComplete runs the Reset coroutine, and
 * SplitDeck hands a card to another region.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class BJDeckRegion : MonoBehaviour
{

    /// <summary>
    /// Per-hand state: the Transform lists hold spawned card and chip objects, cards holds card
    /// names, and actions holds the moves offered after the latest card.
    /// </summary>
    public class SDeckInfo
    {
        public int deckPos = 0;
        public List<string> cards;
        public List<GameEnums.BJAction> actions;
        public string cardsTotal;
        public GameEnums.DeckStatus currentStatus = GameEnums.DeckStatus.IN_LOOP;
        public GameEnums.BJAction currentAction = GameEnums.BJAction.NONE;
        public GameEnums.BJResult result = GameEnums.BJResult.UNKNOWN;
        public double totalBetPlaced = 0;
        public Stack<double> betsStack;
        public List<Transform> chipsPlaced;
        public List<Transform> cardsPlaced;

        public Stack<double> betsStackDump;
        public List<Transform> chipsPlacedDump;
        public double insuranceAmount = 0;
        public double winAmount = 0;

        public SDeckInfo(int _deckpos){
            deckPos = _deckpos;
            currentStatus = GameEnums.DeckStatus.IN_LOOP;
            currentAction = GameEnums.BJAction.NONE;
            totalBetPlaced = 0;
            cardsTotal = "";
            result = GameEnums.BJResult.UNKNOWN;
            winAmount = 0;
            insuranceAmount = 0;
            cards = new List<string>();
            actions = new List<GameEnums.BJAction>();
            betsStack = new Stack<double>();
            betsStackDump = new Stack<double>();
            chipsPlaced = new List<Transform>();
            cardsPlaced = new List<Transform>();
        }

        /// <summary>
        /// deckPos, insuranceAmount and betsStackDump keep their values, so insurance is cleared
        /// separately, as Reset does through OnEmptyInsured.
        /// </summary>
        public void ResetDeck(){
            currentStatus = GameEnums.DeckStatus.IN_LOOP;
            currentAction = GameEnums.BJAction.NONE;
            totalBetPlaced = 0;
            cardsTotal = "";
            result = GameEnums.BJResult.UNKNOWN;
            winAmount = 0;
            cards.Clear();
            actions.Clear();
            betsStack.Clear();
            chipsPlaced.Clear();
            cardsPlaced.Clear();
        }

        /// <summary>
        /// Like ResetDeck but keeps totalBetPlaced, while betsStack is still emptied.
        /// </summary>
        public void ResetDeckWitoutTotalBet(){
            currentStatus = GameEnums.DeckStatus.IN_LOOP;
            currentAction = GameEnums.BJAction.NONE;
            cardsTotal = "";
            result = GameEnums.BJResult.UNKNOWN;
            winAmount = 0;
            cards.Clear();
            actions.Clear();
            betsStack.Clear();
            chipsPlaced.Clear();
            cardsPlaced.Clear();
        }
    }


    public Image resultImage;
    public Transform cardsPlacement;
    public GameObject panelCardsTotal;
    public Transform chipsPlacement;
    public GameObject panelChipsTotal;
    public Transform insurancePlacement;
    public GameObject panelInsurance;
    public Transform cardsInitPos;
    public Transform cardsSplitPos;
    public Transform chipsInitPos;
    public Transform chipsSplitPos;

   /// <summary>
   /// Cursor for the next chip; InstantiateChip raises it 0.1 in y after each chip, so callers
   /// reset it to a placement position before each batch.
   /// </summary>
   Vector3 chipPos = Vector3.zero;
    private BJGameLogic gameLogic;
    private SDeckInfo deckInfo;

    public SDeckInfo DeckInfo{
        get { return deckInfo; }
    }


    /// <summary>
    /// The GameObject name must be an integer string such as "3", since it becomes deckPos;
    /// int.Parse throws FormatException otherwise.
    /// </summary>
    void Awake()
    {   
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<BJGameLogic>();
        deckInfo = new SDeckInfo(int.Parse(name));
    }
    void Start () {
        // Falls back to the initial positions so PlaySplitAnimation has a target when no split
        // position is assigned.
        if (cardsSplitPos == null){
            cardsSplitPos = cardsInitPos;
        }
        if (chipsSplitPos == null){
            chipsSplitPos = chipsInitPos;
        }
        ShowResultImage(false);
        ShowCardsTotal(false);
        ShowTotalChips(false);
        ShowInsurance(false);

        gameLogic.OnDeckRegionCreated(this);
    }

    public void OnBetAdded(double betAmt){
        deckInfo.totalBetPlaced += betAmt;
        deckInfo.betsStack.Push(betAmt);
        UpdateChips(deckInfo.totalBetPlaced);
    }

    /// <summary>
    /// Subtracts the given amount and drops the top stack entry without comparing them, so callers
    /// pass the latest bet; Pop on an empty Stack throws InvalidOperationException.
    /// </summary>
    public void OnBetRemoved(double betamt){
        deckInfo.totalBetPlaced -= betamt;
        deckInfo.betsStack.Pop();
        UpdateChips(deckInfo.totalBetPlaced);
    }

    /// <summary>
    /// A total of zero or less clears all chips. In single-chip mode one chip is placed only if
    /// none exists; otherwise every chip is destroyed and rebuilt from FindChips for the whole
    /// total.
    /// </summary>
    void UpdateChips(double betamt){
        if(betamt <= 0) {
            RemoveChips();
            return;
        }

        if (gameLogic.pfChipPlaced == null)
            return;

        chipPos = chipsPlacement.position;

        if(!gameLogic.MultipleChipsOnBetRegion){
            if(deckInfo.chipsPlaced.Count == 0){
                InstantiateChip(0,gameLogic.pfChipPlaced);
            }
        }else{
            if (gameLogic.LastAction == GameEnums.BJAction.DOUBLEDOWN) {

                // Insurance chips share chipsPlaced with bet chips, so RemoveChips destroys them
                // too and they are redrawn after a double down.
                if (deckInfo.insuranceAmount > 0) {
                    RemoveChips();
                    OnReinitiateInsuranceChips(deckInfo.insuranceAmount);
                } else {
                    RemoveChips();
                }
            } else {
                RemoveChips();
            }

            // OnReinitiateInsuranceChips leaves chipPos above the insurance stack, so bet chips
            // must restart at the bet placement.
            chipPos = chipsPlacement.position;
            var chips = FindChips(betamt);
                foreach (var c in chips){
                    InstantiateChip(c,gameLogic.pfChipPlaced);
                }
         }
        ShowTotalChips(true);
    }

    /// <summary>
    /// The sprite is found by matching its name to the value's ToString, e.g. 25 gives "25"; First
    /// throws when none matches, and the single-chip path needs a sprite named "0".
    /// </summary>
    Transform InstantiateChip(double betamt,Transform pfChip){
        Transform t = Instantiate(pfChip);
        t.GetComponent<Image>().sprite = gameLogic.SpriteChips.First(x => x.name.Equals(betamt.ToString()));
        t.parent = chipsPlacement;
        t.localScale = gameLogic.ChipScale;
        t.position = chipPos;
        chipPos.Set(chipPos.x, chipPos.y+0.1f, chipPos.z);
        t.localEulerAngles = new Vector3(0,0,0);
        deckInfo.chipsPlaced.Add(t);
        return t;
    }

    public void RemoveChips(){
        foreach (var a in deckInfo.chipsPlaced){
            Destroy(a.gameObject);
        }
        deckInfo.chipsPlaced.Clear();
        ShowTotalChips(false);
    }

    /// <summary>
    /// Greedy split from the largest denomination down: after taking a chip, i++ cancels the loop's
    /// i-- so the same value can repeat. A remainder below the smallest value adds one smallest
    /// chip, rounding up. With values 10, 50, 100, an amount of 165 gives 100, 50, 10, 10.
    /// </summary>
    List<double> FindChips(double betamt){
        var chipvalues = gameLogic.GetChipsValue();
        var small_siv = 5.0;

        // An amount of exactly 5 overwrites the smallest entry of the returned array with 5, so
        // that denomination matches it.
        if (betamt == small_siv) {
            chipvalues[0] = 5;
        }

        var chips = new List<double>();
        for (int i = chipvalues.Length-1; i >=0 ; i--){
            if(betamt >= chipvalues[i]){
                chips.Add(chipvalues[i]);
                betamt -= chipvalues[i];
                if(betamt == 0) break;
                i++;
            }else if (i == 0){
                chips.Add(chipvalues[i]);
                break;
            }
        }
        return chips;
    }

//Cards and Status related method
    public void AddCard(string card , string total , int[] validactions , GameEnums.BJResult result){
        // Appends the card, replaces total and result, and rebuilds actions from validactions,
        // skipping zero entries and keeping none when the total string is "21".
        deckInfo.cards.Add(card);
        deckInfo.cardsTotal = total;
        deckInfo.result = result ;
        deckInfo.actions.Clear();

        foreach (int valid in validactions){
            if(deckInfo.cardsTotal != "21"){
                if(valid != 0)  
                    deckInfo.actions.Add((GameEnums.BJAction)valid);
            }
        }
    }


    /// <summary>
    /// Parenting and the offset come first so the animation gets the card's final world position as
    /// its target, starting from gameLogic.dealPos; FlipCard and PlaySplitAnimation depend on the
    /// order of cardsPlaced.
    /// </summary>
    public GameObject InstantiateCard(GameObject pfCard, string cardName, Sprite card, Vector3 offset){
        GameObject cards = Instantiate(pfCard);
        cards.transform.parent = cardsPlacement;
        cards.name = cardName;

        cards.transform.localRotation = Quaternion.identity;
        cards.transform.localScale = new Vector3(0.43f,0.43f,0.43f);
        cards.transform.localPosition = offset;
        cards.GetComponent<BJCardScript>().PlayCardAnimation(this,gameLogic.dealPos.position,cards.transform.position,card,new Vector3(0.43f, 0.43f, 0.43f));
        deckInfo.cardsPlaced.Add(cards.transform);
        return cards;
    }

    public void OnCardAnimationComplete(){
        // Region 15, or any card dealt while LastAction is DEAL, shows no total or result here.
        if (deckInfo.deckPos == 15 || gameLogic.LastAction == GameEnums.BJAction.DEAL)
            return;

        ShowCardsTotal(true);

        // Only BURST or WIN show a result image; WIN also plays bjSound.
        if(deckInfo.result == GameEnums.BJResult.BURST || deckInfo.result == GameEnums.BJResult.WIN){
            ShowResultImage(true);

            if(deckInfo.result == GameEnums.BJResult.WIN){
                gameLogic.PlayAudio(gameLogic.bjSound,false);
            }
        }



    }

    public void ShowStatus(bool show){
        ShowCardsTotal(show);
        ShowResultImage(show);
        gameLogic.total = 0;
    }

    public void FlipCard(string cardName , Sprite card) {

        // Always the second placed card, so at least two must be placed; setting c.name renames
        // its GameObject.
        BJCardScript c = deckInfo.cardsPlaced[1].GetComponent<BJCardScript>();
        c.name = cardName;
        c.FlipCard(card);
    }

   

    /// <summary>
    /// Leaves cardsTotal, result and actions unchanged.
    /// </summary>
    public void RemoveCards(){
        Debug.Log("Remove Cards - deckPos: " + deckInfo.deckPos);
        foreach (var a in deckInfo.cardsPlaced){
            Destroy(a.gameObject);
        }
        deckInfo.cardsPlaced.Clear();
        deckInfo.cards.Clear();
    }

    void SetCardsTotalScore(string score){
        deckInfo.cardsTotal = score;
        ShowCardsTotal(true);
    }

    /// <summary>
    /// With show false and a positive value the panel stays visible showing value, e.g.
    /// ShowCardsTotal(false, 17) displays "17".
    /// </summary>
    public void ShowCardsTotal(bool show, int value = 0){
        if(panelCardsTotal != null){
            Debug.Log("dealerCardSum is was shown now");
            panelCardsTotal.gameObject.SetActive(show);
            if(show) {

                panelCardsTotal.GetComponentInChildren<Text>().text = deckInfo.cardsTotal;
            }
            else {
                if(value > 0) {
                    panelCardsTotal.gameObject.SetActive(!show);
                    panelCardsTotal.GetComponentInChildren<Text>().text = value.ToString();
                }

            }
        }
    } 

    void ShowTotalChips(bool show){
        if(panelChipsTotal != null){
            panelChipsTotal.gameObject.SetActive(show);
            if(show){
                panelChipsTotal.GetComponentInChildren<Text>().text = deckInfo.totalBetPlaced.ToString();
            }
        }
    }

     void ShowInsurance(bool show){
        if(panelInsurance != null){
            panelInsurance.gameObject.SetActive(show);
            if(show){
                panelInsurance.GetComponentInChildren<Text>().text = deckInfo.insuranceAmount.ToString();
            }
        }
    }

    public void ShowResultImage(bool show){
        // UNKNOWN is never shown; the sprite is indexed by the enum's integer, so resultSprites
        // must follow BJResult order.
        if(show && deckInfo.result == GameEnums.BJResult.UNKNOWN){
            return;
        }
        resultImage.gameObject.SetActive(show);
        if(show){
            Debug.Log("Deck Result - deckpos: " + deckInfo.deckPos + " : " + deckInfo.result);
            resultImage.sprite = gameLogic.resultSprites[(int)deckInfo.result];
            resultImage.transform.position = cardsPlacement.position;
        }
    }
    
    /// <summary>
    /// StartCoroutine runs Reset up to its first yield at once, so the first card starts returning
    /// before panels hide; state is cleared only after the waits.
    /// </summary>
    public void OnGameComplete(){
        Debug.Log("DeckRegion - OnGameComplete - deckPos: " + deckInfo.deckPos);
        StartCoroutine(Reset());
        ShowCardsTotal(false);
        ShowTotalChips(false);
        ShowInsurance(false);
        ShowResultImage(false);
        gameLogic.LastAction = GameEnums.BJAction.NONE;
    }

    /// <summary>
    /// Cards return every 0.03 s, then after 0.1 s chips go to the player position if winAmount is
    /// positive, otherwise to the dealer position.
    /// </summary>
    IEnumerator Reset(){
        foreach (var a in deckInfo.cardsPlaced) {
            if (a != null) {
                a.GetComponent<BJCardScript>().ResetCard(gameLogic.cardFinalPos.position, gameLogic.GetCardSprite("emptyWLG"), new Vector3(0.35f, 0.35f, 0.35f));
                yield return new WaitForSeconds(0.03f);
            }
        }
        yield return new WaitForSeconds(0.1f);

        Vector3 chipDestPos = deckInfo.winAmount > 0 ? gameLogic.playerChipsPos.position : gameLogic.dealerChipsPos.position;
        foreach (var c in deckInfo.chipsPlaced) {
            c.GetComponent<ChipAnimationScript>().ResetChip(c.position, chipDestPos);
        }

        // Regions 3 and 9 keep totalBetPlaced across rounds; both resets clear chipsPlaced without
        // destroying the chips.
        if(deckInfo.deckPos == 3 || deckInfo.deckPos == 9){
            deckInfo.ResetDeckWitoutTotalBet();
        } else{
            deckInfo.ResetDeck();
        }
        
        if(chipsInitPos!=null)
            chipsPlacement.position = chipsInitPos.position;
        if(cardsInitPos != null)
            cardsPlacement.position = cardsInitPos.position;

        OnEmptyInsured(0);        
        yield return null;
    }

    public void OnGetInsured(double amt){
        // Insurance chips join chipsPlaced and stack upward from the insurance placement.
        deckInfo.insuranceAmount = amt;
        chipPos = insurancePlacement.position;
        var chips = FindChips(amt);
        Debug.Log("chips found - " + chips.Count); 

        // put the main bet amt at main bet region
        gameLogic.SetPLayAmt(gameLogic.totalBetPlaced);

        foreach (var c in chips){
            InstantiateChip(c,gameLogic.pfChipPlaced);
        }
        ShowInsurance(true);
    }

    public void OnEmptyInsured(double amt){
        deckInfo.insuranceAmount = amt;
    }


    /// <summary>
    /// Zeroing insuranceAmount afterwards stops a later double-down rebuild from drawing these
    /// chips again.
    /// </summary>
    void OnReinitiateInsuranceChips(double amt) {
        chipPos = insurancePlacement.position;
        var chips = FindChips(amt);

        foreach (var c in chips) {
            InstantiateChip(c, gameLogic.pfChipPlaced);
        }
        OnEmptyInsured(0);
    }


    public void UpdateDeck(){
        StartCoroutine(updateDeck());
    }
    /// <summary>
    /// After one second, shows the second card name again one cardOffset along x; cards needs at
    /// least two entries.
    /// </summary>
    IEnumerator updateDeck(){
        yield return new WaitForSeconds(1f);
        Vector3 offset = new Vector3(gameLogic.cardOffset,0,0);
        InstantiateCard(gameLogic.pfCard,deckInfo.cards[1],gameLogic.GetCardSprite(deckInfo.cards[1]),offset);
    }


//Split Logic
    public void SplitDeck(BJDeckRegion nextDeck){
        // Only the Transform moves to nextDeck's list; card names stay here, and nextDeck
        // reparents it in PlaySplitAnimation when it is first in its list.
        Transform t = deckInfo.cardsPlaced[deckInfo.cardsPlaced.Count-1];
        nextDeck.deckInfo.cardsPlaced.Add(t);
        deckInfo.cardsPlaced.Remove(t);
        PlaySplitAnimation();
        nextDeck.PlaySplitAnimation();
    }

    public void PlaySplitAnimation(){
        // The card moves to the placement origin while the placement jumps to the card's old spot,
        // so the card stays put on screen before both placements slide to their split positions.
        Transform t = deckInfo.cardsPlaced[0];
        
        Vector3 pos = t.position;
        t.parent = this.cardsPlacement;
        t.position = cardsPlacement.position;
        this.cardsPlacement.position = pos;
    
        cardsPlacement.GetComponent<MoveAnimationScript>().PlayAnimation(cardsPlacement.position,cardsSplitPos.position);
        chipsPlacement.GetComponent<MoveAnimationScript>().PlayAnimation(chipsPlacement.position,chipsSplitPos.position);
    }

}
