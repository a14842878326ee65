using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the report list: a day's total play and win.
/// </summary>
public class Roullate_0_PFB_Report : MonoBehaviour
{
    [SerializeField] private Text TxtDate, TxtPlay, TxtWin;

    /// <summary>
    /// Reads one entry of game_lists: date, total_bet_amount and win_amount.
    /// </summary>
    public void SET_DATA(JSONObject data)
    {
        TxtDate.text = data.GetField("date").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtPlay.text = data.GetField("total_bet_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtWin.text = data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    }
}
