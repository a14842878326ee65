using UnityEngine;

/// <summary>
/// The strip of the last ten results. Each entry of last_win_cards is "number|reward"; entry i
/// goes to the i-th Roullate_0_HistList child, so the last entry is the newest result.
/// </summary>
public class Roullate_0_10Card_History : MonoBehaviour
{
    public static Roullate_0_10Card_History Inst;
    [SerializeField] private Roullate_0_HistList[] HistList;
    /// <summary>
    /// Marker shown on a result that came with a reward other than "0".
    /// </summary>
    [SerializeField] private Sprite X_Sprite;

    void Awake()
    {
        Inst = this;
        HistList = GetComponentsInChildren<Roullate_0_HistList>();
    }

    public void SET_HISTO(JSONObject data)
    {
        JSONObject cards = data.GetField("last_win_cards");
        for (int i = 0; i < cards.Count && i < HistList.Length; i++)
        {
            string[] card = cards[i].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|');
            HistList[i].TxtMyNumber.text = card[0];
            if (card.Length > 1 && card[1] != "0")
            {
                HistList[i].OPEN_X_IMAGE(X_Sprite);
            }
            else
            {
                HistList[i].HIDE_X_IMAGE();
            }
        }
    }
}
