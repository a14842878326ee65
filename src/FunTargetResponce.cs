/*
 * Routes each decoded socket message for the wheel game to the FunTargetScript instance by its
 * event name, read from "en", with the payload in "data". Error replies set the exit flag and send
 * a close request. While coins are being taken or collected, only close, claim and game-info
 * events get through. A close reply updates the chip totals and leaves for the main menu only if
 * the exit flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FunTargetResponce : MonoBehaviour
{
    internal void DataReceive(JSONObject data)
    {
        // Trim removes any leading or trailing double quotes from the serialized value before it
        // is compared.
        string eventname = data.GetField("en").ToString().Trim('"');
        JSONObject eventobj = data.GetField("data");
        if (eventname != "hb")
        {
            Debug.Log("event name -----" + eventname);
            Debug.Log("event data -----" + data.ToString());
        }
        // Kept for FunTargetScript.Start, which applies it when the reply came before the scene
        // started.
        if (eventname == "SINGLE_CHANCE_3D_ONE_GAME_INFO") SocketEventReceiver.Instance.joinData = eventobj;

        if (data.HasField("err"))
        {
            // bool.Parse throws unless the trimmed text reads true or false. The flag is set
            // before the close request, so the matching close reply loads MainMenu.
            if (bool.Parse(data.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
            {
                FunTargetScript.instance.isButtonClickExit = true;
                SocketHandler.Inst.SendData(SocketEventManager.Inst.FUN_CLOSE_GAME());
            }
        }

        // Other events in these states, such as a spin start, are dropped rather than deferred.
        if (FunTargetScript.instance.weelState == WHEEL_STATE.E_TakeCoins || FunTargetScript.instance.weelState == WHEEL_STATE.E_CollectingCoins)
        {
            if (eventname != "SINGLE_CHANCE_3D_ONE_CLOSE_GAME"
                && eventname != "SINGLE_CHANCE_3D_ONE_CLAIM"
                && eventname != "SINGLE_CHANCE_3D_ONE_GAME_INFO")
                return;
        }
        switch (eventname)
        {
            case "SINGLE_CHANCE_3D_ONE_PLACE_BET":
                FunTargetScript.instance.BetPlaceSuccess();
                break;
            case "SINGLE_CHANCE_3D_ONE_GAME_INFO":
                GS.Inst.LastScene_name = "FunTarget";
                FunTargetScript.instance.JOIN_FT_GAME(eventobj);
                break;
            case "SINGLE_CHANCE_3D_ONE_START_SPIN":
                FunTargetScript.instance.StartWheelSpin(eventobj);
                break;
            case "SINGLE_CHANCE_3D_ONE_CLOSE_GAME":
                // double.Parse throws if the trimmed Chips value is not numeric.
                GS.Inst._userData.TotalChips = double.Parse(eventobj.GetField("Chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                NetworkManager.Instance.dRealChips = double.Parse(eventobj.GetField("Chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                if (FunTargetScript.instance.isButtonClickExit)
                {
                    GS.Inst.LastScene_name = "";
                    // Clearing the saved reply means FunTargetScript.Start has no join data to
                    // apply after leaving.
                    SocketEventReceiver.Instance.joinData = null;
                    SceneManager.LoadScene("MainMenu");
                }
                break;
            case "SINGLE_CHANCE_3D_ONE_CLAIM":
                FunTargetScript.instance.TakeSuccessfully();
                break;
        }
    }
}
