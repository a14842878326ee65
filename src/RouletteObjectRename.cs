/*
 * Runs on Start and writes each ERAllBetsMiniTimer its ServerBetPos, the hyphen-joined numbers the
 * bet covers. Loops fill each list by position, so the order in the inspector decides which spot
 * gets which numbers. A list shorter than its loop (33, 24, 12, 22 or 11 entries) makes an index
 * throw. Number spots receive their own index.
 */
using System.Collections.Generic;
using UnityEngine;

public class RouletteObjectRename : MonoBehaviour
{
    public List<ERAllBetsMiniTimer> numberObjects;
    public List<ERAllBetsMiniTimer> SPLIT1stObjects;
    public List<ERAllBetsMiniTimer> SPLIT2ndObjects;
    public List<ERAllBetsMiniTimer> STREETObjects;
    public List<ERAllBetsMiniTimer> CORNERObjects;
    public List<ERAllBetsMiniTimer> LINEObjects;

    void Start ()
    {
        CreateObjectNamebyType();
    }

    public void CreateObjectNamebyType()
    {
        int count = 0;
        // For each column start i from 1 to 3, j walks down the column by 3 and pairs it with j+3.
        // This gives 11 pairs per column.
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
            // Pairs j with j+1 along two passes starting at 1 and 2, e.g. "7-8"; 24 in all.
            for (int j = i; j <= 35; j = j + 3)
            {
                int k = j + 1;
                SPLIT2ndObjects[count].ServerBetPos = string.Format("{0}-{1}", j, k);
                count++;
            }
        }

        count = 0;
        // Triples j, j+1, j+2 for 12 rows.
        for (int j = 1; j <= 34; j = j + 3)
        {
            int k = j + 1;
            int l = j + 2;
            STREETObjects[count].ServerBetPos = string.Format("{0}-{1}-{2}", j, k, l);
            count++;
        }

        count = 0;
        // The first corner loop, 11 entries in the order j, j+3, j-1, j+2, e.g. "8-11-7-10".
        for (int j = 2; j <= 32; j = j + 3)
        {
            int k = j;
            int l = j + 3;
            int m = j - 1;
            int n = j + 2;

            CORNERObjects[count].ServerBetPos = string.Format("{0}-{1}-{2}-{3}", k, l, m, n);
            count++;
        }
        // The second corner loop fills positions 11 to 21, because count carries on from the loop
        // above.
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
        // Six numbers in a row from j to j+5. The last entry is "31-32-33-34-35-36".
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
        // Each entry receives its index as text.
        for (int j = 0; j < numberObjects.Count; j++)
        {
            numberObjects[count].ServerBetPos = string.Format("{0}", count);
            count++;
        }

    }


    
}
