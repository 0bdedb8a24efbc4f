/*
 * Handles clicks and item use on one police officer. Interacting runs the shared intro and then
 * this officer's talk tree. Using an item during the officers' quest either gets a hint (empty
 * thermos) or consumes the full thermos. The full thermos records the quest step, marks this
 * officer happy and asks the hallway room to check both officers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class CharacterOfficerCarter : CharacterScript<CharacterOfficerCarter> {

	/// <summary>
	/// Set true only by the full-thermos branch below, and nothing in this class clears it.
	/// </summary>
	public bool IsHappy;

	IEnumerator OnInteract() {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.OfficerCarter, D.TalkToOfficerCarter);
		yield return E.Break;
	}

	IEnumerator OnUseInv(IInventory item) {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// The empty thermos is tested first, so if both thermos items were active the player only
		// gets the hint and nothing is used up.
		if (Globals.HasQuest(GlobalScript.Quests.PoliceOfficers) && I.CoffeeThermosEmpty.Active) {
			yield return C.OfficerCarter.Say("Oh, coffee!", 0);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("Yes, I'll come back when the thermos is not empty...", 227);
			// Clears the confused prefix so later lines fall back to the default talk animation.
			C.Player.AnimPrefix = "";

		} else if (Globals.HasQuest(GlobalScript.Quests.PoliceOfficers) && I.CoffeeThermos.Active) {
			yield return C.Player.PlayAnimation("Use");
			I.CoffeeThermos.Remove(1);
			Globals.AddQuest(GlobalScript.Quests.PoliceOfficers_1);
			yield return C.OfficerCarter.Say("Oh, thanks! That was very thoughtful of you.", 1);
			IsHappy = true;
			// Runs after IsHappy is set, so the room's check happens with this officer already
			// marked happy.
			R.ApartmentsHallway.GetScript<RoomApartmentsHallway>().CheckBothOfficersAreHappy();

		} else {
			yield return Globals.UnhandledItemToCharacter(C.OfficerCarter);
		}
		yield return E.Break;
	}

}
