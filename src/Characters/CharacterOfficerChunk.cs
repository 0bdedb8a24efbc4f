/*
 * Handles clicks and item use on a second police officer, in the same pattern as the coffee
 * officer. Interacting runs the shared intro and then this officer's talk tree. During the
 * officers' quest, the regular donut box only draws a refusal asking for something healthier. The
 * light donut box is consumed, records the quest step, marks this officer happy and asks the
 * hallway room to check both officers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class CharacterOfficerChunk : CharacterScript<CharacterOfficerChunk> {

	/// <summary>
	/// Set true only when the light donut box is handed over, and nothing in this class clears it.
	/// </summary>
	public bool IsHappy;

	IEnumerator OnInteract() {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.OfficerChunk, D.TalkToOfficerChunk);
		yield return E.Break;
	}

	IEnumerator OnUseInv(IInventory item) {
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// The regular box is never removed here, so after the refusal the player still holds it.
		if (Globals.HasQuest(GlobalScript.Quests.PoliceOfficers) && I.BoxOfDonuts.Active) {
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("I have a box of donuts for you.", 529);
			C.Player.AnimPrefix = "";
			yield return C.OfficerChunk.Say("Yummy! But I'm on a diet, so I can't eat them.", 29);
			yield return C.OfficerChunk.Say("Don't you have something healthier?", 30);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("I'll see what I can do.", 530);
			C.Player.AnimPrefix = "";

		} else if (Globals.HasQuest(GlobalScript.Quests.PoliceOfficers) && I.BoxOfDonutsLight.Active) {
			yield return C.Player.PlayAnimation("Use");
			I.BoxOfDonutsLight.Remove(1);
			// Records the second officer stage; the coffee officer's script records the first.
			Globals.AddQuest(GlobalScript.Quests.PoliceOfficers_2);
			yield return C.OfficerChunk.Say("Diet-donuts! So yummy and healthy!", 31);
			yield return C.OfficerChunk.Say("Uh, thanks! That's very generous!", 0);
			IsHappy = true;
			// Called after IsHappy is set, so the room's check already counts this officer as
			// happy.
			R.ApartmentsHallway.GetScript<RoomApartmentsHallway>().CheckBothOfficersAreHappy();

		} else {
			yield return Globals.UnhandledItemToCharacter(C.OfficerChunk);
		}
		yield return E.Break;
	}

}
