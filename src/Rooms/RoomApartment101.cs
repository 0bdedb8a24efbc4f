/*
 * Scripts the starting apartment. Entering sets the music, the opening quest, the character's
 * starting skill and the player's position. Each hotspot handler walks the player to the clicked
 * spot and faces it, then plays lines, toggles props and hotspots, or hands out items. Several
 * handlers unlock others: opening the kitchen or fridge enables the items inside, the bed enables
 * the pillow, and reading the note adds the FirstSteps_1 quest that the door checks before letting
 * the player leave. Talk prefixes are set just before a line and cleared right after it, so later
 * lines use the default.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;

public class RoomApartment101 : RoomScript<RoomApartment101>
{
	/// <summary>
	/// Runs on every entry, before the fade-in. Skills are added only when not already owned, so
	/// re-entering does not stack them. The "Matt" character gets no skill here; instead, the TV
	/// hotspot's cursor is set to Talk.
	/// </summary>
	void OnEnterRoom ()
	{
		SystemAudio.PlayMusic("SantaMonicaTheme");
		Globals.AddQuest(GlobalScript.Quests.FirstSteps);

		switch (Globals.Character){
			case "Cat":
				if(!I.SkillSteal.Owned) {I.SkillSteal.Add(1);}
				break;
			case "Gianna":
				if(!I.SkillBribe.Owned) {I.SkillBribe.Add(1);}
				break;
			case "Jess":
				if(!I.SkillLockpick.Owned) {I.SkillLockpick.Add(1);}
				break;
			case "Stuart":
				if(!I.SkillHack.Owned) {I.SkillHack.Add(1);}
				break;
			// Do nothing for Matt
		}

		if(Globals.Character == "Matt") {Hotspot("Tv").Cursor = "Talk";}

		// Places the player at the Enter point; OnEnterRoomAfterFade then walks them on to
		// EnterWalk on every visit but the first.
		C.Player.Position = Point("Enter");
		C.Player.FaceDown();	
	}

	/// <summary>
	/// On the first visit, the help dialog is shown and the player stays at Enter. On later visits,
	/// WalkToBG is called without being yielded, so the handler reaches E.Break without waiting for
	/// the walk to finish.
	/// </summary>
	IEnumerator OnEnterRoomAfterFade()
	{
		if(R.Apartment101.FirstTimeVisited){
			Globals.ShowHelpDialog();
		}else{
			C.Player.WalkToBG(Point("EnterWalk"));			
		}
		yield return E.Break;
	}

	/// <summary>
	/// The door works only once the FirstSteps_1 quest is held, and only OnInteractHotspotNote adds
	/// it. Without the quest, the player walks over and C.Jack speaks two refusal lines. With it, a
	/// cutscene plays the Use animation and the door sound, then moves the player to
	/// R.ApartmentsHallway.
	/// </summary>
	IEnumerator OnInteractHotspotDoor (IHotspot hotspot)
	{
		if(Globals.HasQuest(GlobalScript.Quests.FirstSteps_1)){
			E.StartCutscene ();
			yield return C.WalkToClicked ();
			yield return C.FaceClicked ();
			yield return C.Player.PlayAnimation ("Use");
			SystemAudio.Play("OpenDoor");
			Prop("DoorOpen").Visible=true;
			// Shows the DoorOpen prop for half a second and hides it again before the room switch.
			yield return E.WaitSkip(0.5f);
			Prop("DoorOpen").Visible=false;
			C.Player.Room = R.ApartmentsHallway;
			E.EndCutscene ();
		}else{
			yield return C.WalkToClicked ();
			yield return C.FaceClicked ();
			yield return C.Jack.Say("I'm sorry, kiddo, but I can't let you out until you've read the note on your desk.",36);
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("Delacroix was quite specific about that, so... just give it a look, OK?",37);
			C.Jack.AnimPrefix = "";
		}
		yield return E.Break;
	}

	/// <summary>
	/// Picks up the watch, adding one I.Watch, which InventoryWatch can later turn into a
	/// GoldenWatch with the yellow paint. The hotspot is disabled at the end so the watch cannot be
	/// taken twice.
	/// </summary>
	IEnumerator OnInteractHotspotWatch (IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		Prop("Watch").Visible=false;
		I.Watch.Add(1);
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("A cheap watch that's not fooling anyone.", 0);		
		C.Player.AnimPrefix = "";
		Hotspot("Watch").Disable();
		yield return E.Break;
	}

	/// <summary>
	/// Opening the kitchen drawer shows Bleach and Plunger and enables their hotspots. The Kitchen
	/// hotspot is disabled so the drawer cannot be opened again.
	/// </summary>
	IEnumerator OnInteractHotspotKitchen (IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		Prop("KitchenOpen").Visible=true;
		SystemAudio.Play("OpenDrawer");
		Prop("Bleach").Visible=true;
		Prop("Plunger").Visible=true;
		Hotspot("Bleach").Enable();
		Hotspot("Plunger").Enable();
		Hotspot("Kitchen").Disable();
		yield return E.Break;
	}

	/// <summary>
	/// Follows the kitchen pattern: the FridgeOpen prop is shown, EnableChildren is called on it
	/// with true, the Fridge hotspot is disabled, and the BloodBag prop and hotspot become
	/// available.
	/// </summary>
	IEnumerator OnInteractHotspotFridge (IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation ("Use");
		SystemAudio.Play("OpenContainer");
		Prop("FridgeOpen").Visible=true;
		Globals.EnableChildren("FridgeOpen",true);
		Hotspot("Fridge").Disable();
		Prop("BloodBag").Visible=true;
		Hotspot("BloodBag").Enable();
		yield return E.Break;
	}

	/// <summary>
	/// Reachable only after the kitchen drawer enables it. Taking the bleach adds one I.Bleach and
	/// disables the hotspot, so it cannot be taken twice.
	/// </summary>
	IEnumerator OnInteractHotspotBleach (IHotspot hotspot)
	{
		yield return C.WalkToClicked ();
		yield return C.FaceClicked ();
		yield return C.Player.PlayAnimation ("Use");
		Prop("Bleach").Visible=false;
		I.Bleach.Add(1);
		yield return C.Player.Say("A very strong cleaning product.", 1);
		Hotspot("Bleach").Disable();
		yield return E.Break;
	}

	/// <summary>
	/// Unlike the bleach, the plunger is never added to the inventory; the player only comments,
	/// and then the hotspot and prop are both hidden.
	/// </summary>
	IEnumerator OnInteractHotspotPlunger(IHotspot hotspot)
	{
		yield return C.WalkToClicked ();
		yield return C.FaceClicked ();
		yield return C.Player.Say("It's a plunger.", 2);
		Hotspot("Plunger").Disable();
		Prop("Plunger").Visible=false;
		yield return E.Break;
	}

	/// <summary>
	/// Takes the blood bag revealed by the fridge, adding one I.BloodBag. The Blood prefix is used
	/// for this one line only.
	/// </summary>
	IEnumerator OnInteractHotspotBloodBag (IHotspot hotspot)
	{
		yield return C.WalkToClicked ();
		yield return C.FaceClicked ();
		yield return C.Player.PlayAnimation ("Use");
		Prop("BloodBag").Visible=false;
		I.BloodBag.Add(1);
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Blood.ToString();
		yield return C.Player.Say("A bag of blood. Type O negative.", 3);
		C.Player.AnimPrefix = "";
		Hotspot("BloodBag").Disable();
		yield return E.Break;
	}

	/// <summary>
	/// Both branches turn the TV prop on, with EnableChildren set to true, and off again at the
	/// end, so the set is left off. The "Matt" character, whose cursor OnEnterRoom set to Talk,
	/// gets a spoken exchange with no Use animation. Everyone else plays Use, hears three news
	/// lines and plays Use again before the TV is switched off.
	/// </summary>
	IEnumerator OnInteractHotspotTv (IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if(Globals.Character == "Matt"){
			yield return C.Player.Say("Hi, my name is Matt.", 4);
			SystemAudio.Play("TvOn");
			Prop("TV").Visible=true;
			Globals.EnableChildren("TV",true);
			yield return C.Display("The television winks at you, whispering a strange sound that slowly turns into a laugther.", 0);
			SystemAudio.Play("Whispers");
			yield return C.Display("For a brief instant the universe hides nothing from your cosmic gaze. The television says goodbye.", 1);
			yield return C.Player.Say("See you around.", 5);			
			SystemAudio.Play("TvOff");
			Prop("TV").Visible=false;
			Globals.EnableChildren("TV",false);
		}else{		
			yield return C.Player.Say("Let's see...", 6);			
			yield return C.Player.PlayAnimation("Use");	
			SystemAudio.Play("TvOn");
			Prop("TV").Visible=true;
			Globals.EnableChildren("TV",true);
			yield return C.Display("... The slaughter in Santa Monica pier continues to baffle the police investigators of Los Angeles.", 2);
			yield return C.Display("As stated by the head of the Police Department, it's still too early to discard any explanation.", 3);
			yield return C.Display("We will continue to inform about these and other pressing affairs after the break ...", 4);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString(); 
			yield return C.Player.Say("Enough.", 7);
			C.Player.AnimPrefix = ""; 
			yield return C.Player.PlayAnimation("Use");
			SystemAudio.Play("TvOff");
			Prop("TV").Visible=false;
			Globals.EnableChildren("TV",false);			
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// Only the "Stuart" character speaks this line with the Smile prefix, but the prefix is
	/// cleared for everyone. D.HackApartment101Laptop is started without being yielded, so E.Break
	/// follows immediately.
	/// </summary>
	IEnumerator OnInteractHotspotLaptop (IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if(Globals.Character == "Stuart"){C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();}
		yield return C.Player.Say("A splendid next-generation laptop computer with a blasting 80 MegaBytes of RAM.", 8);
		C.Player.AnimPrefix = "";
		D.HackApartment101Laptop.Start();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBottleOfWine (IHotspot hotspot)
	{
		yield return C.WalkToClicked();			
		yield return C.FaceClicked();		
		yield return C.Player.Say("A cheap bottle of red wine.", 9);
		yield return E.Break;
	}
	
	/// <summary>
	/// Takes the money clip: the prop is hidden, one I.MoneyClip is added, and the hotspot is
	/// disabled after the line so the clip is collected only once.
	/// </summary>
	IEnumerator OnInteractHotspotMoneyClip (IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation ("Use");
		Prop("MoneyClip").Visible=false;
		I.MoneyClip.Add(1);
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("A clip containing 200 dollars.", 10);
		C.Player.AnimPrefix = "";
		Hotspot("MoneyClip").Disable();
		yield return E.Break;
	}

	/// <summary>
	/// Reading the note is the only step here that adds FirstSteps_1, which the door requires.
	/// Nothing disables this hotspot, so the note can be read again, calling AddQuest again.
	/// </summary>
	IEnumerator OnInteractHotspotNote (IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("Somebody left a note for me on the desk. How romantic.", 12);
		C.Player.AnimPrefix = "";
		yield return C.Player.Say("'Welcome to the city of Los Angeles. I hope you find your new accommodation suitable to your humble position in Santa Monica'.", 13);
		yield return C.Player.Say("'Head to the suites in Santa Monica and meet my agent Mercurius. He will provide you with the details of your first mission'.", 14);
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("'Yours sincerely, Sebastien Delacroix'.", 15);
		C.Player.AnimPrefix = "";
		Globals.AddQuest(GlobalScript.Quests.FirstSteps_1);
		yield return E.Break;
	}

	/// <summary>
	/// Opens the top drawer and hands over one I.Glue. The hotspot is disabled, but the
	/// DeskTopDrawerOpen prop stays visible, so the drawer is left shown open.
	/// </summary>
	IEnumerator OnInteractHotspotDeskTopDrawer (IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation ("Use");
		Prop("DeskTopDrawerOpen").Visible=true;
		SystemAudio.Play("OpenDrawer");
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("There's a bottle of glue in here.");
		C.Player.AnimPrefix = "";
		yield return C.Player.PlayAnimation ("Use");
		I.Glue.Add(1);
		Hotspot("DeskTopDrawer").Disable();
		yield return E.Break;
	}

	/// <summary>
	/// The bottom drawer holds nothing: it is shown open, the player says so, and the hotspot is
	/// disabled so the drawer is not offered again.
	/// </summary>
	IEnumerator OnInteractHotspotDeskBottomDrawer (IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation ("Use");
		Prop("DeskBottomDrawerOpen").Visible=true;
		SystemAudio.Play("OpenDrawer");
		yield return C.Player.Say("Nothing there.", 17);
		Hotspot("DeskBottomDrawer").Disable();
		yield return E.Break;
	}

	/// <summary>
	/// Every character says the first line. "Matt" then gets an exchange with C.Killpatrick, framed
	/// by two Display lines and Whispers sounds, while everyone else hears a single advert line.
	/// Nothing is added or disabled, so the stereo can be used repeatedly.
	/// </summary>
	IEnumerator OnInteractHotspotStereo (IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("Let's see...", 18);			
		if(Globals.Character == "Matt"){
			yield return C.Display("The stereo winks at you, whispering a strange sound that slowly turns into a familiar voice.", 10);
			SystemAudio.Play("Whispers");
			yield return C.Killpatrick.Say("Stuck in a difficult situation, pal?", 25);
			yield return C.Player.Say("I guess you could say so.", 106);
			yield return C.Killpatrick.Say("Come by the bail bonds on second street!", 27);
			yield return C.Player.Say("Okay, see you there.", 551);
			yield return C.Display("And in a whimper, the universe just dials back to the boring reality of the apartment.", 11);
			SystemAudio.Play("Whispers");
		}else{
			yield return C.Display("... Stuck in a difficult situation? Killpatrick's bail bond can put your feet back on the street! Call now 988-BAIL-OUT ...", 5);
		}
		yield return E.Break;
	}

	/// <summary>
	/// The bed enables the pillow only while the Pillow hotspot's UseCount is 0. Once the pillow
	/// has been used, examining the bed again leaves it disabled.
	/// </summary>
	IEnumerator OnInteractHotspotBed (IHotspot hotspot)
	{
		yield return C.WalkToClicked();		
		yield return C.FaceClicked();		
		yield return C.Player.Say("This is the filthiest bed I've ever seen in my life.", 19);
		if(Hotspot("Pillow").UseCount == 0){Hotspot("Pillow").Enable();}
		yield return E.Break;
	}

	/// <summary>
	/// Reachable only after the bed enables it: the player finds one I.BrokenTvRemote, and then the
	/// hotspot is disabled.
	/// </summary>
	IEnumerator OnInteractHotspotPillow (IHotspot hotspot)
	{
		yield return C.WalkToClicked ();
		yield return C.FaceClicked ();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
		yield return C.Player.Say("There's something below the pillow.", 20);
		C.Player.AnimPrefix = "";
		yield return C.Player.PlayAnimation ("Use");	
		I.BrokenTvRemote.Add(1);
		Hotspot("Pillow").Disable();
		yield return E.Break;
	}
	
	/// <summary>
	/// Any item can be used on the laptop, and the player always walks over and faces it, but only
	/// an Active CdRom gets a reply; other items end silently at E.Break.
	/// </summary>
	IEnumerator OnUseInvHotspotLaptop(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if(I.CdRom.Active){
			yield return C.Player.Say("I better not look into the CD-ROM data. It's too private.", 65);
		}
		yield return E.Break;
	}

	/// <summary>
	/// The two checks are separate ifs, so each matching item gets its own line. An item matching
	/// neither only walks the player over, with no reply.
	/// </summary>
	IEnumerator OnUseInvHotspotTv(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if(I.BrokenTvRemote.Active){
			yield return C.Player.Say("Nah, the remote is broken. It's not going to work.", 66);
		}
		if(I.TvRemote.Active){
			yield return C.Player.Say("I can switch the TV channels from here. No need to use the remote here.", 67);
		}
		yield return E.Break;
	}	
}
