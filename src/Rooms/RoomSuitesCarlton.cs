/*
 * Runs Carlton's suite. On entry it places the player and may hand control to the Toreador puzzle
 * dialog. Each hotspot handler walks the player over and faces the click, then speaks, animates or
 * changes room. Several handlers unlock others in a chain: the painting makes the safe clickable,
 * and the safe opens through OpenSafe either once the laptop dialog's "Files" option has been used
 * or with the stethoscope. OpenSafe reveals the CD-ROM and note, which only pay out with the Data
 * or Killpatrick quest. Progress lives in Globals quests, inventory counts and hotspot and prop
 * visibility.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;

public class RoomSuitesCarlton : RoomScript<RoomSuitesCarlton>
{
	/// <summary>
	/// Sets the start point and facing, which is the same "Enter" point whichever room the player
	/// came from.
	/// </summary>
	private void OnEnterRoom()
	{
		SystemAudio.PlayMusic("ClassicalTheme");
		SystemAudio.StopAmbientSound();

		// Start position
		C.Player.Position = Point("Enter");
		C.Player.FaceLeft(false);
	}

	/// <summary>
	/// The walk to "EnterWalk" is started but not waited on, so the Chloe check below runs while
	/// the player is still walking.
	/// </summary>
	private IEnumerator OnEnterRoomAfterFade()
	{
		// Walk into the room
		C.Player.WalkToBG(Point("EnterWalk"), false, eFace.None);

		// Start dialog after entering room in a different game state
		if(Globals.Character=="Chloe" && !Globals.visitedRooms.Contains(R.Current.ScriptName))
		{
			// This runs only for Chloe when Globals.visitedRooms lacks this room's script name.
			// The step is set to 3 before the walk is awaited and the dialog started, so the
			// dialog script already sees step 3 when it begins.
			D.ToreadorPuzzle.GetScript<DialogToreadorPuzzle>().current_step = 3;
			yield return D.ToreadorPuzzle.GetScript<DialogToreadorPuzzle>().WalkToToreadorPoint();
			D.ToreadorPuzzle.Start();
		}

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
	{
		// Open the door
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("DoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);
		// The open-door prop shows for half a second, which E.WaitSkip lets the player skip, and
		// is hidden again before the room switch so the door is not left drawn open here.
		Prop("DoorOpen").Visible = false;
		C.Player.Room = R.SuitesHallway;
		E.EndCutscene();

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotPainting(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Chloe gets her own line and face; both branches then go on to move the painting.
		if(Globals.Character=="Chloe"){
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A masterful replica of the famous painting of a girl with a pearl earring by Johannes Vermeer.", 503);
		}else{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("There's a poor replica of the famous painting of a girl with a pearl earring by Johannes Vermeer.", 195);
		}

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
		yield return C.Player.Say("The painting moves.", 196);
		C.Player.AnimPrefix = "";
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("PickUp");
		// This handler is where the safe becomes clickable. The painting hotspot is disabled, so
		// the reveal happens once.
		Prop("Painting").Visible = false;
		Hotspot("Safe").Clickable = true;
		Hotspot("Painting").Disable();

		yield return E.Break;
	}


	private IEnumerator OnInteractHotspotSafe(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		yield return C.Player.Say("A metal safe with a turning dial.", 197);

		// Open it if the laptop files revealed the code
		if(D.HackCarltonLaptop.GetOption("Files").Used){
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("Let me see... here's a click...", 373);
			yield return C.Player.PlayAnimation("Use");
			yield return C.Player.Say("Here's another click...", 460);
			yield return C.Player.PlayAnimation("Use");
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("And... Bingo!", 461);
			yield return C.Player.PlayAnimation("Use");
			// OpenSafe is a plain method, not a coroutine, so it runs right after this short
			// skippable pause and finishes before AnimPrefix is reset below.
			yield return E.WaitSkip(0.25f);
			
			// Open the safe
			OpenSafe();
		}else{
			// Without the laptop option the safe stays clickable, so the player can come back
			// after the hack or with the stethoscope.
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
			yield return C.Player.Say("I don't know the code. I can't open it.", 198);
		}

		// The prefix is cleared once after either branch so the next speech uses the default face.
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotCdRom(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();



		// Without the Data quest the hotspot stays enabled, so the disc can still be taken on a
		// later visit once the quest is held.
		if(Globals.HasQuest(GlobalScript.Quests.Data))
		{
			// Get the CD-ROM item
			// Play the animation and remove the prop
			yield return C.Player.PlayAnimation("Use");
			Prop("CdRom").Visible = false;
			I.CdRom.Add(1);
			// The Data_1 quest step is recorded together with the item. The hotspot is disabled
			// after the line, so the disc is taken only once.
			Globals.AddQuest(GlobalScript.Quests.Data_1);
			
			// Say the line
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A compact-disc with very sensitive computer data.", 199);
			C.Player.AnimPrefix = "";

			Hotspot("CdRom").Disable();

		}else{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("I'm not into nerd stuff.", 507);
			C.Player.AnimPrefix = "";
		}
		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotCarltonNote(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The Use animation plays before the quest check, so it also plays when the note is
		// refused.
		yield return C.Player.PlayAnimation("Use");

		if(Globals.HasQuest(GlobalScript.Quests.Killpatrick)){
			Prop("CarltonNote").Visible = false;
			I.CarltonNote.Add(1);

			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("A note from Carlton - 'If something happens to me, retrieve this CD-ROM to Arthur Killpatrick'.", 200);
			C.Player.AnimPrefix = "";

			// Taking the note records Killpatrick_2, while examining the body records
			// Killpatrick_1.
			Globals.AddQuest(GlobalScript.Quests.Killpatrick_2);

			Hotspot("CarltonNote").Disable();
		}else{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("I'm not interested in that.", 508);
			C.Player.AnimPrefix = "";
		}

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotLaptop(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// hotspot.FirstUse gates only the remark. Every click, including the first, still starts
		// the hack dialog.
		if (hotspot.FirstUse)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
		    yield return C.Player.Say("A laptop, stained with Carlton's blood.", 201);
			C.Player.AnimPrefix = "";
		}

		// Open the hack puzzle
		D.HackCarltonLaptop.Start();

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotCarltonBody(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		yield return C.Player.Say("The poor guy had a terrible death. The body has several severe injuries and there's blood everywhere.", 202);

		// Discover the killer info if he has the quest
		if(Globals.HasQuest(GlobalScript.Quests.Killpatrick))
		{
			Globals.AddQuest(GlobalScript.Quests.Killpatrick_1);
			// Disabling only inside the quest branch keeps the body examinable until the quest
			// exists, so Killpatrick_1 can still be gained on a later look.
			Hotspot("CarltonBody").Disable();
		}

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotKatana(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("There's a katana stuck in the sofa.", 203);
		C.Player.AnimPrefix = "";

		// Get the Katana item
		// Play the animation and remove the prop
		yield return C.Player.PlayAnimation("Use");
		// There is no quest check here, so the first click always gives one katana and then
		// disables the hotspot.
		I.Katana.Add(1);
		Prop("Katana").Visible = false;
		Hotspot("Katana").Disable();

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotChest(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Say the line
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		// Clicking never opens the chest; it opens only through the inventory handler below, which
		// awaits OpenChest.
		yield return C.Player.Say("The chest is wide shut.", 204);
		C.Player.AnimPrefix = "";
        
		yield return E.Break;
	}

	/// <summary>
	/// This is a coroutine so callers can yield on it. It disables the Chest hotspot first, so
	/// neither the click nor the item handler runs on it again, then gives one RpgMagazine and one
	/// Book2.
	/// </summary>
	private IEnumerator OpenChest()
	{
		// Open chest
		Hotspot("Chest").Disable();
		Prop("ChestOpen").Visible = true;
		SystemAudio.Play("OpenContainer");

		yield return C.Player.Say("Its empty. How disappointing.", 208);
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
		yield return C.Player.Say("Wait! There's something in the darkest bottom of the chest!", 438);
		C.Player.AnimPrefix = "";
		yield return C.Player.PlayAnimation("Use");
			
		I.RpgMagazine.Add(1);
		I.Book2.Add(1);

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotCabinet(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Play the animation and open the cabinet
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenContainer");
		// The cabinet is never disabled, so each click replays the animation, sound and line and
		// sets the open prop visible again.
		Prop("CabinetOpen").Visible = true;

		// Say the line
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("Inside the cabinet there's only books of Sherlock Holmes. Maybe Carlton was a bit obsessed with fictional investigators.", 209);
		C.Player.AnimPrefix = "";

		yield return E.Break;
	}
	
	private IEnumerator OnInteractHotspotMinibar(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Play the animation and open the minibar
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDrawer");
		Prop("MiniBarOpen").Visible = true;
		
		// Opening the minibar is where the diary hotspot becomes clickable; the minibar itself is
		// then disabled so this runs once.
		Hotspot("CarltonDiary").Clickable = true;
		Hotspot("Minibar").Disable();

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotCarltonDiary(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Say the lines
		yield return C.Player.Say("There's a diary that seems to belong to Carlton.", 210);
		yield return C.Player.Say("There's nothing about the course of his investigations. It's mainly all personal stuff.", 211);
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("The number 65 is written all over the place. Maybe it was his favorite number or his birthday.", 212);
		C.Player.AnimPrefix = "";

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotPileOfBooks(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("There's a book in here that seems rather important.", 213);
		C.Player.AnimPrefix = "";
		yield return C.Player.PlayAnimation("Use");
		// Gives one SkillBookSteal and disables the pile, so the book is taken once.
		I.SkillBookSteal.Add(1);
		Hotspot("PileOfBooks").Disable();

		yield return E.Break;
	}

	private IEnumerator OnUseInvHotspotChest(IHotspot hotspot, IInventory item)
	{
		// Walk to hotspot and face it
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		
		// The item argument is not read. The branch is chosen by which item reports Active, tested
		// in the order kick, lockpick, crowbar; if both kick and lockpick were active, the kick
		// branch runs. None of these items is removed.
		if(I.SkillKick.Active){
			yield return C.Player.PlayAnimation("Kick");
			SystemAudio.Play("Punch");
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
			yield return C.Player.Say("Voliá!", 207);
			C.Player.AnimPrefix = "";

			// The kick and lockpick paths pause briefly before awaiting OpenChest; the crowbar
			// path below awaits it straight after its animation.
			yield return E.WaitSkip(0.25f);
			yield return OpenChest();

		}else if(I.SkillLockpick.Active){
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Let me put my lockpicking skills to the test...", 26);
			C.Player.AnimPrefix = "";

			yield return C.Player.Say("Let's see...", 206);
			yield return C.Player.PlayAnimation("Use");
			yield return E.WaitSkip(0.25f);
			yield return OpenChest();
		}else if(I.Crowbar.Active){
			// Use crowbar to open the chest
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Volià!", 214);
			C.Player.AnimPrefix = "";
			yield return C.Player.PlayAnimation("Use");
			yield return OpenChest();
		}else{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
			// Any other item leaves the chest closed and its hotspot enabled.
			yield return C.Player.Say("I can't open the chest with that.", 216);
			C.Player.AnimPrefix = "";
		}

		yield return E.Break;
	}

	private IEnumerator OnUseInvHotspotSafe(IHotspot hotspot, IInventory item)
	{
		// Walk to hotspot and face it
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Use stethoscope to open it
		if(I.Stethoscope.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("Let me see... here's a click...", 217);
			yield return C.Player.Say("Let me see... here's another click...", 218);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
			yield return C.Player.Say("And... Bingo!", 219);
			C.Player.AnimPrefix = "";
			yield return C.Player.PlayAnimation("Use");
			// One stethoscope is consumed here, whereas the laptop path in OnInteractHotspotSafe
			// opens the safe without using any item.
			I.Stethoscope.Remove(1);
			
			// Open the safe
			OpenSafe();
		}else{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
			yield return C.Player.Say("I can't open the safe with that.", 220);
			C.Player.AnimPrefix = "";
		}

		yield return E.Break;
	}

	/// <summary>
	/// This is shared by both safe-opening paths. It disables the safe, shows the open safe with
	/// the CD-ROM and note props, and is where the CD-ROM and note hotspots become clickable.
	/// </summary>
	void OpenSafe()
	{
		// Open safe container
		SystemAudio.Play("OpenContainer");
		Hotspot("Safe").Disable();
		Prop("SafeOpen").Visible = true;
		Prop("CdRom").Visible = true;
		Prop("CarltonNote").Visible = true;
		Hotspot("CdRom").Clickable = true;
		Hotspot("CarltonNote").Clickable = true;
	}

	private IEnumerator OnUseInvHotspotLaptop(IHotspot hotspot, IInventory item)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// With SkillHack active, the hack dialog is started without being awaited, and I.Current,
		// if set, then has Active cleared. With the CD-ROM active the player declines. Any other
		// item gets no reaction.
		if(I.SkillHack.Active)
		{
			// Open the hack puzzle
			D.HackCarltonLaptop.Start();

			// Deactivate the skill after used
			if(I.Current != null)
				I.Current.Active = false;
		}
		else if(I.CdRom.Active)
		{
			yield return C.Player.Say("I better not look into the CD-ROM data. It's too private.", 509);
		}
		yield return E.Break;
	}
}
