/*
 * Runs the apartments hallway, which connects apartments 101 and 102 with the main street. On
 * entry it picks a spawn point from the room the player came from. It then calls
 * CheckBothOfficersAreHappy, which removes the police line once both officers' scripts report
 * IsHappy and also opens apartment 102's door if the Tess quest is held. Each door handler plays a
 * skippable cutscene and then moves the player to the target room. The remaining handlers are
 * searches where the right item (the shovel on the plant, the crowbar on the loose step) gives a
 * new item and disables the hotspot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerTools;
using PowerTools.Quest;
using PowerTools.QuestGui;

using static PowerTools.Quest.QuestUtils;
using static PowerTools.QuestGui.QuestGuiUtils;

public class RoomApartmentsHallway : PowerTools.Quest.RoomScript<RoomApartmentsHallway> {

	// Events
	private void OnEnterRoom()
	{

		// Play music
		SystemAudio.PlayMusic("SantaMonicaTheme");



		// Ambient sound is stopped on entry so none carries over into the hallway from the
		// previous room.
		SystemAudio.StopAmbientSound(0.4f);


		// Position player


		if (R.Previous == R.Apartment101)
		{
			// The spawn point follows R.Previous: leaving Apartment102 through its door lands at
			// EnterApartment102, and any room not listed falls back to EnterApartment101.
			C.Player.Position = Point("EnterApartment101");
			C.Player.FaceDown();
		}
		else if (R.Previous == R.Apartment102)
		{
			C.Player.Position = Point("EnterApartment102");
			C.Player.FaceDown();
		}
		else if (R.Previous == R.MainStreet)
		{
			C.Player.Position = Point("EnterMainStreet");
			C.Player.FaceDown();
		}
		else 
		{
			C.Player.Position = Point("EnterApartment101");
			C.Player.FaceDown();
		}


		// Runs on every entry, after positioning, so an officer who became happy elsewhere takes
		// effect the next time the player comes in.
		CheckBothOfficersAreHappy();

	}

	/// <summary>
	/// Reads IsHappy from each officer's character script. It only ever unlocks and has no else
	/// branch, so when either officer is unhappy nothing changes and the earlier state stays.
	/// </summary>
	public void CheckBothOfficersAreHappy()
	{
		bool carterIsHappy = C.OfficerCarter.GetScript<CharacterOfficerCarter>().IsHappy;
		bool chunkIsHappy = C.OfficerChunk.GetScript<CharacterOfficerChunk>().IsHappy;
		
		if (carterIsHappy && chunkIsHappy)
		{
			// The door needs the Tess quest as well as both officers being happy. For example,
			// with both happy and no Tess quest, the police line is hidden and the door's
			// clickability is left as it was.
			if (Globals.HasQuest(GlobalScript.Quests.Tess))
			{
				Hotspot("DoorApartment102").Clickable = true;
			}
			Prop("PoliceLine").Visible = false;
		}
		
		

	}

	// Interact Hotspot "Door Apartment 101"
	private IEnumerator OnInteractHotspotDoorApartment101(IHotspot hotspot)
	{
		// Start cutscene
		E.StartCutscene();

		// Walk to and face hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Play use animation
		yield return C.Player.PlayAnimation("Use");

		SystemAudio.Play("OpenDoor");


		// The open-door prop shows for a skippable half second and is hidden before the room
		// change, the same as the other two doors.
		Prop("Apartment101DoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);

		Prop("Apartment101DoorOpen").Visible = false;
		C.Player.Room = R.Apartment101;

		// End cutscene
		E.EndCutscene();
		yield return E.Break;
	}

	// Interact Hotspot "Door Apartment 102"
	private IEnumerator OnInteractHotspotDoorApartment102(IHotspot hotspot)
	{
		// Start cutscene
		E.StartCutscene();

		// Walk to and face hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Play use animation
		yield return C.Player.PlayAnimation("Use");

		SystemAudio.Play("OpenDoor");


		Prop("Apartment102DoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);

		Prop("Apartment102DoorOpen").Visible = false;
		// Entering Apartment102 runs its OnEnterRoom, which records Tess_1 when the Tess quest is
		// held.
		C.Player.Room = R.Apartment102;

		// End cutscene
		E.EndCutscene();
		yield return E.Break;
	}

	// Interact Hotspot "Door Main Street"
	private IEnumerator OnInteractHotspotDoorMainStreet(IHotspot hotspot)
	{
		// Start cutscene
		E.StartCutscene();

		// Walk to and face hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Play use animation
		yield return C.Player.PlayAnimation("Use");

		SystemAudio.Play("OpenDoor");


		Prop("MainStreetDoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);

		Prop("MainStreetDoorOpen").Visible = false;
		C.Player.Room = R.MainStreet;

		// End cutscene
		E.EndCutscene();
		yield return E.Break;
	}

	// Interact Hotspot "Newspaper"
	private IEnumerator OnInteractHotspotNewspaper(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.PlayAnimation("Use");

		// Speak


		yield return C.Player.Say("'Carnival of Death. Gruesome remains found in the Santa Monica pier'.", 38);

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("Interesting. Maybe I should look into it.", 39);
		C.Player.AnimPrefix = "";
 
		yield return E.Break;
	}

	// Interact Hotspot "Plant"
	private IEnumerator OnInteractHotspotPlant(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// Speak
		yield return C.Player.Say("A very sad decoration.", 40);

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();

		yield return C.Player.Say("There's something shiny buried into the dirt.", 470);

		C.Player.AnimPrefix = "";

		yield return E.Break;
	}

	// Use Inventory on Hotspot "Plant"
	private IEnumerator OnUseInvHotspotPlant(IHotspot hotspot, IInventory item)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// Only the shovel works here. It gives the toolbox key, deactivates the held item and
		// disables the plant, so the digging happens once.
		if (I.Shovel.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("Time to dig into the dirt.", 471);
			C.Player.AnimPrefix = "";

			yield return C.Player.PlayAnimation("Use");

			SystemAudio.Play("ShovelDigging");

			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Jackpot!", 472);
			C.Player.AnimPrefix = "";

			yield return C.Player.PlayAnimation("Use");


			I.ToolboxKey.Add();
			if (I.Current != null) I.Current.Active = false;
			Hotspot("Plant").Disable();
		}


		else yield return Globals.UnhandledUseInv(hotspot, (Inventory)item); // "Can't use that here" if no response

		yield return E.Break;
	}

	// Interact Hotspot "Lightbulb"
	private IEnumerator OnInteractHotspotLightbulb(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// Speak
		if (Globals.Character == "Matt")
		{
		
			// For this character the lightbulb gives narration through C.Display, with a whisper
			// sound between the two texts; every other character says one line instead.
			yield return C.Display("Gazing deep into the lightbulb you stare at the eyes of the universe. The big truth is revealed to you.", 12);

			SystemAudio.Play("Whispers");
			yield return C.Display("You are the chosen one. The one who will save us all. The one who will... Oh, wait, never mind. It's just a lightbulb.", 13);

		}

		else yield return C.Player.Say("I don't want to go blind.", 41);

		yield return E.Break;
	}

	// Interact Hotspot "Mailboxes"
	private IEnumerator OnInteractHotspotMailboxes(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// Speak
		yield return C.Player.Say("A set of mail boxes. Mine is empty.", 42);
		yield return E.Break;
	}

	// Interact Hotspot "Loose Step"
	private IEnumerator OnInteractHotspotLooseStep(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.Say ("There's a loose step in the stairs.", 473);
		// Crouch runs in the background while the next line is spoken and is stopped right after
		// it.
		C.Player.PlayAnimationBG("Crouch");

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("I think there's something under it.", 474);
		C.Player.AnimPrefix = "";
		C.Player.StopAnimation();

		yield return E.Break;
	}

	// Use Inventory on Hotspot "Loose Step"
	private IEnumerator OnUseInvHotspotLooseStep(IHotspot hotspot, IInventory item)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// The crowbar shows the open-step prop and gives the toolbox. The hotspot is then disabled
		// and the held item deactivated, so the step can be opened once.
		if (I.Crowbar.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Let's see if I can break this loose plank open.", 475);
			C.Player.AnimPrefix = "";

			C.Player.PlayAnimationBG("Crouch");

			Prop("LooseStep").Visible = true;

			SystemAudio.Play("OpenContainer");

			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
			yield return C.Player.Say("There's a toolbox stashed in here.", 476);
			C.Player.AnimPrefix = "";


			I.Toolbox.Add();
			C.Player.StopAnimation();
			Hotspot("LooseStep").Disable();

			if (I.Current != null) I.Current.Active = false;
		}


		else yield return Globals.UnhandledUseInv(hotspot, (Inventory)item); // "Can't use that here" if no response

		yield return E.Break;
	}
}
