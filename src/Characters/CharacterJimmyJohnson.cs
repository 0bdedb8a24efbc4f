/*
 * Jimmy Johnson's script: clicking him walks to and faces the clicked spot, sets the dialog zoom,
 * then hands him and the TalkToJimmyJohnson dialog to Globals.NosferatuIntro.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterJimmyJohnson : CharacterScript<CharacterJimmyJohnson>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.JimmyJohnson, D.TalkToJimmyJohnson);
		yield break;
	}
}
