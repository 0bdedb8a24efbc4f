/*
 * Interacting walks the player over, faces the officer, zooms in and starts his talk tree
 * directly, with no spoken greeting first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class CharacterOldCop : CharacterScript<CharacterOldCop> {

	IEnumerator OnInteract() {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		D.TalkToOldCop.Start();
		yield return E.Break;
	}

}
