/*
 * Handles clicks and item use on one character. Interacting runs the shared intro before his talk
 * tree. During the drug quest, the jar is swapped for a magazine and the next quest step is
 * recorded. During the red herring quest, the item is routed to the dialog script's own option.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class CharacterTrip : CharacterScript<CharacterTrip> {

	IEnumerator OnInteract() {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Trip, D.TalkToTrip);
		yield return E.Break;
	}

	IEnumerator OnUseInv(IInventory item) {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Both branches need their quest active as well as the item, so the right item at the
		// wrong time falls through to the shared refusal.
		if (Globals.HasQuest(GlobalScript.Quests.DrugTrip) && I.JarOfWeed.Active) {
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("I've got your special cigarettes, Trip.", 439);
			yield return C.Trip.Say("Oh! Thanks, dude! That means a lot!", 21);
			yield return C.Player.PlayAnimation("Use");
			I.JarOfWeed.Remove(1);
			Globals.AddQuest(GlobalScript.Quests.DrugTrip_2);
			yield return C.Trip.Say("Lemme see what I have to offer. Here! You can have this!", 22);
			yield return C.Player.PlayAnimation("Use");
			I.VideoGameMagazine.Add(1);

		} else if (Globals.HasQuest(GlobalScript.Quests.RedHerring) && I.RedHerring.Active) {
			// Reuses the dialog tree's red herring option handler so both routes play the same
			// scene; null is passed because no dialog option was clicked.
			yield return D.TalkToTrip.GetScript<DialogTalkToTrip>().OptionRedHerring(null);

		} else {
			yield return Globals.UnhandledItemToCharacter(C.Trip);
		}
		yield return E.Break;
	}

}
