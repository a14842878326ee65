/*
 * Deals Andar Bahar cards on a UI canvas from server data, through handlers added in OnEnable to
 * the game manager's events. The house card event reveals the dealer card with a flip. The card
 * details event splits the pipe-separated Andar and Bahar strings, interleaves them with Bahar
 * first, and animates each card from the house card to alternating pile anchors. The clear event
 * destroys the dealt cards. The anchors shift with each card and are restored after every deal,
 * and IsDistributingDone holds back a next-hand house card reveal until a deal ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardsController : MonoBehaviour
{
    [SerializeField] GameObject houseCard;
    [SerializeField] AudioClip cardDistributionAudio;

    DestroyCard Cards = null;
    string houseCardNo;
    string AndarCardNo;
    string[] cards1;
    string[] cards2;
    string[] MergerdCards;
    string BaharCardNo;
    string[] newCombineCardsArr;
    string ReversehouseCardNo;
    /// <summary>
    /// Element 0 is the Bahar pile anchor and element 1 the Andar anchor; dealing moves them right,
    /// and they are reset afterward.
    /// </summary>
    [SerializeField] private Transform[] AndarBaharPos;
    Vector2 andarStartPos;
    Vector2 baharStartPos;
    float scalingModuluX;
    float scalingModuluY;
    float deviceWidth;
    float deviceHeight;
    float defaultSizex = 42f;
    float defaultSizeY = 66f;
    float defaultWidth = 1600f;
    float defaultHeight = 900f;

    [SerializeField] GameObject CardPrefab;
    List<GameObject> ActiveCards = new List<GameObject>();

    IEnumerator TweenCardRoutine = null;
    IEnumerator HouseCardRotationIenum = null;

    /// <summary>
    /// Starts true so a house card reveal with no deal pending is not blocked in RotateCards.
    /// </summary>
    bool IsDistributingDone = true;
    int disCount;
    public delegate void DistributionDoneDetails();
    public static event DistributionDoneDetails DistributionDone;

    /// <summary>
    /// True while a deal is being laid out; OnApplicationPause uses it on resume to decide whether
    /// to replay the deal.
    /// </summary>
    bool distributionOperationStarted = false;
    [SerializeField] AudioClip UnfoldingAudio;
    bool isOutOfFocus = false;
    private void OnEnable()
    {
        AndharBaharGameManager.cardsDetailsSubScription += OnHouseCardDisplay;
        AndharBaharGameManager.Instance.AndarBaharCardsDetailSubScription += DistributeCards;
        AndharBaharGameManager.clearCardDetailsSubScription += ClearDeck;
    }

    private void DistributeCards(Sfs2X.Entities.Data.ISFSObject datObject)
    {
        // Cleared before parsing, so a RotateCards waiting for the next hand holds until this deal
        // finishes.
        IsDistributingDone = false;
        AndarCardNo = datObject.GetUtfString("cardsForAndar");
        Debug.Log("andhar no" + AndarCardNo);
        cards1 = getCardsList(AndarCardNo);
        BaharCardNo = datObject.GetUtfString("cardsForBahar");
        Debug.Log("Bahar no" + BaharCardNo);
        cards2 = getCardsList(BaharCardNo);
        MergerdCards = new string[cards1.Length + cards2.Length];
        // The Bahar cards come first, for example Bahar [a,b,c] and Andar [x,y] give [a,x,b,y,c].
        MergerdCards = alternateMerge(cards2, cards1, cards2.Length, cards1.Length, MergerdCards);
        // When isOutOfFocus is set the cards are parsed and stored but no animation starts here.
        if (!isOutOfFocus)
        {
            TweenCardRoutine = TweenRoutine(MergerdCards);
            StartCoroutine(TweenCardRoutine);
        }
    }

    IEnumerator TweenRoutine(string[] mergerdCards)
    {
        distributionOperationStarted = true;
        Debug.Log("Tween Routine Called");
        int posTrackNo = 0;
        int offset = 36;
        // The loop stops at the first empty entry; an empty or missing Bahar string puts an empty
        // entry first, so nothing is dealt.
        for (int i = 0; i < mergerdCards.Length && mergerdCards[i] != ""; i++)
        {
            // Each card is cloned at the house card's position, sized by the screen scale computed
            // in Start, and tracked for ClearDeck.
            GameObject go = GetCloneObj(CardPrefab, houseCard.transform.position, transform);
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(defaultSizex*scalingModuluX, defaultSizeY* scalingModuluY);
            ActiveCards.Add(go);
            go.GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName(mergerdCards[i]);
            // A card name with no sprite is tinted and queued for destruction; Destroy takes
            // effect at the end of the frame, so the lines below still run on it.
            if (go.GetComponent<Image>().sprite == null)
            {
                HighlightCard(go);
                Destroy(go);
            }
            // Half-second move to the current pile anchor, after which that anchor shifts 36 units
            // right so the next card on the pile lands beside it.
            iTween.MoveTo(go,AndarBaharPos[posTrackNo].position,0.5f);
            AudioManager.instance.PlaySound(cardDistributionAudio);
            // posTrackNo alternates 0,1,0,… to match the merged order, so even indices go to Bahar
            // and odd indices to Andar.
            if (posTrackNo == 0)
            {
                AndarBaharPos[posTrackNo].position = new Vector2(AndarBaharPos[posTrackNo].position.x + offset, AndarBaharPos[posTrackNo].position.y);
                posTrackNo = 1;

            }
            else
            {
                AndarBaharPos[posTrackNo].position = new Vector2(AndarBaharPos[posTrackNo].position.x + offset, AndarBaharPos[posTrackNo].position.y);
                posTrackNo = 0;
            }
            // Realtime wait, so a changed Time.timeScale does not slow the deal.
            yield return new WaitForSecondsRealtime(0.5f);
            // Keeps the most recent card so it can be tinted green once the loop ends.
            lastCard = go;
        }
        continueBlinking = true;
        if (lastCard != null)
            HighlightCard(lastCard);
        distributionOperationStarted = false;
        IsDistributingDone = true;
        DistributionDone?.Invoke();
        // The anchors return to the positions captured in Start, so the next deal begins at the
        // pile origins.
        AndarBaharPos[0].position = baharStartPos;
        AndarBaharPos[1].position = andarStartPos;
    }

    void HighlightCard(GameObject lastCard) 
    {
        lastCard.GetComponent<Image>().color = Color.green;
    }

    GameObject lastCard;
    /// <summary>
    /// Lays out the same cards as TweenRoutine but with 0.01-second moves and waits, no sound and
    /// no final highlight; OnApplicationPause uses it to rebuild an interrupted deal.
    /// </summary>
    IEnumerator OnFocusTweenRoutine(string[] mergerdCards) 
    {
        // This routine does not set distributionOperationStarted; that flag stays true from the
        // interrupted TweenRoutine until the end of this routine.
        int posTrackNo = 0;
        int offset = 36;
        for (int i = 0; i < mergerdCards.Length && mergerdCards[i] != ""; i++)
        {
            GameObject go = GetCloneObj(CardPrefab, houseCard.transform.position, transform);
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(defaultSizex * scalingModuluX, defaultSizeY * scalingModuluY);
            go.GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName(mergerdCards[i]);
            if (go.GetComponent<Image>().sprite == null)
            {
                Destroy(go);
            }
            iTween.MoveTo(go, AndarBaharPos[posTrackNo].position, 0.01f);
            if (posTrackNo == 0)
            {
                AndarBaharPos[posTrackNo].position = new Vector2(AndarBaharPos[posTrackNo].position.x + offset, AndarBaharPos[posTrackNo].position.y);
                posTrackNo = 1;

            }
            else
            {
                AndarBaharPos[posTrackNo].position = new Vector2(AndarBaharPos[posTrackNo].position.x + offset, AndarBaharPos[posTrackNo].position.y);
                posTrackNo = 0;
            }
            yield return new WaitForSecondsRealtime(0.01f);
            ActiveCards.Add(go);
            Debug.Log("Cards Added");
        }
        IsDistributingDone = true;
        DistributionDone?.Invoke();
        // The anchors reset half a second after DistributionDone fires, and a second resume during
        // that time would replay the deal again.
        yield return new WaitForSecondsRealtime(0.5f);
        AndarBaharPos[0].position = baharStartPos;
        AndarBaharPos[1].position = andarStartPos;
        distributionOperationStarted = false;
    }

    private void OnDisable()
    {
        // Removes the same three handlers added in OnEnable, so the events stop calling into a
        // disabled controller.
        AndharBaharGameManager.cardsDetailsSubScription -= OnHouseCardDisplay;
        AndharBaharGameManager.Instance.AndarBaharCardsDetailSubScription -= DistributeCards;
        AndharBaharGameManager.clearCardDetailsSubScription -= ClearDeck;
    }
    bool continueBlinking = false;
    void ClearDeck() 
    {
        continueBlinking = false;
        // Destroys every card tracked in ActiveCards, then empties the list so the next deal
        // starts fresh.
        foreach (GameObject card in ActiveCards)
        {
            Destroy(card);
        }
        ActiveCards.Clear();
    }
    private void Start()
    {
        // Gives the Bahar anchor the Andar anchor's x, so both piles start in one column before
        // the start positions are captured.
        AndarBaharPos[0].position = new Vector2(AndarBaharPos[1].position.x, AndarBaharPos[0].position.y);
        houseCard.SetActive(false);
        baharStartPos = AndarBaharPos[0].position;
        andarStartPos = AndarBaharPos[1].position;
        deviceWidth = Screen.width;
        deviceHeight = Screen.height;

        // Screen size relative to 1600x900, times 1.8; for example a 1920x1080 screen gives 2.16
        // on both axes, so a 42x66 card becomes about 90.7x142.6.
        scalingModuluX = deviceWidth / defaultWidth*1.8f;
        scalingModuluY = deviceHeight / defaultHeight * 1.8f;
    }

    /// <summary>
    /// Unity passes true when the app pauses. This stops dealing and any house card flip in
    /// progress. On resume, an interrupted deal is laid out again.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            // Stops every coroutine on this component, including TweenRoutine and RotateCards, and
            // leaves distributionOperationStarted true if a deal was cut off.
            StopAllCoroutines();
        }
        else if (distributionOperationStarted)
        {
            // Partly dealt cards are destroyed and the anchors reset, because OnFocusTweenRoutine
            // deals MergerdCards again from its first entry.
            ClearDeck();
            AndarBaharPos[0].position = baharStartPos;
            AndarBaharPos[1].position = andarStartPos;
            StartCoroutine(OnFocusTweenRoutine(MergerdCards));
        }
    }
    void OnHouseCardDisplay(Sfs2X.Entities.Data.ISFSObject datObject, bool next)
    {
        // next picks the upcoming hand's dealer card key; otherwise the current dealer card is
        // read.
        if (next)
        {
            houseCardNo = datObject.GetUtfString("nextHandDealerCard");
        }
        else
        {
            houseCardNo = datObject.GetUtfString("dealerCard");
        }
        Debug.Log("house" + houseCardNo);
        // Shows the sprite named xx until RotateCards swaps in the dealer card's sprite during the
        // flip.
        houseCard.GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName("xx");
        HouseCardRotationIenum = RotateCards(houseCardNo, next);
        StartCoroutine(HouseCardRotationIenum);
    }

    IEnumerator RotateCards(string cardNo, bool isNotAtStart)
    {
        houseCard.SetActive(false);

        yield return new WaitForSeconds(0.5f);
        if (isNotAtStart)
        {
            // For a next-hand card, waits until the current deal has finished before showing it.
            yield return new WaitUntil(() => { return IsDistributingDone; });
        }
        houseCard.SetActive(true);

        yield return new WaitForSeconds(1f);
        // A 270-degree Y rotation turns the card edge-on. The sprite is swapped while it is
        // edge-on and the card turns back to 0, so the new face appears as it rotates.
        iTween.RotateTo(houseCard, new Vector3(0f, 270f, 0f), 0.25f);
        AudioManager.instance.PlaySound(UnfoldingAudio);
        yield return new WaitForSeconds(1f);
        houseCard.GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName(cardNo);
        iTween.RotateTo(houseCard, new Vector3(0f, 0f, 0f), 0.25f);
    }

    public static string Reverse(string s)
    {
        // ToCharArray on a null string throws, so s must not be null.
        char[] charArray = s.ToCharArray();
        Array.Reverse(charArray);
        return new string(charArray);
    }
    public GameObject GetCloneObj(GameObject prefab, Vector3 pos, Transform parent)
    {
        GameObject Prefab = (GameObject)Instantiate(prefab);

        // Before SetParent the local position equals the world position, and SetParent keeps world
        // position and scale, so pos and the unit scale end up as world values.
        Prefab.transform.localPosition = pos;
        Prefab.transform.localScale = new Vector3(1f, 1f, 1f);
        Prefab.transform.SetParent(parent);

        return Prefab;
    }

    public String[] getCardsList(String cardsString)
    {
        // Splits on '|', for example "a|b" gives [a,b]; null gives one empty string, which the
        // deal loops treat as the end.
        if (cardsString != null)
            return cardsString.Split('|');
        else
            return "".Split('|');
    }

    /// <summary>
    /// Writes first[0], second[0], first[1], … and then appends the rest of the longer array; for
    /// example n1=3 and n2=1 give [f0,s0,f1,f2], and third must hold n1+n2 entries.
    /// </summary>
    private String[] alternateMerge(String[] first, String[] second,
                                   int n1, int n2, String[] third)
    {
        int i = 0, j = 0, k = 0;
        while (i < n1 && j < n2)
        {
            third[k++] = first[i++];
            third[k++] = second[j++];
        }

        while (i < n1)
            third[k++] = first[i++];

        while (j < n2)
            third[k++] = second[j++];

        return third;
    }


}
