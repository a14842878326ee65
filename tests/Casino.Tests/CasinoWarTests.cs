/*
 * Plays the Casino War scene against a server whose card draws the test fixes by putting a Cards
 * object in CasinoWar.Rng before opening. After each step it checks labels and the server's
 * balance. Dispose puts back a fresh System.Random so fixed draws never reach another test. Open
 * waits for the main menu room, then the CasinoWar room, then for the player model's MaxBetInt to
 * turn positive, and only then reads the starting balance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Casino War (scene "CasinoWar", CasinoWarController), played from the scene after a login; the server deals the cards
// the test lines up.
public class CasinoWarTests : IDisposable
{
    // Deals the given cards (as "KS", "5H"), in order.
    sealed class Cards : System.Random
    {
        readonly Queue<string> next;
        public Cards(params string[] cards) { next = new Queue<string>(cards); }
        /// <summary>
        /// Ignores max and maps the next listed card to suit times 13 plus rank: 7H gives 1 * 13 +
        /// 5 = 18, and 10D gives 2 * 13 + 8 = 34. A draw past the listed cards throws, since
        /// Dequeue on an empty queue does.
        /// </summary>
        public override int Next(int max)
        {
            string c = next.Dequeue();
            string[] ranks = { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" };
            return "SHDC".IndexOf(c[^1]) * 13 + Array.IndexOf(ranks, c[..^1]);
        }
    }

    public void Dispose() => CasinoWar.Rng = new System.Random();

    static string T(string name) => GameObject.Find(name).GetComponent<TMP_Text>().text;

    /// <summary>
    /// Gives the texture names of the card images under cardsParent, in child order. An image
    /// without a sprite gives null.
    /// </summary>
    static List<string> Dealt() => GameObject.Find("cardsParent").GetComponentsInChildren<Image>().Select(i => i.sprite?.texture.name).ToList();

    static double Open()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open("CasinoWar");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "CasinoWar");
        H.Until(() => UnityEngine.Object.FindObjectOfType<CasinoWarPlayerModel>().MaxBetInt > 0);
        return H.Server.Users.GetBalance("player1");
    }

    [Fact]
    public void MainAndTieBets_Deal_TieWinsTheTieBet_WarWon_ThenRebetAndLose()
    {
        // Cards in draw order: 7S and 7H make the tie, AD and 3C settle the war, and 4S and QH
        // play the rebet hand.
        CasinoWar.Rng = new Cards("7S", "7H", "AD", "3C", "4S", "QH");
        double start = Open();
        Assert.Equal(start.ToString("0.00"), T("balanceLabel"));
        H.Do("click Chip100");
        H.Do("click BetRegion");
        H.Do("click Chip20");
        H.Do("click TieRegion");
        Assert.Equal(("120", (start - 120).ToString("0.00")), (T("playLabel"), T("balanceLabel")));

        // A tie: the tie bet pays 10:1, and War or Fold is offered.
        H.Do("click Deal");
        H.Until(() => GameObject.Find("War") != null && GameObject.Find("Fold") != null);
        Assert.Equal(new[] { "7S", "7H" }, Dealt());
        Assert.Equal("220", T("winLabel"));
        // The 20 tie bet pays 10 to 1, 200 plus its own 20 back, so the server holds start - 120 +
        // 220 = start + 100.
        Assert.Equal(start - 120 + 220, H.Server.Users.GetBalance("player1"));

        // War: a second stake of 100; the higher card returns the main bet and pays the raise.
        H.Do("click War");
        // From start + 100, the raise of 100 leaves start. The win then pays 300, the main 100 and
        // the raise 100 back plus 100, ending at start + 300 with the table emptied.
        H.Until(() => Dealt().Count == 4);
        Assert.Equal(new[] { "7S", "7H", "AD", "3C" }, Dealt());
        H.Until(() => GameObject.Find("Rebet") != null);
        Assert.Equal((start + 300).ToString("0.00"), T("balanceLabel"));
        Assert.Equal(start + 300, H.Server.Users.GetBalance("player1"));
        Assert.Empty(Dealt());

        // Rebet repeats 100 + 20; the lower card loses both.
        H.Do("click Rebet");
        // Rebet takes 120 from start + 300, giving start + 180. The lost hand pays nothing, so the
        // balance stays there and winLabel shows 0.
        Assert.Equal(("120", (start + 180).ToString("0.00")), (T("playLabel"), T("balanceLabel")));
        H.Do("click Deal");
        H.Until(() => T("TitleText") == "You Lose");
        Assert.Equal(new[] { "4S", "QH" }, Dealt());
        H.Until(() => GameObject.Find("Rebet") != null);
        Assert.Equal("0", T("winLabel"));
        Assert.Equal((start + 180).ToString("0.00"), T("balanceLabel"));
        Assert.Equal(start + 180, H.Server.Users.GetBalance("player1"));
        H.Leave("click Close");
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TieBetNeedsAMainBet_FoldOnATieGivesBackHalfTheMainBet()
    {
        CasinoWar.Rng = new Cards("9C", "9D");
        double start = Open();
        H.Do("click Chip50");
        H.Do("click TieRegion");
        // A tie bet with no main bet is refused with this message and nothing is staked. The test
        // then waits for the alert box to close before betting again.
        H.Until(() => T("MsgText") == "Place bet first before tie Bet");
        Assert.Equal(("", start.ToString("0.00")), (T("playLabel"), T("balanceLabel")));
        H.Until(() => GameObject.Find("alertBox") == null);
        H.Do("click Chip100");
        H.Do("click BetRegion");
        H.Do("click Deal");
        H.Until(() => GameObject.Find("Fold") != null);
        Assert.Equal(new[] { "9C", "9D" }, Dealt());
        Assert.Equal(start - 100, H.Server.Users.GetBalance("player1"));

        // Folding on the 9C and 9D tie returns half of the 100 main bet: start - 100 + 50 = start
        // - 50.
        H.Do("click Fold");
        H.Until(() => GameObject.Find("Rebet") != null);
        Assert.Equal((start - 50).ToString("0.00"), T("balanceLabel"));
        Assert.Equal(start - 50, H.Server.Users.GetBalance("player1"));
        Assert.Empty(EngineLoop.Errors);
    }
}
