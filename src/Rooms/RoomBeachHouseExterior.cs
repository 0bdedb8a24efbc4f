// ---------------------------------------
// Beach House exterior script
// ---------------------------------------

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using PowerTools.QuestGui;

/// <summary>
/// Runs the beach-house exterior room: on entry it places C.Player according to R.Previous and
/// re-applies the lights-off look, then handles clicks and inventory use on its hotspots. Three
/// fields keep room state between handlers: Lights gates the baseball bat and fence puzzles,
/// GasDepositOpen gates filling the can, and BeachHouseOpen records that the fence was forced. The
/// puzzles chain in order: moving the bush exposes the power switch, and switching the lights off
/// lets the bat be taken and the fence be forced with SkillKick or Crowbar, which calls
/// OpenBeachHouse to make the door usable. Using SurferKeys on the van door reveals the crowbar,
/// and the gas deposit takes the empty can first and the tube with funnel second, giving a full can
/// and quest Bullock_2.
/// </summary>
public class RoomBeachHouseExterior : RoomScript<RoomBeachHouseExterior>
{
	#region Initialize

	/// <summary>
	/// Starts true and is set false only by OnInteractHotspotPowerSwitch; OnEnterRoom reads it so
	/// the lights-off state is restored each time the room is entered again.
	/// </summary>
	public bool Lights = true;

	/// <summary>
	/// Set true by OpenBeachHouse once the fence has been forced with the kick skill or the
	/// crowbar.
	/// </summary>
	public bool BeachHouseOpen;
	/// <summary>
	/// Set true the first time the gas deposit is interacted with; OnUseInvHotspotGasDeposit needs
	/// it before the empty can can be placed.
	/// </summary>
	public bool GasDepositOpen = false;

	// Use this for initialization
	void OnEnterRoom ()
    {
		SystemAudio.PlayMusic("SantaMonicaTheme", 1, 1);

		SystemAudio.PlayAmbientSound("RainThunder", 0.4f);

		// Arriving from the beach and the fallback branch use the same spawn point, so any room
		// other than BeachHouseInterior puts the player at EnterBeach.
		if (R.Previous == R.Beach) 
		{
            C.Player.Position = Point ("EnterBeach");
            C.Player.FaceDown();
		}

        else if (R.Previous == R.BeachHouseInterior) 
		{
            C.Player.Position = Point ("EnterBeachHouse");
            C.Player.FaceDown();
		}

		else
		{
			C.Player.Position = Point ("EnterBeach");
			C.Player.FaceDown();
		}
		
		// Turns off the "Lights" children and turns on the "NightLights" children, the same pair
		// the power switch sets, so the room looks the same after leaving and coming back.
		if(!Lights)
		{
			Globals.EnableChildren("Lights", false);
			Globals.EnableChildren("NightLights", true);
		}
	}

    /// <summary>
    /// Shared end step of both fence branches in OnUseInvHotspotFence: it makes the door hotspot
    /// clickable, records the open state, stops C.Kev from being clicked and, when I.Current is
    /// non-null, sets its Active to false.
    /// </summary>
    public void OpenBeachHouse()
    {
        Hotspot("DoorBeachHouse").Clickable = true;
        BeachHouseOpen = true;
        C.Kev.Clickable = false;

        if (I.Current != null)
        {
            I.Current.Active = false;
        }
    }

    #endregion
    #region Events


    /// <summary>
    /// Adds a walk-in after the fade only for the two known previous rooms; any other previous room
    /// leaves the player standing at the spawn point set in OnEnterRoom.
    /// </summary>
    IEnumerator OnEnterRoomAfterFade ()
    {
        if (R.Previous == R.Beach)
        {
            C.Player.WalkToBG(Point("WalkBeach"), false);
        }

        else if (R.Previous == R.BeachHouseInterior)
        {
            C.Player.WalkToBG(Point("WalkBeachHouse"), false);
        }

        yield return E.Break;
    }



    #endregion
    #region Interactions


    /// <summary>
    /// Wraps the walk and the change of C.Player.Room between StartCutscene and EndCutscene, so the
    /// whole exit runs as one cutscene.
    /// </summary>
    IEnumerator OnInteractHotspotDoorBeach (IHotspot hotspot)
    {
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        C.Player.Room = R.Beach;

        E.EndCutscene();

        yield return E.Break;
    }


    /// <summary>
    /// Clickable only after OpenBeachHouse; the DoorOpen prop shows for 0.5 seconds, which can be
    /// skipped, then hides before the player is moved into BeachHouseInterior.
    /// </summary>
    IEnumerator OnInteractHotspotDoorBeachHouse (IHotspot hotspot)
    {
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.PlayAnimation("Use");

        SystemAudio.Play("OpenDoor");
        Prop("DoorOpen").Visible = true;
        yield return E.WaitSkip(0.5f);
        Prop("DoorOpen").Visible = false;

        C.Player.Room = R.BeachHouseInterior;

        E.EndCutscene();

        yield return E.Break;
    }


    /// <summary>
    /// Disables the Van hotspot after the first description, so the line plays once.
    /// </summary>
    IEnumerator OnInteractHotspotVan (IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        yield return C.Player.Say("A classic Volkswagen van.", 70);

        Hotspot("Van").Disable();

        yield return E.Break;
    }
    


    /// <summary>
    /// Plain interaction only says the door is locked; it opens through OnUseInvHotspotVanDoor with
    /// SurferKeys.
    /// </summary>
    IEnumerator OnInteractHotspotVanDoor (IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        yield return C.Player.PlayAnimation("Use");

        yield return C.Player.Say("It's locked.", 482);

        yield return E.Break;
    }
    


    /// <summary>
    /// Shows the open van and the crowbar, makes the Crowbar hotspot clickable and disables VanDoor
    /// so the locked message can no longer play.
    /// </summary>
    void OpenVan()
    {
        Prop("VanOpen").Visible = true;
        Prop("Crowbar").Visible = true;
        Hotspot("Crowbar").Clickable = true;
        SystemAudio.Play("OpenContainer");
        Hotspot("VanDoor").Disable();
    }



    /// <summary>
    /// Hides the prop, adds the Crowbar item, then disables the hotspot so it cannot be picked up
    /// twice.
    /// </summary>
    IEnumerator OnInteractHotspotCrowbar (IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        yield return C.Player.PlayAnimation("Use");
        Prop("Crowbar").Visible = false;
        I.Crowbar.Add();

        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
        yield return C.Player.Say("A crowbar. That may become handy.", 71);
        C.Player.AnimPrefix = "";

        Hotspot("Crowbar").Disable();

        yield return E.Break;
    }


    /// <summary>
    /// Makes PowerSwitch clickable, the first step of the lights puzzle, and disables Bush so the
    /// reveal runs only once.
    /// </summary>
    IEnumerator OnInteractHotspotBush (IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();

        yield return C.Player.Say("The beautiful work of mother nature.", 72);

        C.Player.AnimPrefix = "";

        yield return C.Player.PlayAnimation("Use");

        SystemAudio.Play("MoveBush");
        Prop("BushOpen").Visible = true;
        Hotspot("PowerSwitch").Clickable = true;
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();

        yield return C.Player.Say("Hmmmm. Interesting.", 73);

        C.Player.AnimPrefix = "";

        Hotspot("Bush").Disable();

        yield return E.Break;
    }
    
    /// <summary>
    /// Sets Lights to false only after Kev's line, then disables the switch, so the switch can be
    /// used only once.
    /// </summary>
    IEnumerator OnInteractHotspotPowerSwitch (IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        yield return C.Player.Say("Seems like a power switch controlling the fence lights.", 74);

        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Blood.ToString();

        yield return C.Player.Say("Lights off!", 75);
        yield return E.WaitSkip(1f);

		C.Player.AnimPrefix = "";

        yield return C.Player.PlayAnimation("Use");

        Globals.EnableChildren("Lights", false);
        Globals.EnableChildren("NightLights", true);
        SystemAudio.Play("OpenContainer");
        yield return E.WaitSkip(1f);

        yield return C.Kev.Say("What the hell...?", 0);

		Lights = false;

        Hotspot("PowerSwitch").Disable();

        yield return E.Break;
    }


    /// <summary>
    /// The extra hint plays only when the Astrolite quest is held and Lights is false; otherwise
    /// only the description plays.
    /// </summary>
    IEnumerator OnInteractHotspotFence (IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        yield return C.Player.Say("The fence has a hole poorly repaired.", 76);

        if (Globals.HasQuest(GlobalScript.Quests.Astrolite) && !Lights)
        {
            yield return C.Player.Say("Now I can try to open the fence. But I can't do it with just my bare hands.", 77);
        }

        yield return E.Break;
    }


    /// <summary>
    /// Shared by OnInteractHotspotBaseballBat and the SkillSteal branch of
    /// OnUseInvHotspotBaseballBat; it ends without E.Break and relies on the caller's.
    /// </summary>
    IEnumerator PickUpBaseballBat ()
    {
        yield return C.Player.PlayAnimation("Use");

        Prop("BaseballBat").Visible = false;

        I.BaseballBat.Add();

        yield return C.Player.Say("A wooden baseball bat.", 78);

        Hotspot("BaseballBat").Disable();
    }


    /// <summary>
    /// Three outcomes: without Astrolite only a description plays; with Astrolite and Lights true,
    /// Kev warns and the bat stays; with Astrolite and Lights false the bat is picked up.
    /// </summary>
    IEnumerator OnInteractHotspotBaseballBat (IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        if (Globals.HasQuest(GlobalScript.Quests.Astrolite))
        {
            if (Lights)
            {
                yield return C.Kev.Say("Hey! Don't even think about it!", 2);
                yield return C.Kev.Say("I can see your intentions from here.", 3);
            }

            else
            {
                yield return PickUpBaseballBat();
            }
        }

        else
        {
            yield return C.Player.Say("A baseball bat.", 84);
        }

        yield return E.Break;
    }


    /// <summary>
    /// The first interaction opens the deposit and sets GasDepositOpen; every later one only says
    /// it is already open.
    /// </summary>
    IEnumerator OnInteractHotspotGasDeposit (IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        if (!GasDepositOpen)
        {
            yield return C.Player.Say("The gas deposit of the van.", 80);
            yield return C.Player.PlayAnimation("Use");
            Prop("GasDepositOpen").Visible = true;
            GasDepositOpen = true;
            SystemAudio.Play("OpenContainer");
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
            yield return C.Player.Say("Voliá! It's open.", 81);
            C.Player.AnimPrefix = "";
        }

        else
        {
            yield return C.Player.Say("It's already open.", 82);
        }

        yield return E.Break;
    }


    /// <summary>
    /// Branch order matters: Lights is checked first, so even with SkillKick or Crowbar active the
    /// lights must be off; SkillKick is tested before Crowbar, and both branches hide the repairs,
    /// disable Fence, switch ActiveWalkableArea to 1 and call OpenBeachHouse.
    /// </summary>
    IEnumerator OnUseInvHotspotFence (IHotspot hotspot, IInventory item)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        if (Globals.HasQuest(GlobalScript.Quests.Astrolite))
        {
            if (Lights)
            {
                yield return C.Kev.Say("Hey! Don't even think about it! I can see your intentions from here.", 4);
            }

            else if (I.SkillKick.Active)
            {
                yield return C.Player.PlayAnimation("Kick");
                SystemAudio.Play("Punch");

                Prop("FenceRepairs").Visible = false;
                Hotspot("Fence").Disable();

                R.BeachHouseExterior.ActiveWalkableArea = 1;

                OpenBeachHouse();
            }

            else if (I.Crowbar.Active)
            {
                C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();

                yield return C.Player.Say("All right. Let's put this crowbar to use.", 83);

                C.Player.AnimPrefix = "";

                yield return C.Player.PlayAnimation("Use");

                SystemAudio.Play("OpenContainer");
                Prop("FenceRepairs").Visible = false;
                Hotspot("Fence").Disable();

                R.BeachHouseExterior.ActiveWalkableArea = 1;

                OpenBeachHouse();
            }

            else
            {
                // Any other item, or any item used without the Astrolite quest, goes to
                // Globals.UnhandledUseInv.
                yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
            }
        }

        else
        {
            yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        }

        yield return E.Break;
    }


    /// <summary>
    /// The SkillSteal branch does not read Lights, so this distraction takes the bat whether the
    /// lights are on or off.
    /// </summary>
    IEnumerator OnUseInvHotspotBaseballBat (IHotspot hotspot, IInventory item)
    {
        if (Globals.HasQuest(GlobalScript.Quests.Astrolite))
        {
            if (I.SkillSteal.Active)
            {
                C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
                yield return C.Player.Say("Look, a three-headed monkey!", 79);
                C.Player.AnimPrefix = "";

                yield return C.Kev.Say("What?!", 1);

                yield return PickUpBaseballBat();

                // Sets I.Current's Active to false after the theft when it is non-null, the same
                // step OpenBeachHouse ends with.
                if ( I.Current != null) { I.Current.Active = false; }
            }

            else
            {
                yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
            }
        }

        else
        {
            yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        }

        yield return E.Break;
    }


    /// <summary>
    /// Two ordered steps under the Bullock quest: with the deposit open, using CanOfGasEmpty shows
    /// the CanOfGas prop and removes the empty can; after that, using PlasticTubeWithFunnel while
    /// the prop is visible removes the tube, hides both props, adds CanOfGas and adds quest
    /// Bullock_2. Using the tube before the can only plays a hint.
    /// </summary>
    IEnumerator OnUseInvHotspotGasDeposit (IHotspot hotspot, IInventory item)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        if (Globals.HasQuest(GlobalScript.Quests.Bullock) && GasDepositOpen && I.CanOfGasEmpty.Active)
        {
            yield return C.Player.PlayAnimation("Use");
            Prop("CanOfGas").Visible = true;
            I.CanOfGasEmpty.Remove();
        }

        else if (Globals.HasQuest(GlobalScript.Quests.Bullock) && I.PlasticTubeWithFunnel.Active)
        {
            // The tube branch does not test GasDepositOpen itself, but in this room the CanOfGas
            // prop is shown only by the first branch, which needs it.
            if (Prop("CanOfGas").Visible)
            {
                C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
                yield return C.Player.Say("And here comes the gas!", 85);
                C.Player.AnimPrefix = "";

                yield return C.Player.PlayAnimation("Use");
                Prop("PlasticTubeWithFunnel").Visible = true;
                I.PlasticTubeWithFunnel.Remove();

                yield return C.Player.PlayAnimation("Use");
                Prop("PlasticTubeWithFunnel").Visible = false;
                Prop("CanOfGas").Visible = false;

                I.CanOfGas.Add();
                Globals.AddQuest(GlobalScript.Quests.Bullock_2);
            }

            else
            {
                C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();

                yield return C.Player.Say("Not a bad idea. But first, I need to place some kind of container for the gas.", 86);

                C.Player.AnimPrefix = "";
            }
        }

        else
        {
            yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        }

        yield return E.Break;
    }


    /// <summary>
    /// Pickup runs in one pass: the prop is hidden, the hotspot disabled and the Shovel item added.
    /// </summary>
    IEnumerator OnInteractHotspotShovel (IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("There's something buried behind the bush.", 483);
        yield return C.Player.PlayAnimation("Use");

        Prop("Shovel").Visible = false;
        Hotspot("Shovel").Disable();
        I.Shovel.Add();

        yield return E.Break;
    }
    


    /// <summary>
    /// Only SurferKeys opens the van; the keys are removed before OpenVan runs, and any other item
    /// goes to Globals.UnhandledUseInv.
    /// </summary>
    IEnumerator OnUseInvHotspotVanDoor (IHotspot hotspot, IInventory item)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        if (I.SurferKeys.Active)
        {
            yield return C.Player.PlayAnimation("Use");
            I.SurferKeys.Remove();

            OpenVan();
        }

        else
        {
            yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        }

        yield return E.Break;
    }
    #endregion
}
