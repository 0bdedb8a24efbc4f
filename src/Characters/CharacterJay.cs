/*
 * Jay's script: clicking him walks to and faces the clicked spot, sets the dialog zoom, then hands
 * Jay and the TalkToJay dialog to Globals.NosferatuIntro.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterJay : CharacterScript<CharacterJay>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Jay, D.TalkToJay);
		yield break;
	}
}
