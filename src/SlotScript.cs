/*
 * Drives one slot reel whose child column falls under 2D physics. SetTargetText writes the result
 * into the column's first child text and releases the column by making its Rigidbody2D
 * non-kinematic. When the column hits a collider tagged "Finish", it is frozen, the last child's
 * text takes that result, and the column snaps back to its start position. Reels flagged
 * bonusSlotList show NORMAL/BONUS instead of numbers and BINGO letters, and blink a shared
 * highlight text when they land on BONUS.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlotScript : MonoBehaviour {

    /// <summary>
    /// Column whose children are the reel texts; it falls while its Rigidbody2D is non-kinematic.
    /// </summary>
    GameObject child;
    Vector3 initialPosition;                                         //Children Parent position.

    int Grandchildrens;                                              //Children of Slot i.e. NUMBER_1 and NUMBER_2
    Image firstImage, lastImage;
    /// <summary>
    /// firstText is the column's last child and lastText its first child; bonusHighLText is a scene
    /// text found by name.
    /// </summary>
    Text firstText, lastText, bonusHighLText;
    char[] bingoArray = { 'B', 'I', 'N', 'G', 'O' };
    BingoAtlas bingo;
    /// <summary>
    /// gravityStoped mirrors the column's isKinematic state; bonusSlotList switches the reel to
    /// NORMAL/BONUS content.
    /// </summary>
    public bool gravityStoped, bonusSlotList;
    /// <summary>
    /// Keeps the highlight blink loop running while true.
    /// </summary>
    bool isbonusanim;

    // Use this for initialization
    void Start() {

        bingo = FindObjectOfType<BingoAtlas>();
        if (!child)
             child = this.transform.GetChild(0).gameObject;

        // Reads the starting physics state so SlotGravity() can report it before any spin.
        gravityStoped = child.GetComponent<Rigidbody2D>().isKinematic;
        initialPosition = child.GetComponent<RectTransform>().localPosition;
        Grandchildrens = child.transform.childCount;
        // Runs before firstText and lastText are cached, since it only touches the middle
        // children.
        ShuffleChildImages();
        bonusHighLText = GameObject.Find("bonus_HighlightTxt").GetComponent<Text>();
        if(bonusHighLText != null)
            bonusHighLText.enabled = false;

        // Reads from the two ends of the column: with 5 children, firstText is child 4 and
        // lastText is child 0.
        if (!firstText)
            firstText = child.transform.GetChild(Grandchildrens - 1).GetComponent<Text>();
        if (!lastText)
            lastText = child.transform.GetChild(0).GetComponent<Text>();     
    }

    //Just Reset Position
    void ResetPosition()
    {
        child.GetComponent<RectTransform>().localPosition = initialPosition;
    }

    //Shuffle Slot Image
    void ShuffleChildImages()
    {
        // Fills only the middle children, skipping index 0 and the last index, which carry the
        // incoming and landed values.
        for (int i = 1; i < Grandchildrens - 1; i++)
        {
            // Bonus reels alternate labels by index: odd children read BONUS and even ones NORMAL.
            if (!bonusSlotList)
            {
                // Range(0, 4) gives 0 to 3, so three in four cells get a number from 1 to 24,
                // because the upper bound is exclusive.
                if (UnityEngine.Random.Range(0, 4) < 3)
                {
                    child.transform.GetChild(i).GetComponent<Text>().text = UnityEngine.Random.Range(1, 25).ToString();
                }
                else
                {
                    int randomBingoletter = UnityEngine.Random.Range(0, bingoArray.Length);
                    child.transform.GetChild(i).GetComponent<Text>().text = bingoArray[randomBingoletter].ToString();
                    // Letters present in ResultPlaneAnimation.charDict take that color; other
                    // letters keep their current color.
                    if (ResultPlaneAnimation.charDict.ContainsKey(bingoArray[randomBingoletter].ToString()))
                        child.transform.GetChild(i).GetComponent<Text>().color = ResultPlaneAnimation.charDict[bingoArray[randomBingoletter].ToString()];
                }

            }
            else
                child.transform.GetChild(i).GetComponent<Text>().text = i % 2 == 0 ? "NORMAL" : "BONUS";
        }
    }

    void SwapImages()
    {
        // Carries the value that just landed in child 0 over to the last child, along with its
        // color, so the reel shows it after the reset.
        firstText.text = lastText.text;
        firstText.color = lastText.color;

        // Child 0 gets a fresh placeholder in black; numeric reels draw 0 to 24 here, unlike the 1
        // to 24 used when shuffling.
        lastText.color = Color.black;

        if (!bonusSlotList)
        {
            lastText.text = UnityEngine.Random.Range(0, 25).ToString();
            return;
        }
        // Bonus reels pick NORMAL on an even draw from 0 to 9 and BONUS on an odd draw, an even
        // 50/50 split.
        lastText.text = UnityEngine.Random.Range(0, 10) % 2 == 0 ? "NORMAL" : "BONUS";
    }
    void SlotGravity(bool isBool)
    {
        // Kinematic holds the column still; non-kinematic lets gravity move it.
        child.GetComponent<Rigidbody2D>().isKinematic = isBool;
        if (isBool)
        {
            gravityStoped = true;
        }
        else
        {
            gravityStoped = false;
            // Releasing the reel also ends any running BONUS blink.
            isbonusanim = false;
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // On landing, the reel is frozen first, then the texts shift, then the start position is
        // restored.
        if (coll.gameObject.tag == "Finish")
        {
            ResetSlot();
            // Reads firstText after SwapImages, so it checks the value that just landed.
            if (bonusSlotList && firstText.text == "BONUS") {
                isbonusanim = true;
                StartAnimatingBonusSlot();
            }
        }
    }

    public void ResetSlot()
    {
        SlotGravity(true);
        SwapImages();
        ResetPosition();
    }

    /// <summary>
    /// Puts the result in child 0 and releases the reel; the text reaches the end child only after
    /// the Finish collision.
    /// </summary>
    public void SetTargetText(string str)
    {
        lastText.text = str;
        PlaySlot();

    }

    public void SetTargetText(string str, Color col)
    {
        lastText.text = str;
        lastText.color = col;
        PlaySlot();
    }

    /// <summary>
    /// True while the column is held kinematic, so callers can poll whether the reel has stopped.
    /// </summary>
    public bool SlotGravity()
    {

        return gravityStoped;
    }

    private void PlaySlot()
    {
        if(bonusSlotList)
            StopAnimatingBonusSlot();
        // Takes the current position as the reset point, so the column returns to wherever it was
        // when released.
        initialPosition = child.GetComponent<RectTransform>().localPosition;
        SlotGravity(false);
    }

    public void StartAnimatingBonusSlot()
    {
        StartCoroutine(HighlightBonusSlot());
    }

    public void StopAnimatingBonusSlot()
    {
        // Clearing this ends the blink loop at its next pass; the text is switched off right away
        // below.
        isbonusanim = false;
        StopCoroutine(HighlightBonusSlot());
        bonusHighLText.enabled = false;
    }

    IEnumerator HighlightBonusSlot()
    {
        float timer = 0;
        timer += Time.deltaTime;
        // Blinks the highlight on and off every 0.4 s for as long as isbonusanim stays true.
        while (timer > 0 && isbonusanim)
        {
            bonusHighLText.enabled = true;
            yield return new WaitForSeconds(0.4f);
            bonusHighLText.enabled = false;
            yield return new WaitForSeconds(0.4f);
        }
    }
}
