/*
 * Plays the three-card slot scene against the server with a queued card generator. It checks the
 * rules table, staking, the payout, the highlight on the winning cards, and the refusal of a stake
 * above the balance. The stake leaves the shown balance at Plus. After a spin, both the client
 * labels and the server balance are checked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ThreeReelSlotsTests
{
    // The server's card draws in order (0-51: suit CDHS = n / 13, rank 23456789TJQKA = n % 13).
    sealed class Draws : System.Random
    {
        readonly Queue<int> next;
        public Draws(params int[] values) { next = new Queue<int>(values); }
        /// <summary>
        /// Hands out the queued values in order, ignoring max, and returns 0 once the queue is
        /// empty.
        /// </summary>
        public override int Next(int max) => next.Count > 0 ? next.Dequeue() : 0;
    }

    static string Tmp(string name) => GameObject.Find(name).GetComponent<TMPro.TMP_Text>().text;
    /// <summary>
    /// Reads the texture name of a reel's first card sprite, or null when no sprite is set.
    /// </summary>
    static string Card(int reel) => GameObject.Find("Reels/Reel" + reel + "/Card1").GetComponent<Image>().sprite?.texture?.name;
    static double ServerBalance => H.Server.Users.GetBalance("player1");

    [Fact]
    public void StakeSpinThreeCardsAndThePairIsHighlightedAndPaid()
    {
        // By the mapping above, 31 is H7 (31 / 13 = 2, 31 % 13 = 5), 44 is S7 and 13 is D2.
        GameServer.ThreeReelSlots.Rng = new Draws(31, 44, 13);
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open("ThreeReelSlots");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "ThreeReelSlots");
        H.Do("click Rules");
        H.Until(() => Tmp("valPayout1") != "");
        Assert.Equal(("100", "80", "2"), (Tmp("valPayout1"), Tmp("valPayout2"), Tmp("valPayout10")));
        H.Do("click CloseRules");

        H.Do("type inputChipAmount 10");
        H.Do("click Plus");
        // The player starts at 5000, so staking 10 shows 4990.00.
        Assert.Equal(("10", "4990.00"), (Tmp("playAmtText"), Tmp("balanceLabelText")));
        H.Do("click Spin");
        // H7 H... S7 D2: the two sevens are a pair, paying 10 x 2.
        H.Until(() => Tmp("winAmtText") != "", 10);
        Assert.Equal(("H7", "S7", "D2"), (Card(1), Card(2), Card(3)));
        // 10 × 2 paid on top of the 4990 left gives 5010, both on screen and on the server.
        Assert.Equal(("20", "5010.00"), (Tmp("winAmtText"), Tmp("balanceLabelText")));
        Assert.Equal(5010, ServerBalance);
        // Only the two paired cards get a shadow and the 1.25 scale, while the odd card stays
        // plain.
        H.Until(() => GameObject.Find("ShadowForCard1") != null, 5);
        Assert.NotNull(GameObject.Find("ShadowForCard2"));
        Assert.Null(GameObject.Find("ShadowForCard3"));
        Assert.Equal(1.25f, GameObject.Find("Reels/Reel1/Card1").transform.localScale.x, 2);
        // The next round's stake is taken at Plus, and Clear gives it back.
        H.Do("type inputChipAmount 20");
        H.Do("click Plus");
        Assert.Equal(("20", "4990.00"), (Tmp("playAmtText"), Tmp("balanceLabelText")));
        H.Do("click Clear");
        Assert.Equal("5010.00", Tmp("balanceLabelText"));
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AStakeAboveTheBalanceIsRefused()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open("ThreeReelSlots");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "ThreeReelSlots");
        H.Do("type inputChipAmount 6000");
        H.Do("click Plus");
        // 6000 exceeds the 5000 balance, so nothing is deducted and Spin stays disabled.
        Assert.Equal(("Insufficient Balance!", "5000.00"), (Tmp("alertMsg"), Tmp("balanceLabelText")));
        Assert.False(GameObject.Find("Spin").GetComponent<Button>().interactable);
        Assert.Equal(5000, ServerBalance);
    }
}
