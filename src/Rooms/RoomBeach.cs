/*
 * Scripts the beach room: the player's entry point depends on the room they came from, a per-frame
 * loop bobs the water prop, and hotspot handlers cover the exits, look lines, digging for keys and
 * a two-step poster job. PosterSpotIsSticky carries state between the two poster steps, so the
 * broom must be used on the spot before a poster can be stuck there. Entering the room also moves
 * the Astrolite quest on when its first stage is held. Placing the poster notifies the Doomsayer
 * character's script.
 */
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomBeach : RoomScript<RoomBeach>
{
    /// <summary>
    /// Set true only when StickyBroom is used on PosterSpot; while it is false, using the posters
    /// is refused with a line and nothing changes. Because it is public, other scripts can read or
    /// set it.
    /// </summary>
    public bool PosterSpotIsSticky = false;

    #region Overrides

    void OnEnterRoom()
	{
        SystemAudio.PlayMusic("SantaMonicaTheme");
        SystemAudio.PlayAmbientSound("RainThunder", 0.4f);

        // Astrolite_1 is added only when Astrolite is held and Astrolite_1 is not yet, so entering
        // the beach again never adds the stage a second time.
        if (Globals.HasQuest(GlobalScript.Quests.Astrolite) && !Globals.HasQuest(GlobalScript.Quests.Astrolite_1))
        {
            Globals.AddQuest(GlobalScript.Quests.Astrolite_1);
        }

        // Coming from Parking and coming from any unlisted room both place the player at
        // "EnterParking" facing down; only BeachHouseExterior uses its own point, facing right.
        if (R.Previous == R.Parking)
        {
            C.Player.Position = Point("EnterParking");
            C.Player.FaceDown(immediate: false);
            
        }
        else if (R.Previous == R.BeachHouseExterior)
        {
            C.Player.Position = Point("EnterBeachHouse");
            C.Player.FaceRight(immediate: false);
        }
        else
        {
            C.Player.Position = Point("EnterParking");
            C.Player.FaceDown(immediate: false);
        }
    }

    IEnumerator OnEnterRoomAfterFade()
	{
        // The walk-in happens only for the two known previous rooms; from any other room the
        // player stays where OnEnterRoom put them. The walk runs in the background, so the handler
        // returns at once.
        if(R.Previous == R.Parking)
        {
            C.Player.WalkToBG(Point("WalkParking"), immediate: false);
        }
        else if (R.Previous == R.BeachHouseExterior)
        {
            C.Player.WalkToBG(Point("WalkBeachHouse"), immediate: false);
        }

        yield return E.Break;
	}

    IEnumerator OnInteractHotspotDoorParking(IHotspot hotspot) // hotspot DoorParking "Exit to parking"
    {
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.Room = R.Parking;
        E.EndCutscene();
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotDoorBeachHouse(IHotspot hotspot) // hotspot DoorBeachHouse "Outdoor of the beach pad"
	{
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // With the fence sound playing, the gate prop is hidden for half a second (skippable) to
        // show it swinging open. It is shown again before the room change so it is back in place
        // when the player returns.
        yield return C.Player.PlayAnimation("Use");
        SystemAudio.Play("MetalFence");
        Prop("BeachMetalGate").Visible = false;
        yield return E.WaitSkip(0.5f);
        Prop("BeachMetalGate").Visible = true;

        C.Player.Room = R.BeachHouseExterior;
        
        E.EndCutscene();
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotCrimeScene(IHotspot hotspot) // hotspot CrimeScene "Crime scene"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Confused);
        yield return C.Player.Say("From here all I can see is a dead body torn into pieces.", 62);
        C.Player.AnimPrefix = "";
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotStereo(IHotspot hotspot) // hotspot Stereo "Blasting stereo"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        if(Globals.Character == "Matt")
        {
            yield return C.Display("When you approach the stereo, the flow of the music bathes you in a warm sensation. The universe winks at you.", 15);
            SystemAudio.Play("Whispers");

            C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Smile);
            yield return C.Player.Say("They are half-vampires but they also deserve to party at the beach.", 554);
            C.Player.AnimPrefix = "";
        }
        else
		{
            yield return C.Player.Say("They have a stereo playing some music.", 63);
        }

        yield return E.Break;
	}

    IEnumerator OnInteractHotspotMetalGate(IHotspot hotspot) // hotspot MetalGate "Metal gate"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Angry);
        yield return C.Player.Say("The metal gate is locked. I can't go any further.", 64);
        C.Player.AnimPrefix = "";

        yield return E.Break;
	}

    /// <summary>
    /// Runs every frame to bob the water. At y 0 it starts a 2-second eased move to y -6, and at -6
    /// a 3-second move back, so one cycle lasts about 5 seconds. Between the two endpoints neither
    /// check matches, so no new move starts while one is in progress.
    /// </summary>
    private void Update()
    {
        IProp water = Prop("Water");

        if (water.Position.y == 0)
        {
            water.MoveToBG(new Vector2(0, -6f), 2f, eEaseCurve.OutCubic);
        }

        if (water.Position.y == -6f)
        {
            water.MoveToBG(new Vector2(0, 0), 3f, eEaseCurve.OutCubic);
        }
    }

    IEnumerator OnInteractHotspotSand(IHotspot hotspot) // hotspot Sand "Mountain of sand"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // The crouch plays in the background during the line and is stopped after it; the hotspot
        // stays enabled, so the hint can be heard again.
        C.Player.PlayAnimationBG("Crouch");

        C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Confused);
        yield return C.Player.Say("There's a curious mountain of sand over there. Something's buried underneath.", 479);
        C.Player.AnimPrefix = "";

        C.Player.StopAnimation();
        yield return E.Break;
	}

    IEnumerator OnUseInvHotspotSand(IHotspot hotspot, IInventory item) // hotspot Sand
    {                                          // inventory Shovel
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // With the shovel active, the sand prop is hidden and its hotspot disabled before the keys
        // are found, so the digging happens once and SurferKeys is added once.
        if (I.Shovel.Active)
        {
            C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Smile);
            yield return C.Player.Say("Let's try some digging up the sand.", 480);
            C.Player.AnimPrefix = "";

            C.Player.PlayAnimationBG("Crouch");
            SystemAudio.Play("ShovelDigging");
            Prop("Sand").Visible = false;
            Hotspot("Sand").Disable();
            C.Player.PlayAnimationBG("Crouch");

            C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Surprise);
            yield return C.Player.Say("There's some keys buried in the sand.", 481);
            C.Player.AnimPrefix = "";

            yield return C.Player.PlayAnimation("Use");
            I.SurferKeys.Add();

            // Setting the current item inactive after the dig clears the shovel selection; the
            // null check handles the case where no item is active.
            if (I.Current != null) I.Current.Active = false;
            yield return E.Break;
        }
        else
        {
            yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        }

        yield return E.Break;
    }

    IEnumerator OnInteractHotspotPosterSpot(IHotspot hotspot) // hotspot PosterSpot "Empty concrete wall"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        // This is a look line only; which items do something on the spot is decided in the use
        // handler below.
        yield return C.Player.Say("That seems like a perfect spot for sticking a Demon Father poster.");
        yield return E.Break;
	}    

    IEnumerator OnUseInvHotspotPosterSpot(IHotspot hotspot, IInventory item) // hotspot PosterSpot
    {                                                 // inventory SatanicPosters

        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // There are three cases: the posters need PosterSpotIsSticky to be true already, the broom
        // makes the spot sticky, and any other item goes to the shared Globals fallback.
        if (I.SatanicPosters.Active) 
        {
            if (!PosterSpotIsSticky)
            {
                yield return C.Player.Say("I need something sticky to stick the poster here.");
            }
            else
            {
                C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Smile);
                yield return C.Player.Say("Demon Father time!");
                C.Player.AnimPrefix = "";
                C.Player.FaceUp(immediate: false);
                yield return C.Player.PlayAnimation("Use");

                SystemAudio.Play("Splatter");
                // The poster prop is shown and the spot disabled so this cannot happen again. Then
                // the held item is cleared and PosterDelivered is called on the Doomsayer script;
                // the sticky flag stays true.
                Prop("SatanicPoster").Visible = true;
                Hotspot("PosterSpot").Disable();

                if (I.Current != null) I.Current.Active = false;
                C.Doomsayer.GetScript<CharacterDoomsayer>().PosterDelivered();
            }
        }
        else if (I.StickyBroom.Active)
        {
            if (!PosterSpotIsSticky)
            {
                C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Smile);
                yield return C.Player.Say("Sticky, sticky, sticky!");
                C.Player.AnimPrefix = "";
                C.Player.FaceUp(immediate: false);
                yield return C.Player.PlayAnimation("Use");
                SystemAudio.Play("Splatter");
                // Setting the flag here is what lets a later poster use succeed; using the broom a
                // second time only says the wall is sticky already.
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
    #endregion
}
