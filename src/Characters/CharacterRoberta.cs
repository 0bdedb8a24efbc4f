/*
 * Handles clicks and item use on one character. Interacting runs the shared intro before her talk
 * tree. Handing over bleach trades it for a book, and any other item gets the shared refusal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class CharacterRoberta : CharacterScript<CharacterRoberta> {

	IEnumerator OnInteract() {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Roberta, D.TalkToRoberta);
		yield return E.Break;
	}

	IEnumerator OnUseInv(IInventory item) {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// No quest gate applies, so bleach works whenever it is the active item. One bleach is
		// removed and one Book1 added, with a use animation for each hand-over.
		if (I.Bleach.Active) {
			yield return C.Player.PlayAnimation("Use");
			I.Bleach.Remove(1);
			yield return C.Roberta.Say("Thanks! It's offensive and useful at the same time.", 13);
			yield return C.Roberta.Say("Here, let me give you something in return. Food for thought.", 14);
			yield return C.Player.PlayAnimation("Use");
			I.Book1.Add(1);

		} else {
			yield return Globals.UnhandledItemToCharacter(C.Roberta);
		}
		yield return E.Break;
	}

}
