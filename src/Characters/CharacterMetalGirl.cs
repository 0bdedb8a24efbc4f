/*
 * MetalGirl's script: clicking her walks to and faces the clicked spot, sets the dialog zoom,
 * plays a greeting and then starts the TalkToMetalGirl dialog.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterMetalGirl : CharacterScript<CharacterMetalGirl>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return C.MetalGirl.Say("Hi!",0);
		D.TalkToMetalGirl.Start();
		yield break;
	}	
}
