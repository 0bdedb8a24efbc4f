/*
 * Handles clicks and item use on the receptionist. Interacting runs the shared intro before the
 * talk tree. Using the bribe skill opens the talk tree and jumps to its bribe choice. The
 * intoxicated cake is handed off to a routine on that dialog's script. Any other item gets the
 * shared refusal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class CharacterReceptionist : CharacterScript<CharacterReceptionist> {

	IEnumerator OnInteract() {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Receptionist, D.TalkToReceptionist);
		yield return E.Break;
	}

	IEnumerator OnUseInv(IInventory item) {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// The bribe skill is checked before the cake, so the bribe path wins if both happen to be
		// active.
		if (I.SkillBribe.Active) {
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Okay, let me bribe you a little.", 512);
			C.Player.AnimPrefix = "";
			D.TalkToReceptionist.Start();
			// The tree is started first so the bribe choice acts on an open dialog; this call is
			// not yielded on, unlike the cake branch below.
			D.TalkToReceptionist.GetScript<DialogTalkToReceptionist>().BribeChoice();

		} else if (I.IntoxicatedBirthdayCake.Active) {
			yield return D.TalkToReceptionist.GetScript<DialogTalkToReceptionist>().GiveIntoxicatedBirthdayCake();

		} else {
			yield return Globals.UnhandledItemToCharacter(C.Receptionist);
		}
		yield return E.Break;
	}

}
