/*
 * Holds static string events for bet selection and row selection. The raising methods use ?. so
 * they do nothing when there are no subscribers, and the clear methods drop every subscriber at
 * once.
 */
using UnityEngine;

public class Roullate_0_EventSystem : MonoBehaviour
{
    public static Roullate_0_EventSystem Inst;
    
	public static event System.Action<string> BetSelect_Roullate0;
    public static event System.Action<string> Game_History_Row_Selected;
    public static event System.Action<string> Game_Report_Row_Selected;
    void Start()
    {
        Inst = this;
    }
    public static void SELECTED_HISTORY_ROW(string nameselected)
    {
        Game_History_Row_Selected?.Invoke(nameselected);
    }
    public static void SelectedBET_Roullate0(string nameselected)
    {
        BetSelect_Roullate0?.Invoke(nameselected);
    }
    /// <summary>
    /// Setting the events to null also removes handlers that other objects added, so any subscriber
    /// that still needs an event must subscribe again.
    /// </summary>
    public void EVENT_SYSTEM_CLEAR()
    {
        Game_History_Row_Selected = null;
        Game_Report_Row_Selected = null;
    }
    public void BET_SYSTEM_CLEAR()
    {
        BetSelect_Roullate0 = null;
    }
}
