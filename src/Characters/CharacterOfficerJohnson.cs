/*
 * Interacting walks the player over and zooms in for dialogue. The officer says one fixed
 * greeting, and then his talk tree starts, without the shared intro used by other characters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class CharacterOfficerJohnson : CharacterScript<CharacterOfficerJohnson> {

	IEnumerator OnInteract() {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return C.OfficerJohnson.Say("Yep. How may I help you?", 0);
		D.TalkToOfficerJohnson.Start();
		yield return E.Break;
	}

}
