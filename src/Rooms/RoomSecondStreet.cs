/*
 * Scripts the second-street room of a PowerTools Quest adventure. On entry it picks a spawn point
 * and a walk-in from the room the player came from. Door hotspots walk the player to the click,
 * show a door prop opening and move the player to a neighbouring room. The poster spot is a
 * two-step puzzle held in PosterSpotIsSticky: the sticky broom must be used first, and only then
 * can the satanic posters be stuck up and the doomsayer script told. The remaining hotspots give
 * flavour lines, with extra lines when Globals.Character is "Cat", and the trash can gives the
 * dirty karate belt once.
 */
using System.Collections;
using System.Collections.Generic;
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using PowerTools.QuestGui;
using UnityEngine;

public class RoomSecondStreet : RoomScript<RoomSecondStreet>
{
	/// <summary>
	/// Starts false and is only set true by using the sticky broom on the poster spot; until then
	/// the posters can't be placed.
	/// </summary>
	public bool PosterSpotIsSticky;
	
	/// <summary>
	/// Only places and turns the player; the matching walk-in from each entrance happens in
	/// OnEnterRoomAfterFade, which branches on the same R.Previous values.
	/// </summary>
	void OnEnterRoom()
	{
		SystemAudio.PlayMusic("SantaMonicaTheme");
		SystemAudio.PlayAmbientSound("RainThunder");

		// Holding the BernardThung_2 quest makes the silo door clickable and switches the room to
		// walkable area 1.
		if (Globals.HasQuest(GlobalScript.Quests.BernardThung_2))
		{
			Hotspot("DoorSilo").Clickable = true;
			R.SecondStreet.ActiveWalkableArea = 1;
		}

		if (R.Previous == R.Parking)
		{
			C.Player.Position = Point("EnterParking");
			C.Player.FaceDown();
		}
		else if (R.Previous == R.Silo)
		{
			C.Player.Position = Point("EnterSilo");
			C.Player.FaceDown();
		}
		else if (R.Previous == R.Bailbonds)
		{
			C.Player.Position = Point("EnterBailbonds");
			C.Player.FaceDown();
		}
		else if (R.Previous == R.MadhouseClub)
		{
			C.Player.Position = Point("EnterMadhouse");
			C.Player.FaceDown();
		}
		else if (R.Previous == R.Diner)
		{
			C.Player.Position = Point("EnterDiner");
			C.Player.FaceDown();
		}
		else
		{
			// Any other previous room falls back to the parking entrance.
			C.Player.Position = Point("EnterParking");
			C.Player.FaceDown();
		}
	}

	IEnumerator OnEnterRoomAfterFade()
	{
		if (R.Previous == R.Parking)
		{
			// WalkToBG is not yielded, so the coroutine goes on at once while the walk finishes in
			// the background.
			C.Player.WalkToBG(Point("WalkParking"));
		}
		else if (R.Previous == R.Silo)
		{
			// Arriving from the silo passes through the fence, so the open-door prop shows only
			// during the yielded walk to WalkSilo and the closed door is restored afterwards.
			yield return C.Player.WalkTo(Point("WalkSiloBack"));
			yield return C.Player.PlayAnimation("Use");
			SystemAudio.Play("MetalFence");
			Prop("MetalFenceDoor").Visible = false;
			Prop("MetalFenceDoorOpen").Visible = true;
			yield return C.Player.WalkTo(Point("WalkSilo"));
			Prop("MetalFenceDoor").Visible = true;
			Prop("MetalFenceDoorOpen").Visible = false;
		}
		else if (R.Previous == R.Bailbonds)
		{
			C.Player.WalkToBG(Point("WalkBailbonds"));
		}
		else if (R.Previous == R.MadhouseClub)
		{
			C.Player.WalkToBG(Point("WalkMadhouse"));
		}
		else if (R.Previous == R.Diner)
		{
			C.Player.WalkToBG(Point("WalkDiner"));
		}
		else
		{
			// For an unlisted previous room the placement from OnEnterRoom is repeated and no
			// walk-in is played.
			C.Player.Position = Point("EnterParking");
			C.Player.FaceDown();
		}
		yield return E.Break;
	}

	// Hotspots -----------------------------------------
	
	IEnumerator OnInteractHotspotDoorParking(IHotspot hotspot)
	{
		// The walk, the turn and the room change run inside a cutscene, ended only after
		// C.Player.Room has been set.
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.Room = R.Parking;
		E.EndCutscene();
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotDoorSilo(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("MetalFence");
		// The fence stays open only while the player walks to EnterSilo, then it is closed again
		// before the room changes, so it is shown closed on return.
		Prop("MetalFenceDoor").Visible = false;
		Prop("MetalFenceDoorOpen").Visible = true;
		yield return C.Player.WalkTo(Point("EnterSilo"));
		Prop("MetalFenceDoor").Visible = true;
		Prop("MetalFenceDoorOpen").Visible = false;
		C.Player.Room = R.Silo;
		E.EndCutscene();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotDoorBailbonds(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		// The door-open prop is shown for 0.5 seconds, which WaitSkip lets the player skip, before
		// leaving; the Madhouse and Diner doors repeat this pattern.
		Prop("BailbondsDoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("BailbondsDoorOpen").Visible = false;
		C.Player.Room = R.Bailbonds;
		E.EndCutscene();
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotDoorMadhouse(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("MadhouseClubDoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("MadhouseClubDoorOpen").Visible = false;
		C.Player.Room = R.MadhouseClub;
		E.EndCutscene();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotDoorDiner(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("DinerDoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("DinerDoorOpen").Visible = false;
		C.Player.Room = R.Diner;
		E.EndCutscene();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotSign(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// AnimPrefix picks a talk animation variant for the next line and is reset to ""
		// afterwards, so later speech uses the default.
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("The sign says 'Danger. Electric fence. Keep away'.", 189);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotCrow(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("There's a crow on the rooftop of the building.", 190);
		SystemAudio.Play("Crow");
		// The extra line plays only when the chosen character is "Cat".
		if (Globals.Character == "Cat")
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Cat.Say("He's holding a secret.", 1);
			C.Player.AnimPrefix = "";
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotCat(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("There's a stray cat on this rooftop. How cute.", 191);
		C.Player.AnimPrefix = "";
		SystemAudio.Play("Cat");
		if (Globals.Character == "Cat") 
		{
			yield return C.Cat.Say("Okay, she's waiting for her friends.", 2);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotTrashCan(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("There's something sticking out the trash can.", 502);
		C.Player.AnimPrefix = "";
		yield return C.Player.PlayAnimation("Use");
		// Hiding the prop, adding the item and disabling the hotspot together mean the belt can be
		// taken only once.
		Prop("DirtyKarateBelt").Visible = false;
		I.DirtyKarateBelt.Add();
		Hotspot("TrashCan").Disable();
		yield return E.Break;
	}

	// Poster Spot

	IEnumerator OnInteractHotspotPosterSpot(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("That seems like a perfect spot for sticking a Demon Father poster.");
		yield return E.Break;
	}
	
	IEnumerator OnUseInvHotspotPosterSpot(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The item is recognised by the inventory Active flags rather than the item parameter:
		// posters are checked first, then the sticky broom, and anything else goes to the shared
		// handler.
		if (I.SatanicPosters.Active)
		{
			if (!PosterSpotIsSticky)
			{
				// Without a sticky spot the posters only give a hint and nothing is used up.
				yield return C.Player.Say("I need something sticky to stick the poster here.");
			}
			else
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("Demon Father time!");
				C.Player.AnimPrefix = "";
				C.Player.FaceUp();
				yield return C.Player.PlayAnimation("Use");
				SystemAudio.Play("Splatter");
				Prop("SatanicPoster").Visible = true;
				// Disabling the hotspot ends the puzzle; the held item is then deselected and
				// CharacterDoomsayer.PosterDelivered is called.
				Hotspot("PosterSpot").Disable();
				if (I.Current != null) I.Current.Active = false;
				C.Doomsayer.GetScript<CharacterDoomsayer>().PosterDelivered();
			}
		}
		else if (I.StickyBroom.Active)
		{
			if (!PosterSpotIsSticky)
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("Sticky, sticky, sticky!");
				C.Player.AnimPrefix = "";
				C.Player.FaceUp();
				yield return C.Player.PlayAnimation("Use");
				SystemAudio.Play("Splatter");
				// After this flag is set, using the broom again only gives the "already sticky"
				// line.
				PosterSpotIsSticky = true;
				if (I.Current != null) I.Current.Active = false;
			}
			else
			{
				yield return C.Player.Say("It's very sticky already.");
			}
		}
		else
		{
			yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
		}
		yield return E.Break;
	}
}
