/*
 * Drives the Blackjack scene as a player would, then checks on-screen text against the server's
 * own balance record. Each test stacks the cards it needs through Open, which fills Blackjack.Shoe
 * before logging in and entering the scene. Dispose empties that shoe so a later test never draws
 * leftover cards. Spots are addressed by number: 3 and 9 are the player's betting spots, 4 takes
 * the second hand of a split, and 15 is the dealer's deck. Cards, Result and the cardsTotal and
 * chipsTotal labels all pick a spot by that suffix.
 */
using System;
using System.Linq;
using GameServer;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Blackjack (scene "Blackjack", BJGameController over BJGameLogic), played from its lobby tile: chips on the
// spots, then hands dealt from the cards the test puts on top of the server's shoe.
public class BlackjackTests : IDisposable
{
    public void Dispose() => Blackjack.Shoe.Clear();

    /// <summary>
    /// A name that finds no object gives null from Find, so reading it here throws rather than
    /// giving empty text. Result guards against this with ?. where a missing object is expected.
    /// </summary>
    static string T(string name) => GameObject.Find(name).GetComponent<TMP_Text>().text;

    // The faces of a deck's cards, in the order dealt.
    static string Cards(int deck) => string.Join(" ", GameObject.Find("cards" + deck).GetComponentsInChildren<Image>().Select(i => i.sprite.name));

    /// <summary>
    /// Gives the sprite name of the spot's result badge, such as WIN or BURST, or null when the
    /// spot shows no result object.
    /// </summary>
    static string Result(int deck) => GameObject.Find("result" + deck)?.GetComponent<Image>().sprite.name;

    /// <summary>
    /// The shoe is filled before the scene opens so the first deal already uses it. The balance is
    /// read before entering so every check can measure its change from that start, and two frames
    /// run after the room join before the test acts.
    /// </summary>
    static double Open(params string[] shoe)
    {
        Blackjack.Shoe.Clear();
        Blackjack.Shoe.AddRange(shoe);
        H.Login();
        double start = H.Server.Users.GetBalance("player1");
        H.Open("Blackjack");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "Blackjack");
        H.Frames(2);
        return start;
    }

    [Fact]
    public void ChipsStackOnTheSelectedSpot_TopChipTakenBack_BalanceFollows_PanelsOpenAndClose()
    {
        double start = Open();

        // Chip100 lands on spot 3 because no spot has been chosen yet. Once BetPos9 is selected,
        // the 500 and 50 stack there to make 550, for 650 staked in all. So far only the shown
        // balance changes.
        H.Do("click Chip100");
        H.Do("click BetPos9");
        H.Do("click Chip500");
        H.Do("click Chip50");
        Assert.Equal(("100", "550"), (H.Text("chipsTotal3"), H.Text("chipsTotal9")));
        Assert.Equal(("650", (start - 650).ToString("0.00")), (T("playAmtLabel"), H.Text("txtBalance")));
        H.Frames(1);
        // One ChipAnimationScript exists for each of the three chips placed once a frame has run.
        Assert.Equal(3, GameObject.FindObjectsOfType<ChipAnimationScript>().Length);

        // A right click takes back the top chip of spot 9, the 50. That leaves 500 there and 600
        // staked in all.
        H.Do("click BetPos9 right");
        Assert.Equal(("500", "600", (start - 600).ToString("0.00")), (H.Text("chipsTotal9"), T("playAmtLabel"), H.Text("txtBalance")));
        // Nothing is sent: the server's balance stays.
        Assert.Equal(start, H.Server.Users.GetBalance("player1"));

        H.Do("click History");
        Assert.NotNull(GameObject.Find("historyPanel"));
        H.Frames(1);
        H.Do("click CloseHistory");
        Assert.Null(GameObject.Find("historyPanel"));
        H.Do("click Rules");
        H.Frames(1);
        H.Do("click CloseRules");
        Assert.Null(GameObject.Find("rulesPanel"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AChipAboveTheBalanceIsRefused()
    {
        double start = Open();
        // n is how many whole 1000 chips the balance covers. With a start of 2500, n is 2 and 2000
        // goes on spot 3. The next 1000 chip then meets a balance of 500 and is refused, so the
        // totals stay.
        int n = (int)(start / 1000);
        for (int i = 0; i < n; i++) H.Do("click Chip1000");
        H.Do("click Chip1000");
        Assert.Equal("Not enough balance", H.Text("AlertText"));
        Assert.Equal(((n * 1000).ToString(), (start - n * 1000).ToString("0.00")), (H.Text("chipsTotal3"), H.Text("txtBalance")));
    }

    [Fact]
    public void TwoSpotsDealt_OneHitsAndBusts_TheOtherStands_DealerDrawsTo17_WinAndBalanceAsTheServer_TableClears()
    {
        // Dealt in turn: 10S to spot 3, 9H to spot 9, 7C to the dealer, then 2D, 9S and the
        // dealer's hidden 5D. Spot 3's hit draws KC for 22. The dealer's 7 plus 5 then draws 5H to
        // reach 17.
        double start = Open("10S", "9H", "7C", "2D", "9S", "5D", "KC", "5H");
        // Chip100 goes to spot 3, and Chip50 to spot 9 once it is selected, 150 in all. The server
        // takes this only at the deal.
        H.Do("click Chip100");
        H.Do("click BetPos9");
        H.Do("click Chip50");
        H.Do("click Deal");
        Assert.Null(GameObject.Find("Deal"));
        H.Until(() => GameObject.Find("Hit") != null);
        // Spot 3 plays first; the dealer's second card lies face down.
        Assert.Equal(("10S 2D", "9H 9S", "7C emptyWLG"), (Cards(3), Cards(9), Cards(15)));
        Assert.Equal(("12", "18"), (H.Text("cardsTotal3"), H.Text("cardsTotal9")));
        Assert.NotNull(GameObject.Find("Stand"));
        Assert.NotNull(GameObject.Find("Double"));
        Assert.Null(GameObject.Find("Split"));
        Assert.Null(GameObject.Find("Insurance"));
        Assert.Equal(start - 150, H.Server.Users.GetBalance("player1"));

        H.Do("click Hit");
        H.Until(() => Result(3) == "BURST" && GameObject.Find("Stand") != null);
        // The turn passes to spot 9, whose pair may split.
        Assert.Equal("22", H.Text("cardsTotal3"));
        Assert.NotNull(GameObject.Find("Split"));
        H.Do("click Stand");
        H.Until(() => T("winAmtLabel") != "");
        Assert.Equal("7C 5D 5H", Cards(15));
        Assert.Equal(("17", "WIN", "BURST"), (H.Text("cardsTotal15"), Result(9), Result(3)));
        // Spot 9's 50 stake is paid even money, 100 back, while spot 3's bust pays nothing. So the
        // server ends at start - 150 + 100 = start - 50.
        Assert.Equal("100", T("winAmtLabel"));
        Assert.Equal(start - 50, H.Server.Users.GetBalance("player1"));
        Assert.Equal((start - 50).ToString("0.00"), H.Text("txtBalance"));

        // After the round the table clears by itself: spot 3 holds no card images and the play
        // amount is empty.
        H.Until(() => GameObject.Find("cards3").GetComponentsInChildren<Image>().Length == 0 && T("playAmtLabel") == "");
        Assert.Null(GameObject.Find("cardsTotal9"));
        H.Do("click Rebet");
        Assert.NotNull(GameObject.Find("Deal"));
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void APairSplitsIntoTheNextDeck_ADoubleDownDrawsOneCard_EachHandIsPaidOnItsStake()
    {
        // Dealt: 8S and 8H to spot 3 around the dealer's 6C and hidden 10D. The split moves 8H to
        // deck 4 with a second 100, then 3S and 2C go to 8S and 8H. The double draws 9D, and the
        // dealer's 16 draws 2D to 18.
        double start = Open("8S", "6C", "8H", "10D", "3S", "2C", "9D", "2D");
        H.Do("click Chip100");
        H.Do("click Deal");
        H.Until(() => GameObject.Find("Split") != null);
        H.Do("click Split");
        H.Until(() => GameObject.Find("Hit") != null);
        Assert.Equal(("8S 3S", "8H 2C"), (Cards(3), Cards(4)));
        Assert.Equal(("11", "10", "100"), (H.Text("cardsTotal3"), H.Text("cardsTotal4"), H.Text("chipsTotal4")));
        Assert.Equal((start - 200).ToString("0.00"), H.Text("txtBalance"));
        Assert.Null(GameObject.Find("Split"));

        // Doubling raises spot 3's stake to 200 and takes the balance to start - 300. The hand
        // draws exactly one card, and play moves on to deck 4, which is offered Hit again.
        H.Do("click Double");
        H.Until(() => GameObject.Find("Hit") != null);
        Assert.Equal(("8S 3S 9D", "20", "200"), (Cards(3), H.Text("cardsTotal3"), H.Text("chipsTotal3")));
        Assert.Equal((start - 300).ToString("0.00"), H.Text("txtBalance"));
        H.Do("click Stand");
        H.Until(() => T("winAmtLabel") != "");
        // Spot 3's 20 beats 18 and pays its doubled 200 at even money, 400 back. Deck 4's 10 loses
        // and shows no badge, so the server ends at start - 300 + 400 = start + 100.
        Assert.Equal(("18", "WIN", null), (H.Text("cardsTotal15"), Result(3), Result(4)));
        Assert.Equal("400", T("winAmtLabel"));
        Assert.Equal(start + 100, H.Server.Users.GetBalance("player1"));
        Assert.Equal((start + 100).ToString("0.00"), H.Text("txtBalance"));
        Assert.Empty(EngineLoop.Errors);
    }

    // Plays the dealt hand to its end, standing on each offer; then the table clears.
    static void PlayOut()
    {
        while (T("winAmtLabel") == "")
        {
            // Each wait ends on either a Stand offer or the result, so a turn that needs no
            // decision cannot hang the loop.
            H.Until(() => GameObject.Find("Stand") != null || T("winAmtLabel") != "");
            if (GameObject.Find("Stand") != null) H.Do("click Stand");
        }
        H.Until(() => GameObject.Find("cards3").GetComponentsInChildren<Image>().Length == 0 && T("playAmtLabel") == "");
    }

    [Fact]
    public void RebetStakesTheLastHandsStakesFromZero_ClearTakesEveryStakeBack()
    {
        // Two identical rounds of four cards: spot 3 gets 10S and 9H for 19 against the dealer's
        // 7C and 10D. Only one hand is dealt after the first, so these eight cards cover both.
        Open("10S", "7C", "9H", "10D", "10S", "7C", "9H", "10D");
        H.Do("click Chip100");
        H.Do("click Deal");
        PlayOut();
        // hand counts rounds from 2. Each pass checks a refused chip and the rebet. Only hand 2 is
        // dealt and played; hand 3 stops right after its rebet, so that rebet stays staked.
        for (int hand = 2; ; hand++)
        {
            // After a round, a new chip is refused with a prompt to rebet first.
            H.Do("click Chip10");
            Assert.Equal("Please Click On Rebet", H.Text("AlertText"));
            double before = H.Server.Users.GetBalance("player1");
            H.Do("click Rebet");
            // Rebet stakes exactly the last round's 100 on spot 3, not 100 on top of anything left
            // over. The shown balance drops by it before any deal.
            Assert.Equal(("100", (before - 100).ToString("0.00")), (H.Text("chipsTotal3"), H.Text("txtBalance")));
            if (hand == 3) break;
            H.Do("click Deal");
            H.Until(() => GameObject.Find("Stand") != null);
            // The server takes the rebet's stake only at the deal.
            Assert.Equal(before - 100, H.Server.Users.GetBalance("player1"));
            PlayOut();
        }
        // Clear takes the rebet's stakes back too, with chips on another spot; new chips start from zero.
        double balance = H.Server.Users.GetBalance("player1");
        H.Do("click BetPos9");
        H.Do("click Chip50");
        H.Do("click Clear");
        // Clear returns the rebet's 100 and the new 50 together, so the shown balance matches the
        // server's again.
        Assert.Equal(balance.ToString("0.00"), H.Text("txtBalance"));
        Assert.True(new[] { "chipsTotal3", "chipsTotal9", "Deal", "Clear" }.All(n => GameObject.Find(n) == null));
        H.Do("click BetPos3");
        H.Do("click Chip10");
        // The total is 10, not 110: the cleared stakes do not come back with the new chip.
        Assert.Equal("10", H.Text("chipsTotal3"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ARebetTheBalanceCantCoverIsDropped_ThePlayerBetsAfresh()
    {
        // The dealer's 20 beats the player's 19: the stake of 3000 is lost.
        double start = Open("10S", "10C", "9H", "10D");
        // 3000 goes on spot 3. The refused rebet below holds only while start - 3000 is under
        // 3000, that is, a starting balance under 6000.
        for (int i = 0; i < 3; i++) H.Do("click Chip1000");
        H.Do("click Deal");
        PlayOut();
        H.Do("click Rebet");
        Assert.Equal(("Not enough balance", (start - 3000).ToString("0.00")), (H.Text("AlertText"), H.Text("txtBalance")));
        // A refused rebet stakes nothing, so Deal stays hidden, and a plain chip then starts spot
        // 3 from zero.
        Assert.Null(GameObject.Find("Deal"));
        H.Do("click Chip1000");
        Assert.Equal("1000", H.Text("chipsTotal3"));
    }
}
