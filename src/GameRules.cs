/*
 * Collects the payout labels under payoutDetails once, ordered by object name, and then writes a
 * list of payouts into them by position. Sic Bo scenes find the labels through SicboUiElement
 * components, and all other scenes through UiElement.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class GameRules : MonoBehaviour {
	public Transform payoutDetails;
	Text[] lblPayouts;

	void Awake() {
		if (payoutDetails != null) {
			if (!Application.loadedLevelName.Equals("SicBo") && !Application.loadedLevelName.Trim().Equals("SicBoTimer"))
			{
				UiElement[] ucBets = payoutDetails.GetComponentsInChildren<UiElement>();
				lblPayouts = ucBets.Select (item => item.GetComponent<Text>()).ToArray();	
			}
			else
			{
				SicboUiElement[] ucBets = payoutDetails.GetComponentsInChildren<SicboUiElement>();
				lblPayouts = ucBets.Select (item => item.GetComponent<Text>()).ToArray();	
			}
			// Sorting by name decides which label receives payouts[i].
			Array.Sort(lblPayouts, delegate(Text lbl1, Text lbl2) {
				return lbl1.name.CompareTo(lbl2.name);
			});
		}
	}
	public void UpdatePayoutDetails(List<double> payouts)
    {
		for (int i = 0; i < payouts.Count; i++) {
            try
            {
                // Shows ten times the payout with two decimals, so 1.5 becomes "15.00"; a failure
                // on one entry is logged and the remaining entries are still written.
                lblPayouts[i].text = (10 * payouts[i]).ToString("F2");
            }catch(Exception ex)
            {
                Debug.Log("exception coming " + ex.Message);
            }
		}
	}
}
