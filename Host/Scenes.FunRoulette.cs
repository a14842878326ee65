// The FunRoulette scene: the table's 159 bet slots (Slot_<i>, each listing the wheel numbers it covers, 37 = 00), the 38
// number glows, the five history labels, and the objects the mouse ray picks by name: chips Coin_<value>, the chart
// and the BetOk/Take/Exit buttons, CancelBetButton (takes every stake back) and CancelSpecificBetButton (the selected
// slot's stake).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    static void FunRoulette()
    {
        var fr = Obj("FunRoulette", null, null, typeof(FunRoulette)).GetComponent<FunRoulette>();
        // The slots in the order the payout tables number them: 0-9 around the zeros, then per row of three numbers
        // a, b, c: a, a-b, b, b-c, c, the six-line, a-(a+3), the corner, b-(b+3), the corner, c-(c+3), the next street;
        // then the columns, the dozens, 1-18, even, red, black, odd, 19-36.
        var slots = new List<int[]> { new[] { 0 }, new[] { 0, 37 }, new[] { 37 }, new[] { 0, 1, 2, 3, 37 }, new[] { 0, 1 }, new[] { 0, 1, 2 }, new[] { 0, 2, 37 }, new[] { 2, 3, 37 }, new[] { 3, 37 }, new[] { 1, 2, 3 } };
        for (int a = 1; a <= 34; a += 3)
        {
            int b = a + 1, c = a + 2;
            slots.AddRange(new[] { new[] { a }, new[] { a, b }, new[] { b }, new[] { b, c }, new[] { c } });
            if (a < 34) slots.AddRange(new[] { new[] { a, b, c, a + 3, b + 3, c + 3 }, new[] { a, a + 3 }, new[] { a, b, a + 3, b + 3 }, new[] { b, b + 3 }, new[] { b, c, b + 3, c + 3 }, new[] { c, c + 3 }, new[] { a + 3, b + 3, c + 3 } });
        }
        int[] red = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
        var all = Enumerable.Range(1, 36);
        for (int k = 1; k <= 3; k++) slots.Add(all.Where(n => n % 3 == k % 3).ToArray());
        for (int k = 0; k < 3; k++) slots.Add(all.Skip(12 * k).Take(12).ToArray());
        slots.AddRange(new[] { all.Take(18).ToArray(), all.Where(n => n % 2 == 0).ToArray(), red, all.Except(red).ToArray(), all.Where(n => n % 2 == 1).ToArray(), all.Skip(18).ToArray() });
        var chart = Obj("BetChartCollider", null, null, typeof(BoxCollider));
        fr.betChartCollider = chart.transform;
        fr.betButtonsList = slots.Select((s, i) =>
        {
            var slot = Obj("Slot_" + i, chart.transform, null, typeof(RouletteBetButtonDetails), typeof(BoxCollider));
            slot.GetComponent<RouletteBetButtonDetails>().arrayOfRelatedIndex = s;
            return slot.transform;
        }).ToArray();
        // The server's name of each slot (FindBetNames rewrites the same for slots 0-146).
        fr.BetName = slots.Select(s => string.Join("-", s.Select(n => n == 37 ? "00" : n.ToString()))).ToList();
        fr.buttonBgGlow = Enumerable.Range(0, 38).Select(n => Obj("NumberGlow" + n, null, null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>()).ToArray();
        fr.lastFiveDataMesh = Enumerable.Range(1, 5).Select(i => Obj("LastResult" + i, null, null, typeof(TextMesh)).GetComponent<TextMesh>()).ToArray();
        var coins = new[] { 1, 5, 10, 50, 100, 500, 1000 }.Select(v => Obj("Coin_" + v, null, null, typeof(BoxCollider))).ToList();
        fr.currentSelectedCoin = coins[0].transform;
        foreach (string b in new[] { "BetOkButton", "TakeButton", "ExitButton", "CancelBetButton", "CancelSpecificBetButton" }) Obj(b, null, null, typeof(BoxCollider));
    }
}
