/*
 * Interacting walks the player over, faces the character, zooms in and opens her talk tree
 * directly, with no greeting line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class CharacterTess : CharacterScript<CharacterTess> {

	IEnumerator OnInteract() {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		D.TalkToTess.Start();
		yield return E.Break;
	}
}
