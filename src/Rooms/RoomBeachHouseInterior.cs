/*
 * Scripts the beach house interior room. On entry it places the player, updates a quest, and walks
 * the player in. After that, each hotspot click or item-on-hotspot use runs one of the coroutines
 * below. Most of them walk to and face the clicked spot, play a "Use" animation, show or hide
 * props, add inventory items and then disable the hotspot so the action can run only once. The
 * washing machine is a small chain held in three fields: putting the belt and detergent in sets
 * two flags, the interact handler checks them and calls MoveWashingMachine, which makes the vent
 * clickable, and a screwdriver on the vent reveals the money bag. Item uses that match no branch
 * fall back to Globals.UnhandledUseInv.
 */
using System.Collections;
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
public class RoomBeachHouseInterior : RoomScript<RoomBeachHouseInterior>
{
	/// <summary>
	/// Puzzle flags for the washing machine. The first two are set by OnUseInvHotspotWashingMachine
	/// when the matching item is put in, and are read by OnInteractHotspotWashingMachine.
	/// </summary>
	public bool WashingMachineDirtyKarateBelt = false;
	public bool WashingMachineDetergent = false;
	/// <summary>
	/// Set only in MoveWashingMachine. Once true, interacting with the machine hands out the clean
	/// belt instead of re-checking the other two flags.
	/// </summary>
	public bool WashingMachineMoved = false;

	/// <summary>
	/// Runs before the fade-in, so the player is already at the "Enter" point and facing down when
	/// the room becomes visible.
	/// </summary>
	void OnEnterRoom()
	{
		SystemAudio.PlayMusic("SantaMonicaTheme");
		C.Player.Position = Point("Enter");
		C.Player.FaceDown(false);

		// Adds Astrolite_2 only while Astrolite is held and Astrolite_2 is not, so entering the
		// room again does not add it a second time.
		if (Globals.HasQuest(GlobalScript.Quests.Astrolite) && !Globals.HasQuest(GlobalScript.Quests.Astrolite_2))
		{
			Globals.AddQuest(GlobalScript.Quests.Astrolite_2);
		}
	}

	IEnumerator OnEnterRoomAfterFade()
	{
		// WalkToBG is not awaited, so the coroutine ends at once while the player walks from
		// "Enter" to "EnterWalk".
		C.Player.WalkToBG(Point("EnterWalk"));
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
	{
		// The cutscene brackets the door sequence up to the room change. E.WaitSkip lets the
		// half-second open-door frame be skipped.
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("DoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("DoorOpen").Visible = false;
		// Setting the player's Room moves the player to the exterior room. EndCutscene is called
		// only after this.
		C.Player.Room = R.BeachHouseExterior;
		E.EndCutscene();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotKitchenCabinet(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		// Opening the cabinet reveals the jar prop and makes its hotspot clickable. Disabling the
		// cabinet means this runs only once.
		Prop("KitchenOpen").Visible = true;
		Prop("JarOfWeed").Visible = true;
		Hotspot("JarOfWeed").Clickable = true;
		SystemAudio.Play("OpenDrawer");
		Hotspot("KitchenCabinet").Disable();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotJarOfWeed(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The jar can be taken only once the DrugTrip quest is held. Otherwise the player refuses,
		// nothing changes, and the jar can be tried again later.
		if (Globals.HasQuest(GlobalScript.Quests.DrugTrip))
		{
			yield return C.Player.PlayAnimation("Use");
			Prop("JarOfWeed").Visible = false;
			I.JarOfWeed.Add();
			// AnimPrefix picks the talking-animation variant for the next line and is reset to
			// empty right after. Leaving it set would carry the expression into later lines; the
			// same pattern is used throughout.
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A jar full of marihuana.", 87);
			C.Player.AnimPrefix = "";
			Globals.AddQuest(GlobalScript.Quests.DrugTrip_1);
			Hotspot("JarOfWeed").Disable();
		}
		else
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("Nah, I'm not interested in that.", 148);
			C.Player.AnimPrefix = "";
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotPc(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("A desk with a computer.", 88);
		// The screen prop is shown before the HackJayPc dialog starts. Start is not yielded, so
		// the coroutine goes straight on to E.Break.
		Prop("PcScreen").Visible = true;
		D.HackJayPc.Start();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotPosters(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("A sexy calendar and a poster of Silver Surfer.", 89);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotTv(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The reply depends on which character is being played, compared by the string in
		// Globals.Character.
		if (Globals.Character == "Matt")
		{
			yield return C.Display("The TV laughs at you with cartoonish tunes and whistles. That's all for now, folks!", 16);
			SystemAudio.Play("Whispers");
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("He's probably watched enough cartoons for today.", 555);
			C.Player.AnimPrefix = "";
		}
		else
		{
			yield return C.Player.Say("There's an infinite stream of cartoons in the TV.", 90);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotTvRemote(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("There's a TV remote on the sofa.", 91);
		yield return C.Player.PlayAnimation("Use");
		// Interacting never takes the remote; it only draws a line from C.Jay. The remote is taken
		// in OnUseInvHotspotTvRemote.
		yield return C.Jay.Say("Hey! I'm watching TV!", 0);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotFood(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("This food is rotten and poisoned. Someone is trying to lazily catch a rat.", 95);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotSafe(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("A small safe with a numeric pad.", 96);
		// The code counts as known once the "Files" option of the HackJayPc dialog has been used.
		// This branch and the lockpick branch in OnUseInvHotspotSafe both end by adding
		// DiamondRing and disabling "Safe", so the ring can be gained only once.
		if (D.HackJayPc.GetOption("Files").Used)
		{
			yield return C.Player.PlayAnimation("Use");
			yield return E.WaitSkip(0.25f);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Now it's open!", 353);
			C.Player.AnimPrefix = "";
			Prop("SafeOpen").Visible = true;
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("There's a little shiny thing inside the safe.", 100);
			C.Player.AnimPrefix = "";
			yield return C.Player.PlayAnimation("Use");
			I.DiamondRing.Add();
			Hotspot("Safe").Disable();
		}
		else
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
			yield return C.Player.Say("Er... I don't know the code so I can't open the safe.", 101);
			C.Player.AnimPrefix = "";
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotEmptyCoffeeThermos(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		Prop("CoffeeThermos").Visible = false;
		I.CoffeeThermosEmpty.Add();
		yield return C.Player.Say("A thermos for coffee. It's painfully empty.", 102);
		Hotspot("EmptyCoffeeThermos").Disable();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotVent(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("A ventilation grill.", 103);
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Player.Say("I can't open the air vent with my bare hands. The screws are too tiny.", 104);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotMoneyBag(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		Prop("MoneyBag").Visible = false;
		I.MoneyBag.Add();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("A bag full of money.", 105);
		C.Player.AnimPrefix = "";
		Hotspot("MoneyBag").Disable();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotWashingMachine(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// Checks run in order: moved, then belt, then detergent. Example: with detergent put in
		// but no belt, the player gets the "It's empty" line, because the belt check comes first.
		// The machine starts only when both flags are true.
		if (!WashingMachineMoved)
		{
			if (!WashingMachineDirtyKarateBelt)
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
				yield return C.Player.Say("A washing machine. I can't turn it on. It's empty.", 484);
				C.Player.AnimPrefix = "";
			}
			else if (!WashingMachineDetergent)
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
				yield return C.Player.Say("A washing machine. I can't turn it on. It has no detergent.", 485);
				C.Player.AnimPrefix = "";
			}
			else if (WashingMachineDirtyKarateBelt && WashingMachineDetergent)
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("It's ready to go. Let's turn it on.", 486);
				C.Player.AnimPrefix = "";
				yield return C.Player.PlayAnimation("Use");
				MoveWashingMachine();
			}
		}
		else
		{
			yield return C.Player.PlayAnimation("Use");
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Wow! Fresh and clean!", 487);
			C.Player.AnimPrefix = "";
			// The second interaction after the move gives the belt and disables the hotspot,
			// ending the chain.
			I.KarateBelt.Add();
			Hotspot("WashingMachine").Disable();
		}
		yield return E.Break;
	}

	/// <summary>
	/// Runs synchronously inside the interact coroutine. The prop's 1.5-second move to
	/// "WashingMachineOut" is started but not awaited, so everything below happens in the same
	/// call.
	/// </summary>
	void MoveWashingMachine()
	{
		E.StartCutscene();
		SystemAudio.Play("WashingMachine");
		Prop("WashingMachine").MoveTo(Point("WashingMachineOut").x, Point("WashingMachineOut").y, 1.5f, eEaseCurve.None);
		// The hotspot's transform is shifted along x by the x coordinate of the
		// "WashingMachineOut" point. The prop itself is moved by MoveTo above.
		Hotspot("WashingMachine").Instance.transform.position += new Vector3(Point("WashingMachineOut").x, 0, 0);
		// Switches the room to walkable area 1 and makes the vent clickable, which opens the vent
		// step. WashingMachineMoved is set so the next interaction takes the else branch.
		R.BeachHouseInterior.ActiveWalkableArea = 1;
		Hotspot("Vent").Clickable = true;
		WashingMachineMoved = true;
		E.EndCutscene();
	}

	IEnumerator OnInteractHotspotAstrolite(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("Gotcha!", 107);
		yield return C.Player.PlayAnimation("Use");
		Prop("Astrolite").Visible = false;
		I.Astrolite.Add();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("A very powerful home-made explosive.", 108);
		C.Player.AnimPrefix = "";
		Hotspot("Astrolite").Disable();
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotPc(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// Only the hack skill starts the dialog. The current item is deactivated afterward so the
		// skill cursor does not stay selected; the null check covers the case where no item is
		// current.
		if (I.SkillHack.Active)
		{
			D.HackJayPc.Start();
			if (I.Current != null)
			{
				I.Current.Active = false;
			}
		}
		else
		{
			yield return Globals.UnhandledUseInv(hotspot, item as Inventory);
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotSafe(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The lockpick route gives the same result as knowing the code, and also clears the active
		// skill item.
		if (I.SkillLockpick.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Let me put my lockpicking skills to the test...", 97);
			C.Player.AnimPrefix = "";
			yield return C.Player.Say("Let's see...", 98);
			yield return C.Player.PlayAnimation("Use");
			yield return E.WaitSkip(0.25f);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
			yield return C.Player.Say("Jackpot!", 99);
			C.Player.AnimPrefix = "";
			Prop("SafeOpen").Visible = true;
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("There's a little shiny thing inside the safe.", 100);
			C.Player.AnimPrefix = "";
			yield return C.Player.PlayAnimation("Use");
			I.DiamondRing.Add();
			Hotspot("Safe").Disable();
			if (I.Current != null)
			{
				I.Current.Active = false;
			}
		}
		else
		{
			yield return Globals.UnhandledUseInv(hotspot, item as Inventory);
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotTvRemote(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// There are two ways to get the working remote. The steal skill takes it directly. Using
		// the broken remote swaps it, removing BrokenTvRemote and adding TvRemote. Either way the
		// hotspot is disabled.
		if (I.SkillSteal.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("No one will notice...", 92);
			C.Player.AnimPrefix = "";
			yield return C.Player.PlayAnimation("Use");
			Prop("TvRemote").Visible = false;
			I.TvRemote.Add();
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Oh-la-la!", 93);
			C.Player.AnimPrefix = "";
			Hotspot("TvRemote").Disable();
			if (I.Current != null)
			{
				I.Current.Active = false;
			}
		}
		else if (I.BrokenTvRemote.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			I.BrokenTvRemote.Remove();
			I.TvRemote.Add();
			Hotspot("TvRemote").Disable();
		}
		else
		{
			yield return Globals.UnhandledUseInv(hotspot, item as Inventory);
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotVent(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The screwdriver opens the vent, reveals the money bag and makes its hotspot clickable.
		// The vent is then disabled, so this happens once.
		if (I.Screwdriver.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("It's showtime!", 109);
			C.Player.AnimPrefix = "";
			yield return C.Player.PlayAnimation("Use");
			Prop("VentOpen").Visible = true;
			Prop("MoneyBag").Visible = true;
			SystemAudio.Play("OpenContainer");
			Hotspot("MoneyBag").Clickable = true;
			Hotspot("Vent").Disable();
		}
		else
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("I can't open the air vent with my bare hands. The screws are too tiny.", 110);
			C.Player.AnimPrefix = "";
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotTv(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// Using an item on the TV only gives a spoken line; no state changes in any branch.
		if (I.BrokenTvRemote.Active)
		{
			yield return C.Player.Say("Nah, the remote is broken. If only I had a working remote...", 179);
		}
		else if (I.TvRemote.Active)
		{
			yield return C.Player.Say("I don't want to piss off Jay. He loves cartoons.", 205);
		}
		else
		{
			yield return Globals.UnhandledUseInv(hotspot, item as Inventory);
		}
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotWashingMachine(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// Each item sets its own flag and is removed from the inventory, so it cannot be put in
		// twice. The order does not matter, since the interact handler checks both flags.
		if (I.DirtyKarateBelt.Active)
		{
			yield return C.Player.Say("Here goes the dirtiest karate belt.", 488);
			yield return C.Player.PlayAnimation("Use");
			SystemAudio.Play("PickUp");
			I.DirtyKarateBelt.Remove();
			WashingMachineDirtyKarateBelt = true;
		}
		else if (I.WashingDetergent.Active)
		{
			yield return C.Player.Say("Let's add some detergent.", 489);
			yield return C.Player.PlayAnimation("Use");
			SystemAudio.Play("PickUp");
			I.WashingDetergent.Remove();
			WashingMachineDetergent = true;
		}
		else
		{
			yield return Globals.UnhandledUseInv(hotspot, item as Inventory);
		}
		yield return E.Break;
	}

	/// <summary>
	/// A one-time pickup: the prop is hidden, the item added, and the hotspot disabled.
	/// </summary>
	IEnumerator OnInteractHotspotLightYogurt(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("There's an expired light yogurt here.", 490);
		C.Player.AnimPrefix = "";
		yield return C.Player.PlayAnimation("Use");
		Prop("LightYogurt").Visible = false;
		I.LightYogurt.Add();
		Hotspot("LightYogurt").Disable();
		yield return E.Break;
	}
}
