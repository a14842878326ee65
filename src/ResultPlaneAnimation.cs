/*
 * Fills a row of result slots from the latest round held by a BingoGameLogic found in the scene.
 * Awake builds a static letter-to-colour map shared by all instances. Start sizes a readiness
 * array to the slot count and fills it from each slot's SlotGravity result. PlayButton refreshes
 * that readiness and calls Play only when every entry is true. Play gives the first five slots
 * either their result number or, when the result is zero, a coloured B, I, N, G or O, and gives
 * the sixth slot a BONUS or NORMAL label.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResultPlaneAnimation : MonoBehaviour
{
    public GameObject[] Slot;
    bool[] boolArray;
    BingoGameLogic bingoLogic;
    /// <summary>
    /// Static, so all instances share one map, and each Awake replaces it with a fresh one.
    /// </summary>
    public	static Dictionary<string,Color> charDict;

    void Awake()
    {
        charDict = new Dictionary<string, Color>(); 
        charDict.Add("B",Color.magenta);
        charDict.Add("I",Color.green);
        charDict.Add("N",Color.magenta);
        charDict.Add("G",Color.green);
        charDict.Add("O",Color.magenta);
    }
    void Start()
    {
        // Must be sized before InitSlotGravity writes into it, otherwise the first write throws.
        boolArray = new bool[Slot.Length];
        InitSlotGravity();
        bingoLogic = (BingoGameLogic)FindObjectOfType(typeof(BingoGameLogic));
    }

    public void PlayButton()
    {
        InitSlotGravity();
        // Readiness is re-read on every press, so a slot that becomes ready later lets a later
        // press through.
        if (isSlotPlayable())
        {
            Play();
        }
    }

    bool isSlotPlayable()
    {
        // Returns false at the first slot that is not ready; an empty slot array counts as
        // playable.
        for (int i = boolArray.Length - 1; i >= 0; i--)
        {
            if (!boolArray[i])
            {
                return false;
            }
        }
        return true;
    }

    public void stopBonusImageAnim()
    {
        // Index 5 is the sixth slot, the one Play labels BONUS or NORMAL, so the array needs at
        // least six entries.
        Slot[5].GetComponent<SlotScript>().StopAnimatingBonusSlot();
    }

    void ResetAllSlots()
    {
        for (int i = 0; i < Slot.Length; i++)
        {
            Slot[i].gameObject.GetComponent<SlotScript>().ResetSlot();
        }
    }

    void InitSlotGravity()
    {
        for (int i = 0; i < Slot.Length; i++)
        {
            boolArray[i] = Slot[i].GetComponent<SlotScript>().SlotGravity();
        }
    }

    void Play()
    {
        // The counter is 1-based and each case writes to index i - 1; slots beyond the sixth fall
        // to the default case and only print, so with eight slots i = 7 and 8 leave those slots
        // unchanged.
        for (int i = 1; i <= Slot.Length; i++)
        {
            switch (i)
            {
                case 1:
                    // A zero result shows the column letter instead of a number: m_iResult1 = 12
                    // shows "12", while 0 shows a magenta "B".
                    if (bingoLogic.m_iResult1 != 0)
                    {
                        Slot[1 - 1].GetComponent<SlotScript>().SetTargetText(bingoLogic.m_iResult1.ToString());
                    }
                    else
                    {
                        Slot[1 - 1].GetComponent<SlotScript>().SetTargetText("B", charDict["B"]);
                    }
                    break;
                case 2:
                    if (bingoLogic.m_iResult2 != 0)
                    {
                        Slot[2 - 1].GetComponent<SlotScript>().SetTargetText(bingoLogic.m_iResult2.ToString());
                    }
                    else
                    {
                        Slot[2 - 1].GetComponent<SlotScript>().SetTargetText("I", charDict["I"]);
                    }
                    break;
                case 3:
                    if (bingoLogic.m_iResult3 != 0)
                    {
                        Slot[3 - 1].GetComponent<SlotScript>().SetTargetText(bingoLogic.m_iResult3.ToString());
                    }
                    else
                    {
                        Slot[3 - 1].GetComponent<SlotScript>().SetTargetText("N", charDict["N"]);
                    }
                    break;
                case 4:
                    if (bingoLogic.m_iResult4 != 0)
                    {
                        Slot[4 - 1].GetComponent<SlotScript>().SetTargetText(bingoLogic.m_iResult4.ToString());
                    }
                    else
                    {
                        Slot[4 - 1].GetComponent<SlotScript>().SetTargetText("G", charDict["G"]);
                    }
                    break;
                case 5:
                    if (bingoLogic.m_iResult5 != 0)
                    {
                        Slot[5 - 1].GetComponent<SlotScript>().SetTargetText(bingoLogic.m_iResult5.ToString());
                    }
                    else
                    {
                        Slot[5 - 1].GetComponent<SlotScript>().SetTargetText("O", charDict["O"]);
                    }
                    break;
                case 6:
                    // Only the exact string "true" gives BONUS; any other value, including "True",
                    // gives NORMAL.
                    Slot[6 - 1].GetComponent<SlotScript>().SetTargetText(bingoLogic.m_sBonus == "true" ? "BONUS" : "NORMAL");
                    break;
                default:
                    print("Inside ResultPlanScript and its not working");
                    break;

            }
        }
    }
}
