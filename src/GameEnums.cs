/// <summary>
/// The enums the card and dice tables share: Blackjack's actions, deck states and hand results, and
/// the UI elements of the Dice Twister and SicBo views, each looked up by name.
/// </summary>
public class GameEnums
{
    // Blackjack's actions; the server names a hand's valid actions by these values.
    public enum BJAction { NONE, DEAL, DOUBLEDOWN, HIT, STAND, SPLIT, INSURANCE }

    public enum DeckStatus { IN_LOOP }

    public enum BJResult { UNKNOWN, WIN, BURST }

    public enum DiceTwisterElements
    {
        AlertBox, Btn_ClearBet, Btn_DoubleBet, Btn_GameRules, Btn_History, Btn_LeaveRoom, Btn_PlayGame, Btn_Rebet, Btn_Refresh,
        Lbl_AlertMsg, Lbl_Balance, Lbl_BetAmt, Lbl_HandId, Lbl_MaxBet, Lbl_MinBet, Lbl_PlayerName, Lbl_WinAmt, Lbl_WinMsg, WinScreen, looseScreen
    }

    public enum SicBoElements
    {
        AlertBox, Btn_ClearBet, Btn_DoubleBet, Btn_GameRules, Btn_History, Btn_LeaveRoom, Btn_PlayGame, Btn_Rebet, Btn_Redo, Btn_Refresh, Btn_Undo,
        Lbl_AlertMsg, Lbl_Balance, Lbl_BetAmt, Lbl_HandId, Lbl_PlayerName, Lbl_Score, Lbl_WinAmt, Lbl_WinMsg, WinScreen
    }
}
