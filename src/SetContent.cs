/*
 * Fills one history row with a serial number, hand id, play and win amounts, and a result shown
 * either as comma-joined text or as card sprites. The serial number comes from a counter shared by
 * every row, so rows are numbered in the order Set is called.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SetContent : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI srNo;
    [SerializeField] private TextMeshProUGUI handId;
    [SerializeField] private TextMeshProUGUI result;
    [SerializeField] private TextMeshProUGUI playAmt;
    [SerializeField] private TextMeshProUGUI winAmt;
    [SerializeField] private Transform cardsSpriteParent;
    [SerializeField] private Transform stringResutlLabel;
    /// <summary>
    /// Shared by all rows: it rises by one per Set and returns to 1 whenever any row is destroyed;
    /// e.g. three rows get 1, 2 and 3, and the next row after a destroy gets 1.
    /// </summary>
    static int srNoCount = 1;
    [SerializeField] LayoutElement element;

    public void Set(string handId, List<string> result, int playAmt, double winAmt, bool isresutString = true)
    {
        srNo.text = srNoCount.ToString();
        this.handId.text = handId;
        this.playAmt.text = playAmt.ToString();
        this.winAmt.text = winAmt.ToString();
        srNoCount++;


        // Text mode shows the joined list, e.g. ["A","B"] becomes "A, B"; card mode hides the
        // label and shows the slot parent instead.
        if (isresutString)
        {
            stringResutlLabel.gameObject.SetActive(true);
            cardsSpriteParent.gameObject.SetActive(false);
            this.result.text = string.Join(", ", result);
        }
        else
        {
            int i = 0;
            stringResutlLabel.gameObject.SetActive(false);
            cardsSpriteParent.gameObject.SetActive(true);
            // Slots are visited in child order and matched to result entries by index, with each
            // sprite looked up by the entry string itself.
            foreach (Transform cardsSprite in cardsSpriteParent)
            {
                // Slots beyond the number of entries in result are left untouched.
                if (i >= result.Count)
                {
                    break;
                }
                cardsSprite.GetComponent<Image>().sprite = SpriteManager.Instance.GetSpriteOfName(result[i]);
               
                // With two or more entries, each filled slot is activated; with exactly one, only
                // the slot's first child is activated and the slot's own active state is left as
                // it was.
                if(result.Count>1)
                {
                    cardsSprite.gameObject.SetActive(true);
                }
                else
                {
                    cardsSprite.GetChild(0).gameObject.SetActive(true);

                }
                i++;
            }
        }
    }

    private void OnDestroy()
    {
        srNoCount = 1;
    }
}
