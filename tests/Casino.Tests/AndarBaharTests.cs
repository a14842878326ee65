using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AndarBaharTests
{
    static string Card(Image i) => i.sprite.texture.name;

    static List<Image> Dealt() => GameObject.Find("Cards").GetComponentsInChildren<Image>().ToList();

    // Waits for the hand to be dealt, until the last (highlighted) card, whose rank is the dealer card's; the winning
    // side's stake comes back doubled, on the table and on the server, and the result leads the past results.
    static (string side, string dealer, double balance) Hand(double andar, double bahar, double staked)
    {
        string before = H.Text("previousResultText");
        H.Until(() => Dealt().Count > 0, 15);
        string dealer = Card(GameObject.Find("houseCard").GetComponent<Image>());
        H.Until(() => Dealt().Any(i => i.color == Color.green), 40);
        List<string> cards = Dealt().Select(Card).ToList();
        string side = cards.Count % 2 == 1 ? "Bahar" : "Andar";
        Assert.Equal(dealer.Substring(0, dealer.Length - 1), cards.Last().Substring(0, cards.Last().Length - 1));
        double win = 2 * (side == "Andar" ? andar : bahar);
        H.Until(() => H.Text("WinAmountText") != "", 10);
        Assert.Equal(win.ToString(), H.Text("WinAmountText"));
        Assert.Equal((staked + win).ToString("0.00"), H.Text("balanceText"));
        Assert.Equal(staked + win, H.Server.Users.GetBalance("player1"));
        H.Until(() => H.Text("previousResultText") != before, 10);
        return (side, dealer, staked + win);
    }

    // The next hand opens with its countdown, and Rebet is offered.
    static void Opened() => H.Until(() => GameObject.Find("Rebet").GetComponent<Button>().interactable && H.Text("Countdown") != "", 40);

    // The lobby's room for this game has no name, so the scene is loaded directly after the login.
    static void Join(string user, string pass)
    {
        GameServer.AndarBahar.BetSeconds = 8;
        H.Login(user, pass);
        H.Open("AndarBaharTimer");
        H.Until(() => H.Scene == "AndarBaharTimer" && GameObject.Find("Countdown") != null && H.Text("Countdown") != "");
        H.Frames(2);
    }

    [Fact]
    public void BetsOnBothSidesAreDealtAndTheWinningSidePaidThenLeave()
    {
        Join("player1", "secret1");
        Assert.Equal("5000.00", H.Text("balanceText"));
        string before = H.Text("previousResultText");
        Assert.Equal(10, before.Split("  ").Length);
        H.Do("click 100");
        H.Do("click Andar");
        H.Do("click 50");
        H.Do("click Bahar");
        Assert.Equal(("150", "4850.00"), (H.Text("playAmountText"), H.Text("balanceText")));

        // The stakes go out in the red zone; then the dealer's card stays up while the cards are dealt, Bahar first,
        // until the last (highlighted) one.
        H.Until(() => H.Server.Users.GetBalance("player1") == 4850, 15);
        Assert.True(int.Parse(H.Text("Countdown")) <= 3);
        var (side, dealer, balance) = Hand(100, 50, 4850);
        var results = H.Text("previousResultText").Split("  ");
        Assert.Equal(side + "-" + dealer, results[0]);
        Assert.Equal(before.Split("  ").SkipLast(1), results.Skip(1));

        // The next hand: Rebet stakes the same bets again, and they go to the server with the hand.
        Opened();
        H.Do("click Rebet");
        Assert.Equal(("150", (balance - 150).ToString("0.00")), (H.Text("playAmountText"), H.Text("balanceText")));
        H.Until(() => H.Server.Users.GetBalance("player1") == balance - 150, 15);
        balance = Hand(100, 50, balance - 150).balance;

        // The hand after that takes a fresh chip; Clear gives back that chip alone, and it is taken again.
        Opened();
        H.Do("click 10");
        H.Do("click Bahar");
        H.Do("click Clear");
        Assert.Equal(("", balance.ToString("0.00")), (H.Text("playAmountText"), H.Text("balanceText")));
        H.Do("click 10");
        H.Do("click Bahar");
        Assert.Equal(("10", (balance - 10).ToString("0.00")), (H.Text("playAmountText"), H.Text("balanceText")));
        Assert.Equal(new[] { "10" }, Object.FindObjectsOfType<Image>().Where(i => i.name == "PlacedChip(Clone)" && i.gameObject.activeInHierarchy).Select(i => i.sprite.name));
        H.Until(() => H.Server.Users.GetBalance("player1") == balance - 10, 15);
        balance = Hand(0, 10, balance - 10).balance;

        // Rebet then stakes that hand's chip alone.
        Opened();
        H.Do("click Rebet");
        Assert.Equal(("10", (balance - 10).ToString("0.00")), (H.Text("playAmountText"), H.Text("balanceText")));
        H.Until(() => H.Server.Users.GetBalance("player1") == balance - 10, 15);
        Hand(0, 10, balance - 10);

        H.Until(() => GameObject.Find("Exit").GetComponent<Button>().interactable);
        H.Leave("click Exit");
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ABetOverTheBalanceIsRefused()
    {
        Join("player2", "secret2");
        H.Do("click 1000");
        H.Do("click Andar");
        H.Do("click Andar");
        H.Do("click Andar");
        Assert.Equal("Insufficient Balance To Place Bet", H.Text("alertText"));
        Assert.Equal(("2000", "500.00"), (H.Text("playAmountText"), H.Text("balanceText")));
        // Leaving before the red zone sends no stake.
        H.Until(() => GameObject.Find("Exit").GetComponent<Button>().interactable);
        H.Do("click Exit");
        H.Until(() => H.Scene == "MainMenu");
        H.Frames(10);
        Assert.Equal(2500, H.Server.Users.GetBalance("player2"));
        Assert.Empty(EngineLoop.Errors);
    }
}
