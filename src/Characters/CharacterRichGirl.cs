/*
 * Interacting walks the player over and zooms in. The character says one fixed line, and then her
 * talk tree starts without the shared intro.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class CharacterRichGirl : CharacterScript<CharacterRichGirl> {

	IEnumerator OnInteract() {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return C.RichGirl.Say("Yes? Gosh, I can barely hear you with that noise.", 0);
		D.TalkToRichGirl.Start();
		yield return E.Break;
	}

}
