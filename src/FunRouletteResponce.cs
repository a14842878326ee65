/*
 * Routes each incoming roulette socket message by its "en" event name to the FunRoulette scene
 * object, which does the actual handling. A true "err" flag marks the exit as user-initiated and
 * asks the server to close, so the later ROULETTE_CLOSE_GAME reply returns to the main menu. While
 * coins are being taken or collected, only close, claim and game-info events get through.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public class FunRouletteResponce : MonoBehaviour {

	internal void DataReceive(JSONObject data)
	{
		// ToString keeps the JSON quotes, so they are trimmed before names are compared.
		string evt = data.GetField ("en").ToString ().Trim ('"');
		var eventData = data.GetField ("data");
		if (evt != "hb"){
			Debug.Log ("event name -----" + evt);
			Debug.Log ("event data -----" + data.ToString ());
		}
		// Kept for FunRoulette.Start, which applies it when the reply came before the scene started.
		if (evt == "ROULETTE_GAME_INFO") SocketEventReceiver.Instance.joinData = eventData;
		
		if (data.HasField ("err"))
		{
			if (Boolean.Parse (data.GetField ("err").ToString ().Trim (Casino_Config.Inst.trim_char_arry)) == true) {
				FunRoulette.instance.isButtonClickExit = true;
				SocketHandler.Inst.SendData (SocketEventManager.Inst.ROULETTE_CLOSE_GAME ());
			}
		}
		
		
		if (FunRoulette.instance.wheelState == WHEEL_STATE.E_TakeCoins ||
			FunRoulette.instance.wheelState == WHEEL_STATE.E_CollectingCoins) {
			if (evt != "ROULETTE_CLOSE_GAME" && evt != "ROULETTE_CLAIM" && evt != "ROULETTE_GAME_INFO") {
				return;
			}
		}
		switch (evt) {
		case "ROULETTE_GAME_INFO":
			GS.Inst.LastScene_name = "Roulate_00";
			FunRoulette.instance.JOIN_ROULETTE_GAME (eventData);
			break;

		case  "ROULETTE_PLACE_BET":
			FunRoulette.instance.BetPlaceSuccess ();
			break;

		case "ROULETTE_START_SPIN":
			FunRoulette.instance.StartSpin (eventData);
			break;
		
		case "ROULETTE_CLOSE_GAME":
			// The same parsed chip balance goes into both stores so they stay in step.
			GS.Inst._userData.TotalChips = double.Parse (eventData.GetField ("Chips").ToString ().Trim (Casino_Config.Inst.trim_char_arry));
			NetworkManager.Instance.dRealChips= double.Parse (eventData.GetField ("Chips").ToString ().Trim (Casino_Config.Inst.trim_char_arry));

			// Clearing joinData here leaves FunRoulette.Start nothing to reapply after a
			// deliberate exit.
			if (FunRoulette.instance.isButtonClickExit == true) {
				GS.Inst.LastScene_name = "";
				SocketEventReceiver.Instance.joinData = null;
				UnityEngine.SceneManagement.SceneManager.LoadScene ("MainMenu");
			}
			break;
		
		case "ROULETTE_CLAIM":
			FunRoulette.instance.TakeSuccessfully ();
		break;
		}
		
	}
}
