/*
 * Runs on Start and gives the NERAllBets spots a serverBetPos string that lists the numbers each
 * bet covers, joined by hyphens. The split, street, corner and line lists are written by index in
 * a fixed order, so their length and layout must match: 33, 24, 12, 22 and 11 entries. The two
 * number lists, numberObjects and NumberNBObjects, each get their own indices, so matching indices
 * give the same value in both.
 */
using System.Collections.Generic;
using UnityEngine;

public class NERouletteObjectRename : MonoBehaviour
{
    public List<NERAllBets> numberObjects;
    public List<NERAllBets> NumberNBObjects;
    public List<NERAllBets> SPLIT1stObjects;
    public List<NERAllBets> SPLIT2ndObjects;
    public List<NERAllBets> STREETObjects;
    public List<NERAllBets> CORNERObjects;
    public List<NERAllBets> LINEObjects;

    void Start()
    {
        CreateObjectNamebyType();
    }

    public void CreateObjectNamebyType()
    {
        int count = 0;
        // There is one outer pass per column start (1, 2, 3). Stepping by 3 pairs a number with
        // the one three higher, e.g. "4-7", and gives 33 strings.
        for (int i = 1; i <= 3; i++)
        {
            for (int j = i; j <= 33; j = j + 3)
            {
                int k = j + 3;
                SPLIT1stObjects[count].serverBetPos = string.Format("{0}-{1}", j, k);
                count++;
            }
        }

        count = 0;
        for (int i = 1; i <= 2; i++)
        {
            // Neighbours in the same row, j and j+1. The first pass ends at "34-35" and the second
            // at "35-36".
            for (int j = i; j <= 35; j = j + 3)
            {
                int k = j + 1;
                SPLIT2ndObjects[count].serverBetPos = string.Format("{0}-{1}", j, k);
                count++;
            }
        }

        count = 0;
        // j = 1, 4, ..., 34 gives 12 streets, e.g. "10-11-12".
        for (int j = 1; j <= 34; j = j + 3)
        {
            int k = j + 1;
            int l = j + 2;
            STREETObjects[count].serverBetPos = string.Format("{0}-{1}-{2}", j, k, l);
            count++;
        }

        count = 0;
        // The order of the four numbers is j, j+3, j-1, j+2, so j = 5 gives "5-8-4-7".
        for (int j = 2; j <= 32; j = j + 3)
        {
            int k = j;
            int l = j + 3;
            int m = j - 1;
            int n = j + 2;

            CORNERObjects[count].serverBetPos = string.Format("{0}-{1}-{2}-{3}", k, l, m, n);
            count++;
        }
        // This loop continues the index from the loop above, filling entries 11 to 21, with j = 3
        // giving "3-6-2-5".
        for (int j = 3; j <= 33; j = j + 3)
        {
            int k = j;
            int l = j + 3;
            int m = j - 1;
            int n = j + 2;

            CORNERObjects[count].serverBetPos = string.Format("{0}-{1}-{2}-{3}", k, l, m, n); ;
            count++;
        }


        count = 0;
        // The inner loop adds a hyphen only between numbers. j = 4 gives "4-5-6-7-8-9".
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


            LINEObjects[count].serverBetPos = ser;
            count++;
        }

        count = 0;
        // Element n is set to the string of n.
        for (int j = 0; j < numberObjects.Count; j++)
        {
            numberObjects[count].serverBetPos = string.Format("{0}", count);
            count++;
        }

        count = 0;
        // Uses the same indexing as numberObjects, so index 7 here also becomes "7".
        for (int j = 0; j < NumberNBObjects.Count; j++)
        {
            NumberNBObjects[count].serverBetPos = string.Format("{0}", count);
            count++;
        }
    }



}
