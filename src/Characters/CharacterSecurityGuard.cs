/*
 * Interacting walks the player over and zooms in. The shared intro then plays before the guard's
 * talk tree opens; there is no item handler here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class CharacterSecurityGuard : CharacterScript<CharacterSecurityGuard> {

	IEnumerator OnInteract() {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.SecurityGuard, D.TalkToSecurityGuard);
		yield return E.Break;
	}

}
