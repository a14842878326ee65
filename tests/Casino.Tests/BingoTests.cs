/*
 * Each test swaps the server's Bingo.Rng for a fixed Draws list before Open and Start, and may
 * lower StarsForJackpot. It then stakes by clicking tickets and checks both the scene's labels and
 * the balance the server holds. Dispose resets both statics after every test, so later tests play
 * with random draws and a 10-star jackpot.
 */
using System;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Bingo, played from the scene after a login. The server draws from a fixed list: the numbers, then the double-up card.
public class BingoTests : IDisposable
{
    /// <summary>
    /// Next ignores max and hands out the list in order, wrapping with the modulo: Draws(1, 2, 3)
    /// gives 1, 2, 3, then 1 again.
    /// </summary>
    sealed class Draws : System.Random
    {
        readonly int[] d;
        int i;
        public Draws(params int[] d) { this.d = d; }
        public override int Next(int max) => d[i++ % d.Length];
    }

    /// <summary>
    /// xUnit calls this after each test; the statics it resets are shared with every other test.
    /// </summary>
    public void Dispose()
    {
        Bingo.Rng = new System.Random();
        Bingo.StarsForJackpot = 10;
    }

    /// <summary>
    /// Waits until the balance label matches the server's balance, so the returned start is the
    /// base for every later sum.
    /// </summary>
    static double Open()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open("Bingo");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "Bingo");
        double start = H.Server.Users.GetBalance("player1");
        H.Until(() => H.Text("balanceLabel") == string.Format("{0:0.00}", start));
        return start;
    }

    /// <summary>
    /// A cell counts as marked when its Image is enabled.
    /// </summary>
    static bool Marked(string cell) => GameObject.Find(cell).GetComponent<Image>().enabled;

    [Fact]
    public void Bingo_StakesOnTickets_StartDrawsFive_ATicketWins_DoubledOnBig_Taken()
    {
        // 1, 2, 3 fill three cells of ticket 1's top row; ticket 2 has no row of three. The card is the jack of hearts.
        Bingo.Rng = new Draws(1, 2, 3, 10, 20, 10, 1);
        double start = Open();
        H.Do("click table1");
        H.Do("click table1");
        H.Do("click table2");
        Assert.Equal("3", H.Text("betLableOne"));
        Assert.Equal("5", H.Text("paidAmt"));
        Assert.Equal(string.Format("{0:0.00}", start - 5), H.Text("balanceLabel"));

        H.Do("click Start");
        H.Until(() => H.Text("winLabel") == "15", 10);
        Assert.Equal(new[] { "15", "0" }, new[] { H.Text("WinAmtLable1"), H.Text("WinAmtLable2") });
        Assert.True(Marked("Ticket1/1") && Marked("Ticket1/20") && Marked("Ticket6/3") && !Marked("Ticket1/4"));
        // The 15 won stays on the win label; it is not yet in the balance here or on the server.
        Assert.Equal(string.Format("{0:0.00}", start - 5), H.Text("balanceLabel"));
        Assert.Equal(start - 5, H.Server.Users.GetBalance("player1"));

        // Big on the jack doubles the win, which is then taken.
        H.Do("click Big");
        H.Until(() => H.Text("winLabel") == "30", 10);
        Assert.Equal("JH", GameObject.Find("Card").GetComponent<Image>().sprite.name);
        H.Do("click Take");
        // The doubled 30 is added to the start - 5 left after staking: start + 25.
        H.Until(() => H.Text("balanceLabel") == string.Format("{0:0.00}", start + 25), 10);
        Assert.Equal("0", H.Text("winLabel"));
        Assert.Equal(start + 25, H.Server.Users.GetBalance("player1"));
        Assert.NotNull(GameObject.Find("Start"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void Bingo_AWinThatCompletesTheStars_OffersTheJackpot_TakenBeforeTheWin()
    {
        Bingo.StarsForJackpot = 1;
        Bingo.Rng = new Draws(1, 2, 3, 10, 20);
        double start = Open();
        H.Do("click table1");
        H.Do("click Start");
        H.Until(() => GameObject.Find("Jackpot") != null, 10);
        Assert.Null(GameObject.Find("Take"));
        // The win label holds the jackpot pool plus the ticket's win of 10, so the pool is that
        // label minus 10.
        double pool = double.Parse(H.Text("winLabel")) - 10;
        Assert.True(pool >= 1000);

        // The pool is paid first; the ticket's 10 stays in play until taken.
        H.Do("click Jackpot");
        H.Until(() => GameObject.Find("Take") != null, 10);
        Assert.Equal("10", H.Text("winLabel"));
        // The single table1 click cost 2, and the pool is paid at once, while the ticket's 10
        // waits.
        Assert.Equal(string.Format("{0:0.00}", start - 2 + pool), H.Text("balanceLabel"));
        H.Do("click Take");
        // Take adds the ticket's 10 to start - 2 + pool, giving start + 8 + pool.
        H.Until(() => H.Text("balanceLabel") == string.Format("{0:0.00}", start + 8 + pool), 10);
        Assert.Equal(start + 8 + pool, H.Server.Users.GetBalance("player1"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void Bingo_ALosingDraw_EndsTheHand_StartPlaysTheSameStakesAgain()
    {
        // One number on each of ticket 1's rows: no win.
        Bingo.Rng = new Draws(1, 7, 13, 19, 25);
        double start = Open();
        H.Do("click table1");
        H.Do("click table1");
        H.Do("click Start");
        H.Until(() => GameObject.Find("Start") != null, 10);
        Assert.Equal("0", H.Text("winLabel"));
        Assert.Null(GameObject.Find("Take"));
        Assert.Equal(string.Format("{0:0.00}", start - 3), H.Text("balanceLabel"));

        H.Do("click Start");
        H.Until(() => GameObject.Find("Start") != null, 10);
        Assert.Equal("3", H.Text("betLableOne"));
        // The second Start takes the same 3 again without any clicks on the tickets: start - 6.
        Assert.Equal(string.Format("{0:0.00}", start - 6), H.Text("balanceLabel"));
        Assert.Equal(start - 6, H.Server.Users.GetBalance("player1"));

        // Chips added from outside come with the next refreshChips, and Refresh adds them to the table's balance.
        H.Server.Users.TopUp("player1", 100);
        NetworkManager.sfs.Send(new Sfs2X.Requests.ExtensionRequest("getchips", new Sfs2X.Entities.Data.SFSObject()));
        // The top-up of 100 added to start - 6 makes start + 94.
        H.Until(() => NetworkManager.Instance.DRealChips == start + 94);
        H.Do("click Refresh");
        Assert.Equal(string.Format("{0:0.00}", start + 94), H.Text("balanceLabel"));
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }
}
