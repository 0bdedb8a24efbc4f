/*
 * Runs a street room: on entry it places the player by the room they came from, then restores
 * saved state from four public flags (leash cut, dog gone, taxi present, poster spot sticky).
 * Click handlers walk the player to the hotspot and then talk, play an animation or change room.
 * Door handlers share one cutscene sequence that ends in a room change. DogRunsAway and
 * TaxiLeavesSantaMonica are public coroutines that nothing in this class calls. The poster puzzle
 * needs two uses in order: the broom makes the spot sticky, and only then can a poster be put up.
 */
using PowerTools;
using PowerTools.Quest;
using System.Collections;

public class RoomMainStreet : RoomScript<RoomMainStreet>
{
	/// <summary>
	/// Set when the leash is cut; OnEnterRoom reads it to keep the leash prop hidden and its
	/// hotspot disabled on later visits.
	/// </summary>
	public bool DogIsFree;
	/// <summary>
	/// Set only by DogRunsAway; on re-entry the dog character is disabled again.
	/// </summary>
	public bool DogIsGone;
	/// <summary>
	/// Nothing in this class assigns it; when true, OnEnterRoom calls ShowTaxi.
	/// </summary>
	public bool IsTaxi;
	/// <summary>
	/// Set by using the sticky broom on the poster spot, and required before a poster can be stuck
	/// there.
	/// </summary>
	public bool PosterSpotIsSticky;
	
	void OnEnterRoom()
	{
		SystemAudio.PlayMusic("SantaMonicaTheme", 1f, 1f);
		SystemAudio.PlayAmbientSound("RainThunder", 0.4f);
		// Picks the spawn point from the previous room; any other previous room, such as a first
		// entry, falls back to the apartments entrance. Every branch faces the player down.
		if (R.Previous == R.ApartmentsHallway) {
			C.Player.Position = Point("EnterApartments");
			C.Player.FaceDown();
		} else if (R.Previous == R.Pawnshop) {
			C.Player.Position = Point("EnterPawnshop");
			C.Player.FaceDown();
		} else if (R.Previous == R.SuitesHallway) {
			C.Player.Position = Point("EnterSuites");
			C.Player.FaceDown();
		} else if (R.Previous == R.Parking) {
			C.Player.Position = Point("EnterParking");
			C.Player.FaceDown();
		} else if (R.Previous == R.Hospital) {
			C.Player.Position = Point("EnterHospital");
			C.Player.FaceDown();
		} else if (R.Previous == R.NoirGallery) {
			C.Player.Position = Point("EnterNoirGallery");
			C.Player.FaceDown();
		} else {
			C.Player.Position = Point("EnterApartments");
			C.Player.FaceDown();
		}
		// Restores state after positioning, so props and characters match the flags before the
		// fade-in.
		if (DogIsFree) {
			Prop("DogLeash").Visible = false;
			Hotspot("Leash").Disable();
		}
		if (DogIsGone) {
			C.Dog.Disable();
		}
		if (IsTaxi) {
			ShowTaxi();
		}
	}

	/// <summary>
	/// Runs once the fade is done; only arrivals from the suites and parking walk on to a second
	/// point, and WalkToBG does not block, so the coroutine ends at once.
	/// </summary>
	IEnumerator OnEnterRoomAfterFade()
	{
		if (R.Previous == R.SuitesHallway) {
			C.Player.WalkToBG(Point("WalkSuites"));
		} else if (R.Previous == R.Parking) {
			C.Player.WalkToBG(Point("WalkParking"));
		}
		yield return E.Break;
	}
	#region Advanture
	/// <summary>
	/// Every door handler but parking follows this sequence: the door-open prop shows for a
	/// skippable half second and is hidden again before the room changes, so the door looks closed
	/// when the player comes back.
	/// </summary>
	IEnumerator OnInteractHotspotDoorApartments(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("ApartmentsDoor").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("ApartmentsDoor").Visible = false;
		C.Player.Room = R.ApartmentsHallway;
		E.EndCutscene();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotDoorPawnshop(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("PawnshopDoor").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("PawnshopDoor").Visible = false;
		C.Player.Room = R.Pawnshop;
		E.EndCutscene();
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotDoorSuites(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("SuitesDoor").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("SuitesDoor").Visible = false;
		C.Player.Room = R.SuitesHallway;
		E.EndCutscene();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotDoorHospital(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("HospitalDoor").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("HospitalDoor").Visible = false;
		C.Player.Room = R.Hospital;
		E.EndCutscene();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotDoorNoirGallery(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("NoirGalleryDoor").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("NoirGalleryDoor").Visible = false;
		C.Player.Room = R.NoirGallery;
		E.EndCutscene();
		yield return E.Break;
	}

	/// <summary>
	/// Parking has no door prop or use animation; it only walks, faces and changes room.
	/// </summary>
	IEnumerator OnInteractHotspotDoorParking(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.Room = R.Parking;
		E.EndCutscene();
		yield return E.Break;
	}
	
	/// <summary>
	/// Plain interaction only gives a hint; the leash is cut in OnUseInvHotspotLeash.
	/// </summary>
	IEnumerator OnInteractHotspotLeash(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The prefix picks the talk animation for the next Say and is cleared afterwards, so later
		// lines use the default.
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Player.Say("The leash is tightly tied to the streetlight. I can't cut it with my bare hands.", 144);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotFireHydrant(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The line depends on which character is being played; every character except "Matt" gets
		// the plain broken-hydrant lines.
		if (Globals.Character == "Matt") {
			yield return C.Display("The water whispers at you, speaking words of truth beyond your comprehension.", 21);
			SystemAudio.Play("Whispers");
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Are you sure about that? My hands are not the tool for fixing this hydrant.", 560);
			C.Player.AnimPrefix = "";
		} else {
			yield return C.Player.Say("The fire hydrant is broken.", 145);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("I can't fix this with my bare hands.", 146);
			C.Player.AnimPrefix = "";
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// This hotspot blocks the suites until DogRunsAway disables it and enables DoorSuites. The Dog
	/// quest is added on every click.
	/// </summary>
	IEnumerator OnInteractHotspotClosedDoorSuites(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Dog.Say("BARK! BARK! BARK!");
		yield return C.Player.FaceRight();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("There's a big St. Bernard blocking the entrance to the Santa Monica suites.", 147);
		Globals.AddQuest(GlobalScript.Quests.Dog);
		C.Player.AnimPrefix = "";
		if (Globals.Character == "Cat") {
			yield return C.Cat.Say("He won't let me in. I'm afraid.");
		}
		yield return E.Break;		
	}

	/// <summary>
	/// Any item can reach this handler, but only an active BigScissors cuts the leash. The scissors
	/// are removed afterwards, so the cut happens once, and DogIsFree is set last.
	/// </summary>
	IEnumerator OnUseInvHotspotLeash(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (I.BigScissors.Active) {
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Hey Doggie! You're free!", 274);
			C.Player.AnimPrefix = "";
			yield return C.Player.PlayAnimation("Use");
			SystemAudio.Play("Slash");
			Prop("DogLeash").Visible = false;
			Hotspot("Leash").Disable();
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
			yield return C.Player.Say("Oh crap. The dog is not going anywhere without an incentive.", 283);
			C.Player.AnimPrefix = "";
			I.BigScissors.Remove();
			DogIsFree = true;
		} else {
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
			yield return C.Player.Say("I can't cut the leash with that.", 149);
			C.Player.AnimPrefix = "";
		}
		yield return E.Break;
	}

	/// <summary>
	/// The dog walks to DogExit and is disabled only after the walk finishes. Then the suites
	/// hotspots are swapped so the real door becomes usable, and the walkable area index changes to
	/// 1. R.MainStreet here is this same room.
	/// </summary>
	public IEnumerator DogRunsAway()
	{
		E.StartCutscene();
		C.Player.FaceLeft();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("Throw");
		yield return C.Dog.WalkTo(R.MainStreet.GetPoint("DogExit"), true);
		C.Dog.Disable();
		Hotspot("ClosedDoorSuites").Disable();
		Hotspot("DoorSuites").Enable();
		Globals.AddQuest(GlobalScript.Quests.Dog_1);
		R.MainStreet.ActiveWalkableArea = 1;
		DogIsGone = true;
		E.EndCutscene();
		yield return E.Break;
	}
	#endregion
	#region NonAdvanture
	/// <summary>
	/// The flyer or the wrench gives a hint; every other item goes to the shared unhandled-use
	/// response.
	/// </summary>
	IEnumerator OnUseInvHotspotFireHydrant(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (I.PlumberBrosFlyer.Active || I.Wrench.Active) {
			yield return C.Player.Say("Maybe I could call the Plumber Bros to fix this fire hydrant, but first I'll need to find a phone.", 428);
		} else {
			yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// The taxi hotspot is clickable only after ShowTaxi; the dialog zoom is set just before the
	/// EndGameTaxi dialog starts.
	/// </summary>
	IEnumerator OnInteractHotspotTaxi(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("I have the strong feeling that if I enter this taxi I will never come back to Santa Monica.", 429);
		Globals.SetDialogZoom();
		D.EndGameTaxi.Start();
		yield return E.Break;
	}	
	
	/// <summary>
	/// With the Bullock quest the wrench is taken, the next quest step is added and the van is
	/// disabled, so the wrench can be taken only once. Both branches say the same first line.
	/// </summary>
	IEnumerator OnInteractHotspotPlumberBrosVan(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.Bullock)) {
			yield return C.Player.Say("The van of the plumber brothers. It has a big wrench logo on it.", 430);
			yield return C.Player.Say("They're not going to miss a single wrench.", 431);
			yield return C.Player.PlayAnimation("Use");
			I.Wrench.Add();
			Globals.AddQuest(GlobalScript.Quests.Bullock_1);
			Hotspot("PlumberBrosVan").Disable();
		} else {
			yield return C.Player.Say("The van of the plumber brothers. It has a big wrench logo on it.", 430);
		}
		yield return E.Break;		
	}

	IEnumerator OnInteractHotspotPlumberBros(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("The plumbers are working pretty hard on that fire hydrant.", 432);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}
	#endregion
	#region Taxi
	/// <summary>
	/// Shows the taxi and its smoke, enables the taxi's child objects and makes its hotspot
	/// clickable; OnEnterRoom calls it when IsTaxi is true.
	/// </summary>
	public void ShowTaxi()
	{
		Prop("Taxi").Visible = true;
		Prop("TaxiSmoke").Visible = true;
		Globals.EnableChildren("Taxi", true);
		Hotspot("Taxi").Clickable = true;
	}

	/// <summary>
	/// The taxi moves in the background while the smoke move is awaited. Both use the same 200,0
	/// offset, speed 100 and InCubic curve, so they travel together and the smoke move sets the
	/// wait before the room switches to EndGame.
	/// </summary>
	public IEnumerator TaxiLeavesSantaMonica()
	{
		E.StartCutscene();
		C.Player.Visible = false;
		Hotspot("Taxi").Disable();
		SystemAudio.Play("TaxiDriveAway");
		Prop("Taxi").MoveToBG(new UnityEngine.Vector2(200f, 0f), 100f, eEaseCurve.InCubic);
		yield return Prop("TaxiSmoke").MoveTo(200f, 0f, 100f, eEaseCurve.InCubic);
		C.Player.Room = R.EndGame;
		E.EndCutscene();
		yield return E.Break;
	}	
	#endregion
	#region Quest_Bessie
	/// <summary>
	/// One-shot search: the open-lid prop shows while the player reacts, the broken hair dryer is
	/// added, and the hotspot is then disabled so it cannot be searched again.
	/// </summary>
	IEnumerator OnInteractHotspotTrash(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("Okay, let's see what's in the garbage.", 494);
		yield return C.Player.PlayAnimation("Use");
		Prop("TrashOpen").Visible = true;
		SystemAudio.Play("OpenContainer");
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
		yield return C.Player.Say("Jackpot!", 495);
		C.Player.AnimPrefix = "";
		I.BrokenHairDryer.Add();
		Prop("TrashOpen").Visible = false;
		Hotspot("Trash").Disable();
		yield return E.Break;
	}
	#endregion
	#region PosterSpot
	IEnumerator OnInteractHotspotPosterSpot(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("That seems like a perfect spot for sticking a Demon Father poster.");
		yield return E.Break;
	}
	
	/// <summary>
	/// Posters are checked before the broom. A poster on a spot that is not yet sticky only gives a
	/// hint, so the broom must come first. The held item is deactivated if there is one, and the
	/// poster step tells the Doomsayer script that a poster was delivered. Neither item is removed
	/// from the inventory here.
	/// </summary>
	IEnumerator OnUseInvHotspotPosterSpot(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (I.SatanicPosters.Active) {
			if (!PosterSpotIsSticky) {
				yield return C.Player.Say("I need something sticky to stick the poster here.");
			} else {
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("Demon Father time!");
				C.Player.AnimPrefix = "";
				C.Player.FaceUp();
				yield return C.Player.PlayAnimation("Use");
				SystemAudio.Play("Splatter");
				Prop("SatanicPoster").Visible = true;
				Hotspot("PosterSpot").Disable();
				if (I.Current != null) {
					I.Current.Active = false;
				}
				C.Doomsayer.GetScript<CharacterDoomsayer>().PosterDelivered();
			}
		} else if (I.StickyBroom.Active) {
			if (!PosterSpotIsSticky) {
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("Sticky, sticky, sticky!");
				C.Player.AnimPrefix = "";
				C.Player.FaceUp();
				yield return C.Player.PlayAnimation("Use");
				SystemAudio.Play("Splatter");
				PosterSpotIsSticky = true;
				if (I.Current != null) {
					I.Current.Active = false;
				}
			} else {
				yield return C.Player.Say("It's very sticky already.");
			}
		} else {
			yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
		}
		yield return E.Break;
	}
	#endregion
}
