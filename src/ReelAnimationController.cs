/*
 * Drives a three-reel card slot display with DOTween. Initialize pools every child card of the
 * three reels and fills them with random card sprites. SpinTheReels checks the manager's flags,
 * resets positions, sorting and effects, tweens the reels to a fixed y and reports the bet. When
 * reel three stops, the result cards in child slot 1 shake on a loss or, on a win, are raised,
 * enlarged and shadowed per the manager's highlightCardNo before the manager re-enables its
 * buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Diagnostics;
using UnityEngine.UI;

public class ReelAnimationController : MonoBehaviour
{
    [SerializeField] private RectTransform ReelScrollOne = default;
    [SerializeField] private RectTransform ReelScrollTwo = default;
    [SerializeField] private RectTransform ReelScrollThree = default;
    [SerializeField] private RectTransform Mover = default;

    [SerializeField] private RectMask2D ShadowEffect;

    float startPos1 = 0f;
    float startPos2 = 0f;
    float startPos3 = 0f;
    float initialPos = 0;

    Stack<GameObject> ReelStack1 = new Stack<GameObject>();

    /// <summary>
    /// Target anchored y for every reel; since all reels start from initialPos, only the tween
    /// durations stagger their stops.
    /// </summary>
    private static readonly float endValue = 130;
    [SerializeField] private List<GameObject> reelPoolObj = new List<GameObject>();

    [SerializeField] private ThreeReelSlotManager manager;
    [SerializeField] private ValidatorInput inputField;

    bool isReel1Spining = false;
    bool isReel2Spining = false;
    bool isReel3Spining = false;

    [Space(10)]


    [SerializeField] private Canvas ForSortinglCard1;
    [SerializeField] private Canvas ForSortinglCard2;
    [SerializeField] private Canvas ForSortinglCard3;

    [Space(10)]

    [SerializeField] private GameObject ShadowForCard1;
    [SerializeField] private GameObject ShadowForCard2;
    [SerializeField] private GameObject ShadowForCard3;



    /// <summary>
    /// Has to run before any spin: it fills the pool and records initialPos, which ResetTheReels
    /// restores. EffectDisplay(false) hides shadows for whatever highlightCardNo the manager
    /// already holds.
    /// </summary>
    public void Initialize()
    {
        PopulateReelStack();
        startPos1 = ReelScrollOne.anchoredPosition.y;
        startPos2 = ReelScrollTwo.anchoredPosition.y;
        startPos3 = ReelScrollThree.anchoredPosition.y;

        // Chained assignment runs right to left, so startPos2, startPos1 and initialPos all take
        // reel three's starting y; reel three at -40 makes all four -40.
        initialPos = startPos1 = startPos2 = startPos3;

        EffectDisplay(false);
    }
    private void Update()
    {
        if (isReel1Spining == true)
        {
            // Each start position follows its reel downward in steps, updating only once the reel
            // sits at least 120 units below the last recorded value.
            if (ReelScrollOne.anchoredPosition.y <= (startPos1 - 120))
            {
                startPos1 = ReelScrollOne.anchoredPosition.y;
            }
            if (ReelScrollTwo.anchoredPosition.y <= (startPos2 - 120))
            {
                startPos2 = ReelScrollTwo.anchoredPosition.y;
            }
            if (ReelScrollThree.anchoredPosition.y <= (startPos3 - 120))
            {
                startPos3 = ReelScrollThree.anchoredPosition.y;
            }
        }
    }

    



    private void DetachTheLastChildAndUpdatetoFirst()
    {
        int index = ReelScrollOne.transform.childCount - 1;
        ReelScrollOne.GetChild(index).SetAsFirstSibling();
    }
    private void PopulateReelStack()
    {
        // Reels two and three are indexed with reel one's child count, so they need at least as
        // many children; the pool holds cards interleaved reel one, two, three per row.
        for (int i = 0; i < ReelScrollOne.childCount; i++)
        {
            reelPoolObj.Add(ReelScrollOne.transform.GetChild(i).gameObject);
            reelPoolObj.Add(ReelScrollTwo.transform.GetChild(i).gameObject);
            reelPoolObj.Add(ReelScrollThree.transform.GetChild(i).gameObject);
        }

        GenerateRandomCardForEachReel();

    }

    private void GenerateRandomCardForEachReel()
    {
        for (int i = 0; i < reelPoolObj.Count; i++)
        {
            string char_i = RandomCharGenerator();
            string num_i = RandomNumberGenerator();

            // A suit letter plus a rank character names the sprite, e.g. "H" and "K" give "HK",
            // for 52 possible names.
            reelPoolObj[i].transform.GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName(char_i + num_i);
        }
    }
    private void ReturnToObjectPool()
    {
           
    }

    public void SpinTheReels()
    {
        manager.PlayFurther();
        // If both _isRoll and isChanged are false after PlayFurther, only an alert appears and no
        // reset, animation or bet report happens.
        if (manager._isRoll == false && manager.isChanged == false)
        {
            manager.ShowAlertBox("Having Low Balance,Please Change Bet Amount!!", " ");
            return;
        }
        ResetTheReels();
        StartCoroutine(StartRotationRoutine());
        // Bet details go out right after the tweens start, not after they finish.
        manager.SendBetDetails();
    }
    private void ResetTheReels()
    {
        // Locks input for the spin; ReelScrollCompletion unlocks it when reel three stops.
        inputField.GetComponent<ValidatorInput>().inputField.readOnly = true;

        ReelScrollOne.anchoredPosition = new Vector2(ReelScrollOne.anchoredPosition.x, initialPos);
        ReelScrollTwo.anchoredPosition = new Vector2(ReelScrollTwo.anchoredPosition.x, initialPos);
        ReelScrollThree.anchoredPosition = new Vector2(ReelScrollThree.anchoredPosition.x, initialPos);
        // Every pooled card is re-randomized, slot 1 included, so SetResult has to come after this
        // reset for the result to show.
        GenerateRandomCardForEachReel();

        // Undoes the last win's highlighting: sorting overrides off, order 0, result cards back to
        // unit scale.
        ForSortinglCard1.GetComponent<Canvas>().overrideSorting = false;
        ForSortinglCard2.GetComponent<Canvas>().overrideSorting = false;
        ForSortinglCard3.GetComponent<Canvas>().overrideSorting = false;

        ForSortinglCard1.GetComponent<Canvas>().sortingOrder = 0;
        ForSortinglCard2.GetComponent<Canvas>().sortingOrder = 0;
        ForSortinglCard3.GetComponent<Canvas>().sortingOrder = 0;
        ReelScrollOne.transform.GetChild(1).transform.localScale = new Vector3(1f, 1f, 1f);
        ReelScrollTwo.transform.GetChild(1).transform.localScale = new Vector3(1f, 1f, 1f);
        ReelScrollThree.transform.GetChild(1).transform.localScale = new Vector3(1f, 1f, 1f);

        StopCoroutine(EffectPosWait());
        EffectDisplay(false);
        ShadowEffect.GetComponent<RectMask2D>().softness = new Vector2Int(0, 0);
    }
    /// <summary>
    /// Same cleanup as the end of ResetTheReels, without moving reels, re-randomizing cards or
    /// touching the sorting canvases.
    /// </summary>
    public void ResetToNoEffect()
    {
        ReelScrollOne.transform.GetChild(1).transform.localScale = new Vector3(1f, 1f, 1f);
        ReelScrollTwo.transform.GetChild(1).transform.localScale = new Vector3(1f, 1f, 1f);
        ReelScrollThree.transform.GetChild(1).transform.localScale = new Vector3(1f, 1f, 1f);

        StopCoroutine(EffectPosWait());
        EffectDisplay(false);
        ShadowEffect.GetComponent<RectMask2D>().softness = new Vector2Int(0, 0);
    }

   

    /// <summary>
    /// Puts the result card names into child slot 1 of each reel, the card AnimateResultCards
    /// shakes or scales; cards needs at least three entries.
    /// </summary>
    public void SetResult(string[] cards)
    {
        ReelScrollOne.GetChild(1).GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName(cards[0]);
        ReelScrollTwo.GetChild(1).GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName(cards[1]);
        ReelScrollThree.GetChild(1).GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName(cards[2]);
    }

    /// <summary>
    /// Durations of 1.75 s, 2.25 s and 2.75 s stop the reels left to right, so only reel three, the
    /// last to finish, gets the completion callback. The coroutine ends after one frame and does
    /// not wait for the tweens.
    /// </summary>
    private IEnumerator StartRotationRoutine()
    {
        reelRotationComplete = false;
        ReelScrollOne.DOAnchorPosY(endValue, 1.75f).SetEase(Ease.InOutCubic);
        isReel1Spining = true;

        ReelScrollTwo.DOAnchorPosY(endValue, 2.25f).SetEase(Ease.InOutCubic);
        isReel2Spining = true;

        ReelScrollThree.DOAnchorPosY(endValue, 2.75f).SetEase(Ease.InOutCubic).onComplete += ReelScrollCompletion;

        isReel3Spining = true;

        yield return null;
       
    }
   
    private void ReelScrollCompletion()
    {
        inputField.GetComponent<ValidatorInput>().inputField.readOnly = false;
        
        reelRotationComplete = true;
        AnimateResultCards();
    }

     
    /// <summary>
    /// Reads manager.isWon and highlightCardNo, so both need to be set before reel three finishes.
    /// </summary>
    private void AnimateResultCards()
    {
        if (manager.isWon == false)
        {
            // Loss: each result card shakes for 1.25 s and buttons come back at once, skipping
            // highlight and shadows.
            ReelScrollOne.transform.GetChild(1).transform.DOShakeRotation(1.25f, 10f, 30, 90f, true, ShakeRandomnessMode.Full);
            ReelScrollTwo.transform.GetChild(1).transform.DOShakeRotation(1.25f, 10f, 30, 90f, true, ShakeRandomnessMode.Full);
            ReelScrollThree.transform.GetChild(1).transform.DOShakeRotation(1.25f, 10f, 30, 90f, true, ShakeRandomnessMode.Full);
            manager.ButtonEnableOrDisable();
            return;
        }
        ShadowEffect.GetComponent<RectMask2D>().softness = new Vector2Int(150, 264);
        // Each highlighted reel's canvas gets override sorting at order 2 and its card grows to
        // 1.25 over 1.25 s.
        if (manager.highlightCardNo == "0-1-2")
        {

            ForSortinglCard1.GetComponent<Canvas>().overrideSorting = true;
            ForSortinglCard2.GetComponent<Canvas>().overrideSorting = true;
            ForSortinglCard3.GetComponent<Canvas>().overrideSorting = true;

            ForSortinglCard1.GetComponent<Canvas>().sortingOrder = 2;
            ForSortinglCard2.GetComponent<Canvas>().sortingOrder = 2;
            ForSortinglCard3.GetComponent<Canvas>().sortingOrder = 2;

            ReelScrollOne.transform.GetChild(1).transform.DOScale(new Vector3(1.25f, 1.25f, 1.25f), 1.25f).SetEase(Ease.OutSine);
            ReelScrollTwo.transform.GetChild(1).transform.DOScale(new Vector3(1.25f, 1.25f, 1.25f), 1.25f).SetEase(Ease.OutSine);
            ReelScrollThree.transform.GetChild(1).transform.DOScale(new Vector3(1.25f, 1.25f, 1.25f), 1.25f).SetEase(Ease.OutSine);

        }


        else if (manager.highlightCardNo == "0-1")
        {

            ForSortinglCard1.GetComponent<Canvas>().overrideSorting = true;
            ForSortinglCard2.GetComponent<Canvas>().overrideSorting = true;

            ForSortinglCard1.GetComponent<Canvas>().sortingOrder = 2;
            ForSortinglCard2.GetComponent<Canvas>().sortingOrder = 2;


            ReelScrollOne.transform.GetChild(1).transform.DOScale(new Vector3(1.25f, 1.25f, 1.25f), 1.25f).SetEase(Ease.OutSine);
            ReelScrollTwo.transform.GetChild(1).transform.DOScale(new Vector3(1.25f, 1.25f, 1.25f), 1.25f).SetEase(Ease.OutSine);


        }
      
       
       

        else if (manager.highlightCardNo == "1-2")
        {

            ForSortinglCard2.GetComponent<Canvas>().overrideSorting = true;
            ForSortinglCard3.GetComponent<Canvas>().overrideSorting = true;

            ForSortinglCard2.GetComponent<Canvas>().sortingOrder = 2;
            ForSortinglCard3.GetComponent<Canvas>().sortingOrder = 2;

            ReelScrollTwo.transform.GetChild(1).transform.DOScale(new Vector3(1.25f, 1.25f, 1.25f), 1.25f).SetEase(Ease.OutSine);
            ReelScrollThree.transform.GetChild(1).transform.DOScale(new Vector3(1.25f, 1.25f, 1.25f), 1.25f).SetEase(Ease.OutSine);


        }

        else
        {
            // Any value other than the three above, such as "0-2", highlights reels one and three.
            ForSortinglCard1.GetComponent<Canvas>().overrideSorting = true;
            ForSortinglCard3.GetComponent<Canvas>().overrideSorting = true;


            ForSortinglCard1.GetComponent<Canvas>().sortingOrder = 2;
            ForSortinglCard3.GetComponent<Canvas>().sortingOrder = 2;

            ReelScrollOne.transform.GetChild(1).transform.DOScale(new Vector3(1.25f, 1.25f, 1.25f), 1.25f).SetEase(Ease.OutSine);
            ReelScrollThree.transform.GetChild(1).transform.DOScale(new Vector3(1.25f, 1.25f, 1.25f), 1.25f).SetEase(Ease.OutSine);


        }
        is_NextSpin = true;
        StartCoroutine(EffectPosWait());
    }
    IEnumerator EffectPosWait()
    {
        if (is_NextSpin)
        {
            // 1.26 s waits just past the 1.25 s scale tween before shadows appear; the button
            // re-enable follows on either path.
            yield return new WaitForSeconds(1.26f);
            EffectDisplay(true);
        }
        else
        {
            yield return new WaitForSeconds(1.25f);
        }
        manager.ButtonEnableOrDisable();
       
    }

    /// <summary>
    /// Toggles shadows for the reels named by highlightCardNo; unlike AnimateResultCards, an
    /// unrecognized value changes nothing.
    /// </summary>
    public void EffectDisplay(bool show)
    {
        if (manager.highlightCardNo == "0-1-2")
        {
            ShadowForCard1.SetActive(show);
            ShadowForCard2.SetActive(show);
            ShadowForCard3.SetActive(show);

        }
        else if (manager.highlightCardNo == "0-1")
        {
            ShadowForCard1.SetActive(show);
            ShadowForCard2.SetActive(show);

        }
        
        else if (manager.highlightCardNo == "1-2")
        {
            ShadowForCard2.SetActive(show);
            ShadowForCard3.SetActive(show);


        }

        else if (manager.highlightCardNo == "0-2")
        {
            ShadowForCard1.SetActive(show);
            ShadowForCard3.SetActive(show);
        }
    }
    private string RandomCharGenerator()
    {
        // Integer Range excludes the upper bound, so i runs 0 to 3, one per letter.
        int i = UnityEngine.Random.Range(0,4);
        string[] char_ =  { "C", "D", "H", "S" };
        return char_[i];
    }
    private string RandomNumberGenerator()
    {
        // i runs 0 to 12, covering all thirteen ranks.
        int i = UnityEngine.Random.Range(0,13);
        string[] char_ = { "2", "3", "4", "5", "6", "7", "8", "9", "A", "J", "K","Q","T" };
        return char_[i];
    }
    /// <summary>
    /// False from spin start until reel three's tween completes.
    /// </summary>
    public bool reelRotationComplete=false;
   
    bool is_NextSpin=false;

    Stopwatch watch;
}
