using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One ticket row of the game history list. Clicking it selects the ticket for claim and cancel
/// and fills the details box.
/// </summary>
public class Roullate_0_PFB_History : MonoBehaviour
{
    [SerializeField] private Text TxtTicketID, TxtGameID, TxtPlay, TxtWin, TxtResult;
    [SerializeField] private Image RowImage;
    [SerializeField] private Color SelectedColor = Color.yellow, NormalColor = Color.white;
    string Data_ID, TicketID;
    JSONObject MyData;

    private void OnEnable()
    {
        Roullate_0_EventSystem.Game_History_Row_Selected += IM_SELECTED;
    }

    private void OnDisable()
    {
        Roullate_0_EventSystem.Game_History_Row_Selected -= IM_SELECTED;
    }

    /// <summary>
    /// Reads one entry of game_lists: _id, ticket_id, game_id, total_bet_amount, win_amount and
    /// result_card.
    /// </summary>
    public void SET_DATA(JSONObject data)
    {
        MyData = data;
        Data_ID = data.GetField("_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TicketID = data.GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtTicketID.text = TicketID;
        TxtGameID.text = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtPlay.text = data.GetField("total_bet_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtWin.text = data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtResult.text = data.GetField("result_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    }

    public void ON_ROW_Click()
    {
        Roullate_0_GameInfo_Manager.Inst.SelectedRow_DATA_ID = Data_ID;
        Roullate_0_GameInfo_Manager.Inst.SelectedRow_TicketID = TicketID;
        Roullate_0_GameInfo_Manager.Inst.SET_DetailsPAGE(TicketID, TxtGameID.text, TxtPlay.text, TxtWin.text, TxtResult.text, MyData);
        Roullate_0_EventSystem.SELECTED_HISTORY_ROW(TicketID);
    }

    // Every row hears the selection; only the clicked one stays highlighted.
    void IM_SELECTED(string ticketID)
    {
        RowImage.color = ticketID == TicketID ? SelectedColor : NormalColor;
    }
}
