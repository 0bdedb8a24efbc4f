/*
 * Runs the interactions of the apartment 102 crime scene: entering the room, searching furniture
 * and objects, and leaving through the door. Each handler is a coroutine that walks the player to
 * the clicked hotspot and turns them to face it. It then plays animations and spoken lines,
 * changes props, hotspots, inventory and quest state, and finishes by yielding E.Break. Most
 * containers take two steps: opening one shows a prop and makes a second hotspot clickable, and
 * taking that item hides the prop and disables its hotspot. The bottom drawer's contents come out
 * through OnUseInvHotspotBottomDrawer, which runs the shared OpenBottomDrawer coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerTools;
using PowerTools.Quest;
using PowerTools.QuestGui;

using static PowerTools.Quest.QuestUtils;
using static PowerTools.QuestGui.QuestGuiUtils;

public class RoomApartment102 : PowerTools.Quest.RoomScript<RoomApartment102> {

	// Events
	private void OnEnterRoom()
	{

		// Play music
		SystemAudio.PlayMusic("SantaMonicaTheme");

		// Position player
		C.Player.Position = Point("Enter");
		C.Player.FaceDown();


		// Being in this room while the Tess quest is held records step Tess_1, and the check runs
		// again on every entry.
		if (Globals.HasQuest(GlobalScript.Quests.Tess))
		{
			Globals.AddQuest(GlobalScript.Quests.Tess_1);
		}



	}

	/// <summary>
	/// Runs after the fade-in; WalkToBG starts the walk from Enter to EnterWalk without waiting, so
	/// the coroutine reaches E.Break while the player is still moving.
	/// </summary>
	private IEnumerator OnEnterRoomAfterFade()
	{
		C.Player.WalkToBG(Point("EnterWalk"));
		yield return E.Break;
	}

	// Interact Hotspot "Door"
	private IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
	{
		// Start cutscene
		E.StartCutscene();

		// Walk to and face hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Play use animation
		yield return C.Player.PlayAnimation("Use");


		SystemAudio.Play("OpenDoor");


		// The open-door prop is shown for a skippable half second and hidden again before the room
		// change, so the door is drawn closed if the player comes back.
		Prop("DoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);

		Prop("DoorOpen").Visible = false;
		// Moving the player to the hallway ends this scene; the hallway's OnEnterRoom sees this
		// room as R.Previous and places the player at EnterApartment102.
		C.Player.Room = R.ApartmentsHallway;

		// End cutscene
		E.EndCutscene();
		yield return E.Break;
	}

	// Interact Hotspot "Burned Body"
	private IEnumerator OnInteractHotspotBurnedBody(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// The talk prefix selects a surprised expression for the next line only; clearing it
		// afterwards keeps later speech from inheriting it, and the same set, say, clear pattern
		// recurs below.
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
		yield return C.Player.Say("There's a dead body in the bed. It's completely burned out.", 21);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}

	/// <summary>
	/// Taking the stake hides its prop, adds it to the inventory, records quest step Tess_2 and
	/// disables the hotspot so the stake can't be taken twice.
	/// </summary>
	private IEnumerator OnInteractHotspotStake(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("There's a wooden stake at the heart of the burned body. It definitely looks like a vampire was killed here.", 22);
		C.Player.AnimPrefix = "";

		yield return C.Player.PlayAnimation("Use");

		Prop("Stake").Visible = false;
		I.Stake.Add();

		Globals.AddQuest(GlobalScript.Quests.Tess_2);
		Hotspot("Stake").Disable();

		yield return E.Break;
	}

	// Interact Hotspot "Top Drawer"
	private IEnumerator OnInteractHotspotTopDrawer(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// Play use animation
		yield return C.Player.PlayAnimation("Use");


		SystemAudio.Play("OpenDrawer");


		// The open-drawer prop stays visible from here on; nothing in this room hides it again.
		Prop("DeskTopDrawerOpen").Visible = true;

		yield return C.Player.Say("There's a book in here that seems rather important.", 23);

		yield return C.Player.PlayAnimation("Use");

		I.SkillBookLockpick.Add();

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("It's a red book titled 'Locks & Picks'. It teaches all the secrets about lockpiking.", 24);
		C.Player.AnimPrefix = "";
		
		// Disabling the hotspot only after the book is added keeps the drawer from handing out a
		// second copy.
		Hotspot("TopDrawer").Disable();

		yield return E.Break;
	}

	/// <summary>
	/// Shared by both unlock branches of OnUseInvHotspotBottomDrawer, which yield to it as a nested
	/// coroutine, so it assumes the player already stands at the drawer facing it. It gives the
	/// diary, records Tess_3 and disables the drawer hotspot. It ends without E.Break because the
	/// caller yields that afterwards.
	/// </summary>
	private IEnumerator OpenBottomDrawer()
	{
		yield return C.Player.PlayAnimation("Use");

		SystemAudio.Play("OpenDrawer");

		Prop("DeskBottomDrawerOpen").Visible = true;

		yield return C.Player.Say("There's a book inside the drawer.", 25);
		yield return C.Player.PlayAnimation("Use");

		I.MariansDiary.Add();

		Globals.AddQuest(GlobalScript.Quests.Tess_3);

		Hotspot("BottomDrawer").Disable();
	}

	// Interact Hotspot "Bottom Drawer"
	private IEnumerator OnInteractHotspotBottomDrawer(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// A plain interaction only reports the lock; the drawer opens only when an item is used on
		// it.
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Player.Say("It's locked.", 28);
		C.Player.AnimPrefix = "";

		yield return E.Break;
	}

	// Interact Hotspot "Phone"
	private IEnumerator OnInteractHotspotPhone(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.Say("A phone. There's no line. It has been probably sabotaged.", 29);
		yield return E.Break;
	}

	// Interact Hotspot "Notebook"
	private IEnumerator OnInteractHotspotNotebook(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.Say("There's a notebook with a handwritten journal from the victim.", 30);

		yield return C.Player.Say("'They are getting closer. The vampire hunters are following my every step.'", 31);

		yield return E.Break;
	}

	// Interact Hotspot "Old Bible"
	private IEnumerator OnInteractHotspotOldBible(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.PlayAnimation("Use");

		Prop("OldBible").Visible = false;
		I.OldBible.Add();

		yield return C.Player.Say("A very old Bible.", 32);

		Hotspot("OldBible").Disable();
		yield return E.Break;
	}

	// Interact Hotspot "Ashtray"
	private IEnumerator OnInteractHotspotAshtray(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.PlayAnimation("Use");

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
		yield return C.Player.Say("There's something behind the ashtray.", 33);
		C.Player.AnimPrefix = "";

		yield return C.Player.PlayAnimation("Use");

		yield return C.Player.Say("Nothing.", 407);

		// The search turns up nothing, and disabling the hotspot means these lines are heard once.
		Hotspot("Ashtray").Disable();
		yield return E.Break;
	}

	// Interact Hotspot "Kitchen Cabinet"
	private IEnumerator OnInteractHotspotKitchenCabinet(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.PlayAnimation("Use");

		SystemAudio.Play("OpenDrawer");



		Prop("KitchenCabinetOpen").Visible = true;
		Prop("CanOfGas").Visible = true;
		// The can's hotspot is made clickable here, after the cabinet is opened, and the cabinet
		// hotspot is then disabled so opening can't repeat.
		Hotspot("EmptyCanOfGas").Clickable = true;
 
		Hotspot("KitchenCabinet").Disable();
		yield return E.Break;
	}

	// Interact Hotspot "Empty Can of Gas"
	private IEnumerator OnInteractHotspotEmptyCanOfGas(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.PlayAnimation("Use");

		Prop("CanOfGas").Visible = false;
		I.CanOfGasEmpty.Add();

		yield return C.Player.Say("A cannister of gasoline. It's empty.", 35);

		Hotspot("EmptyCanOfGas").Disable();
		yield return E.Break;
	}

	// Interact Hotspot "Fridge"
	private IEnumerator OnInteractHotspotFridge(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.PlayAnimation("Use");

		SystemAudio.Play("OpenContainer");


		Prop("FridgeOpen").Visible = true;
		Globals.EnableChildren("FridgeOpen", true);

		Prop("BirthdayCake").Visible = true;
		// As with the cabinet, the cake becomes clickable once the fridge is open, and the fridge
		// hotspot is disabled right after.
		Hotspot("BirthdayCake").Clickable = true;



		Hotspot("Fridge").Disable();
		yield return E.Break;
	}

	// Interact Hotspot "Birthday Cake"
	private IEnumerator OnInteractHotspotBirthdayCake(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.PlayAnimation("Use");

		I.BirthdayCake.Add();


		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("A birthday cake. It's made of cholocate.", 36);
		C.Player.AnimPrefix = "";
		
		Prop("BirthdayCake").Visible = false;


		Hotspot("BirthdayCake").Disable();
		yield return E.Break;
	}

	// Interact Hotspot "Toilet Cabinet"
	private IEnumerator OnInteractHotspotToiletCabinet(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.PlayAnimation("Use");


		SystemAudio.Play("OpenDrawer");


		Prop("BathroomCabinetOpen").Visible = true;
		Prop("Painkillers").Visible = true;
		// The painkillers follow the same reveal pattern: clickable only after the bathroom
		// cabinet has been opened.
		Hotspot("Painkillers").Clickable = true;
		Hotspot("ToiletCabinet").Disable();

		yield return E.Break;
	}



	// Interact Hotspot "Painkillers"
	private IEnumerator OnInteractHotspotPainkillers(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.PlayAnimation("Use");

		Prop("Painkillers").Visible = false;
		I.PainkillersEmpty.Add();

		yield return C.Player.Say("A bottle of painkillers. It's empty.", 11);

		Hotspot("Painkillers").Disable();
		yield return E.Break;
	}

	// Use Inventory on Hotspot "Bottom Drawer"
	private IEnumerator OnUseInvHotspotBottomDrawer(IHotspot hotspot, IInventory item)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// The lockpick is checked before the key, so with both active the lockpick branch runs and
		// the key stays in the inventory. Any other item falls through to UnhandledUseInv.
		if (I.SkillLockpick.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Let me put my lockpicking skills to the test...", 26);
			C.Player.AnimPrefix = "";

			yield return C.Player.Say("Let's see...", 27);

			yield return OpenBottomDrawer();

			// After the lock is picked, the held item, if there is one, is deactivated so it no
			// longer counts as active; the lockpick itself is not removed.
			if (I.Current != null)

			{
				I.Current.Active = false;
			}
		}

		else if (I.TinyKey.Active)
		{
			yield return OpenBottomDrawer();
			// The key is removed only after the whole drawer sequence has played.
			I.TinyKey.Remove();
		}





		else yield return Globals.UnhandledUseInv(hotspot, (Inventory)item); // "Can't use that here" if no response

		yield return E.Break;
	}

	// Interact Hotspot "Photographer"
	private IEnumerator OnInteractHotspotPhotographer(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		yield return C.Player.Say("I don't want to disturb the photographer. He's really busy documenting the crime scene.", 469);
		yield return C.Photographer.Say("Oh yeah, I'm definitely taking pictures of the same spot for a reason.");

		yield return E.Break;
	}

	// Interact Hotspot "Loose Plank"
	private IEnumerator OnInteractHotspotLoosePlank(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// Crouch plays in the background, so the line below is spoken while crouched;
		// StopAnimation ends it once the line finishes.
		C.Player.PlayAnimationBG("Crouch");

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();

 
		yield return C.Player.Say("This plank sounds strangely hollow.", 94);
		C.Player.AnimPrefix = "";
		C.Player.StopAnimation();

		yield return E.Break;
	}

	// Use Inventory on Hotspot "Loose Plank"
	private IEnumerator OnUseInvHotspotLoosePlank(IHotspot hotspot, IInventory item)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();

		// Face hotspot
		yield return C.FaceClicked();

		// Only the crowbar opens the plank. It shows the open-plank prop, gives the piggy bank and
		// disables the hotspot, so this branch runs once.
		if (I.Crowbar.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Let's see if I can break this loose plank open.", 475);
			C.Player.AnimPrefix = "";

			C.Player.PlayAnimationBG("Crouch");

			Prop("LoosePlank").Visible = true;

			SystemAudio.Play("OpenContainer");

			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Surprise, surprise.", 294);
			C.Player.AnimPrefix = "";





			I.PiggyBank.Add();
			C.Player.StopAnimation();
			Hotspot("LoosePlank").Disable();

			if (I.Current != null) I.Current.Active = false;
		}


		else yield return Globals.UnhandledUseInv(hotspot, (Inventory)item); // "Can't use that here" if no response

		yield return E.Break;
	}
}
