/*
 * Dispatches server messages for the zero roulette game to the game's manager singletons.
 * DataReceive reads the event name from the "en" key and the payload from the "data" key. It then
 * switches on the name, and each case either forwards the payload to Roullate_0_Manager or
 * Roullate_0_GameInfo_Manager or updates their state directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class FunRouletteZeroResponce : MonoBehaviour
{

    internal void DataReceive(JSONObject data)
    {
        // The event name arrives as a quoted JSON string, so the quotes are trimmed before
        // matching. A name that matches no case is ignored.
        string _Event = data["en"].ToString().Trim('"');
        JSONObject data_obj = data["data"];
        switch (_Event)
        {
            case "ROULETTE_ZERO_GAME_INFO":
                // Marks this scene as the last one before rejoining an in-progress game. The
                // close-game case clears the mark again.
                GS.Inst.LastScene_name = "Roulate_0";
                Roullate_0_Manager.Inst.JOIN_OLD_GAME(data_obj);
                break;

            case "ROULETTE_ZERO_INIT_GAME":
                Roullate_0_Manager.Inst.START_NEW_ROUND(data_obj);
                break;

            case "ROULETTE_ZERO_GAME_TIMER_START":
                Roullate_0_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                Roullate_0_Manager.Inst.START_MAIN_TIMER(data_obj);
                break;

            case "ROULETTE_ZERO_PLACE_BET":
                // bool.Parse throws unless the trimmed err value reads true or false. The UI
                // updates below run only when err is false.
                bool placebet_Err = bool.Parse(data["err"].ToString().Trim(Casino_Config.Inst.trim_char_arry));
                if (!placebet_Err)
                {
                    Roullate_0_Manager.Inst.AdminTxtImage.sprite = Roullate_0_Manager.Inst.AdminTxtSprites[2];
                    Roullate_0_Manager.Inst.AdminTxtAnimation.Play("AlrtActiveAnimation");
                    // The same trimmed ticket id is both displayed and kept as the current hand
                    // id.
                    Roullate_0_Manager.Inst.TxtHandId.text = data_obj["ticket_id"].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    Roullate_0_Manager.Inst.handId = data_obj["ticket_id"].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }
                break;

            case "ROULETTE_ZERO_REPEAT_BET":
                bool Repeat_Err = bool.Parse(data["err"].ToString().Trim(Casino_Config.Inst.trim_char_arry));
                break;

            case "ROULETTE_ZERO_START_SPIN":
                Roullate_0_Manager.Inst.START_SPIN(data_obj);
                break;

            case "ROULETTE_ZERO_WINNER_DECLARE":
                bool aa = Roullate_0_Manager.Inst.Take;
                Roullate_0_Manager.Inst.WINNING_SCREEN(data_obj);
                break;
            case "ROULETTE_ZERO_WIN":
                Roullate_0_Manager.Inst.CONGO_WINNING(data_obj);
                break;

            case "ROULETTE_ZERO_LOSE":
                Roullate_0_Manager.Inst.Take = false;
                break;

            case "ROULETTE_ZERO_CANCEL_BET":
                break;
            case "ROULETTE_ZERO_CLOSE_GAME":
                // The player goes back to the main menu only when the exit was started through the
                // exit button. Otherwise the scene stays loaded.
                if (Roullate_0_Manager.Inst.isButtonClickExit)
                {
                    GS.Inst.LastScene_name = "";
                    SceneManager.LoadScene("MainMenu");
                }
                break;
            case "ROULETTE_ZERO_GAME_HISTORY":
                Roullate_0_GameInfo_Manager.Inst.GAME_HISTORY_DATA_SET(data_obj);
                break;
            case "ROULETTE_ZERO_REPORT":
                Roullate_0_GameInfo_Manager.Inst.GAME_REPORT_DATA_SET(data_obj);
                break;
            case "ROULETTE_ZERO_CLAIM":
                break;
            case "ROULETTE_ZERO_ALL_CLAIM":
                break;
        }
    }

}
