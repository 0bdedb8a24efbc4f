/*
 * Offers the end-of-game choice at the taxi. Leaving runs the main street's departure sequence,
 * while waiting simply closes the dialog. Either way, OnStop resets the dialog zoom.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class DialogEndGameTaxi : DialogTreeScript<DialogEndGameTaxi> {

	public IEnumerator OnStart() {
		// The option IDs "Leave" and "Wait" pair with OptionLeave and OptionWait below; the third
		// argument picks the talk animation prefix for the spoken choice.
		D.Current.SetDialogOption("Leave", SystemText.Localize("Leave Santa Monica forever.", 1935), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Wait", SystemText.Localize("Wait, I have things to do in Santa Monica.", 1936), GlobalScript.TalkPrefix.Surprise.ToString()); 
		yield return E.Break;
	}

	IEnumerator OptionLeave(IDialogOption option) {
		// The departure sequence is awaited in full before the dialog is stopped.
		yield return R.MainStreet.GetScript<RoomMainStreet>().TaxiLeavesSantaMonica();
		Stop();
		yield return E.Break;
	}

	IEnumerator OptionWait(IDialogOption option) {
		Stop();
		yield return E.Break;
	}

	public IEnumerator OnStop() {
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

}
