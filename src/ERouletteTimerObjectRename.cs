/*
 * Runs on Start and gives each bet spot in the inspector lists a ServerBetPos string: the table
 * numbers that bet covers, joined by hyphens. Each list is filled by index in the order its loop
 * produces, so the elements must be arranged to match that order. The lists must hold at least 33
 * vertical splits, 24 horizontal splits, 12 streets, 22 corners and 11 lines, or indexing throws.
 * Each number spot is given its own list index.
 */
using System.Collections.Generic;
using UnityEngine;

public class ERouletteTimerObjectRename : MonoBehaviour
{
    public List<ERAllBetsTimer> numberObjects;
    public List<ERAllBetsTimer> SPLIT1stObjects;
    public List<ERAllBetsTimer> SPLIT2ndObjects;
    public List<ERAllBetsTimer> STREETObjects;
    public List<ERAllBetsTimer> CORNERObjects;
    public List<ERAllBetsTimer> LINEObjects;

    void Start ()
    {
        CreateObjectNamebyType();
    }

    public void CreateObjectNamebyType()
    {
        int count = 0;
        // i chooses the starting number of a column (1, 2 or 3), and j steps down that column by
        // 3. Each column gives 11 pairs, from "1-4" to "33-36", for 33 entries in all.
        for (int i = 1; i <= 3; i++)
        {
            for (int j = i; j <= 33; j = j + 3)
            {
                int k = j + 3;
                SPLIT1stObjects[count].ServerBetPos =  string.Format("{0}-{1}", j, k);
                count++;
            }
        }

        count = 0;
        for (int i = 1; i <= 2; i++)
        {
            // j runs 1,4,...,34 and then 2,5,...,35, and each j is paired with j+1. This gives
            // "1-2" through "35-36", 24 entries.
            for (int j = i; j <= 35; j = j + 3)
            {
                int k = j + 1;
                SPLIT2ndObjects[count].ServerBetPos = string.Format("{0}-{1}", j, k);
                count++;
            }
        }

        count = 0;
        // Twelve triples, from "1-2-3" to "34-35-36".
        for (int j = 1; j <= 34; j = j + 3)
        {
            int k = j + 1;
            int l = j + 2;
            STREETObjects[count].ServerBetPos = string.Format("{0}-{1}-{2}", j, k, l);
            count++;
        }

        count = 0;
        // The corner numbers are written in the order j, j+3, j-1, j+2. For j = 2 this gives
        // "2-5-1-4".
        for (int j = 2; j <= 32; j = j + 3)
        {
            int k = j;
            int l = j + 3;
            int m = j - 1;
            int n = j + 2;

            CORNERObjects[count].ServerBetPos = string.Format("{0}-{1}-{2}-{3}", k, l, m, n);
            count++;
        }
        // count is not reset here, so these 11 corners follow the first 11. They start with
        // "3-6-2-5".
        for (int j = 3; j <= 33; j = j + 3)
        {
            int k = j;
            int l = j + 3;
            int m = j - 1;
            int n = j + 2;

            CORNERObjects[count].ServerBetPos = string.Format("{0}-{1}-{2}-{3}", k, l, m, n); ;
            count++;
        }


        count = 0;
        // Each line holds six consecutive numbers with no trailing hyphen. For j = 1 the string is
        // "1-2-3-4-5-6", and 11 lines end at 31 to 36.
        for (int j = 1; j <= 31; j = j + 3)
        {
            string ser = "";
            for (int k = j; k <= j + 5; k++)
            {
                ser += k.ToString();
                if (k < (j + 5))
                {
                    ser += "-";
                }
            }


            LINEObjects[count].ServerBetPos = ser;
            count++;
        }

        count = 0;
        // count stays equal to j, so element 0 gets "0", element 1 gets "1", and so on.
        for (int j = 0; j < numberObjects.Count; j++)
        {
            numberObjects[count].ServerBetPos = string.Format("{0}", count);
            count++;
        }

    }

   

}
