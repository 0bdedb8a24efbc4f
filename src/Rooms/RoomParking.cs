/*
 * Runs the parking lot room, which connects the main street, the beach and the second street, and
 * holds two small puzzles. On entry the player is placed by the room they came from, and after the
 * fade they walk in from that side. Interacting with car and booth hotspots gives lines or items,
 * and using inventory on the red car or the poster spot drives the puzzle state. The two public
 * flags hold that state: BeachIsOpen is set by OpenAccessToBeach, and PosterSpotIsSticky must be
 * set by the sticky broom before a poster can be put up.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public partial class RoomParking : RoomScript<RoomParking>
{
    /// <summary>
    /// Set to true only by OpenAccessToBeach in this file; nothing here sets it back to false.
    /// </summary>
    public bool BeachIsOpen;
    /// <summary>
    /// Needs the sticky broom to have been used on the poster spot first; this gates the poster
    /// branch of OnUseInvHotspotPosterSpot.
    /// </summary>
    public bool PosterSpotIsSticky;

    /// <summary>
    /// Runs before the fade-in, so only the placement and facing are set here, and the walk is left
    /// to OnEnterRoomAfterFade.
    /// </summary>
    void OnEnterRoom()
    {
        SystemAudio.PlayMusic("SantaMonicaTheme", 1.0f, 1.0f);
        SystemAudio.PlayAmbientSound("RainMuffled", 0.4f);

        // This is the default entrance from the first street, so do that by default
        if (R.Previous == R.MainStreet)
        {
            C.Player.Position = Point("EnterMainStreet");
            C.Player.FaceDown();
        }
        else if (R.Previous == R.Beach)
        {
            C.Player.Position = Point("EnterBeach");
            C.Player.FaceRight();
        }
        else if (R.Previous == R.SecondStreet)
        {
            C.Player.Position = Point("EnterSecondStreet");
            C.Player.FaceUp();
        }
        else
        {
            C.Player.Position = Point("EnterMainStreet");
            C.Player.FaceDown();
        }
    }

    /// <summary>
    /// Walks the player in from the same side that OnEnterRoom placed them on, including the
    /// fallback to the main street. WalkToBG is not yielded, so the coroutine ends without waiting
    /// for the walk.
    /// </summary>
    IEnumerator OnEnterRoomAfterFade()
    {
        if (R.Previous == R.MainStreet)
        {
            C.Player.WalkToBG(Point("WalkMainStreet"));
        }
        else if (R.Previous == R.Beach)
        {
            C.Player.WalkToBG(Point("WalkBeach"));
        }
        else if (R.Previous == R.SecondStreet)
        {
            C.Player.WalkToBG(Point("WalkSecondStreet"));
        }
        else
        {
            C.Player.WalkToBG(Point("WalkMainStreet"));
        }
        yield return E.Break;
    }

    /// <summary>
    /// Opens the beach in one step: it sets the flag, makes the beach door clickable, switches the
    /// walkable area, turns off the Persuade and four Toll dialog options for good, ends the dialog
    /// and moves Alpha.
    /// </summary>
    public void OpenAccessToBeach()
    {
        BeachIsOpen = true;
        Hotspot("DoorBeach").Clickable = true;
        R.Parking.ActiveWalkableArea = 1;
        D.TalkToAlpha.OptionOffForever("Persuade");
        D.TalkToAlpha.OptionOffForever("Toll1");
        D.TalkToAlpha.OptionOffForever("Toll2");
        D.TalkToAlpha.OptionOffForever("Toll3");
        D.TalkToAlpha.OptionOffForever("Toll4");
        D.TalkToAlpha.Stop();
        C.Alpha.SetPosition(0, 10);

    }

	/// <summary>
	/// Each door handler runs as a cutscene from the walk up to the room change. Setting
	/// Player.Room is what moves the player to the target room.
	/// </summary>
	IEnumerator OnInteractHotspotDoorMainStreet(IHotspot hotspot)
	{
        E.StartCutscene();
        yield return C.WalkToClicked();
		yield return C.FaceClicked();
        C.Player.Room = R.MainStreet;
        E.EndCutscene();
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotDoorBeach(IHotspot hotspot)
    {
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.Room = R.Beach;
        E.EndCutscene();
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotDoorSecondStreet(IHotspot hotspot)
	{
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.Room = R.SecondStreet;
        E.EndCutscene();
        yield return E.Break;
    }

    /// <summary>
    /// Picks up the paint only once, because the prop is hidden and the hotspot is disabled after
    /// the item is added.
    /// </summary>
    IEnumerator OnInteractHotspotBucketOfYellowPaint(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.PlayAnimation("Use");
        Prop("BucketOfPaint").Visible = false;
        I.BucketOfYellowPaint.Add();
        // The prefix sets the expression for this one line and is cleared straight after, so later
        // speech does not keep it.
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
        yield return C.Player.Say("A bucket full of yellow paint.", 174);
        C.Player.AnimPrefix = "";
        Hotspot("BucketOfYellowPaint").Disable();
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotBlueCar(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A blue car.", 175);
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotGreenCar(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A green car.", 176);
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotPinkCar(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A pink car.", 177);
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotRedCar(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A red '64 Cadillac with a white top and silver tires.", 178);
        yield return E.Break;
    }

    /// <summary>
    /// The checks run in order: kick, then lockpick, then car keys. The first Active item wins, and
    /// each check also needs the Elliot quest. Any other case, including the right item without the
    /// quest, goes to the shared unhandled response.
    /// </summary>
    IEnumerator OnUseInvHotspotRedCar(IHotspot hotspot, IInventory item)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        if (Globals.HasQuest(GlobalScript.Quests.Elliot) && I.SkillKick.Active)
        {
            yield return C.Player.PlayAnimation("Kick");
            SystemAudio.Play("Punch");
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
            yield return C.Player.Say("Voliá!", 181);
            C.Player.AnimPrefix = "";
            yield return E.WaitSkip(0.25f);
            yield return OpenRedCar();
        }
        else if (Globals.HasQuest(GlobalScript.Quests.Elliot) && I.SkillLockpick.Active)
        {
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
            yield return C.Player.Say("Let me put my lockpicking skills to the test...", 26);
            C.Player.AnimPrefix = "";
            yield return C.Player.Say("Let's see...", 180);
            yield return C.Player.PlayAnimation("Use");
            yield return E.WaitSkip(0.25f);
            yield return OpenRedCar();
        }
        else if (Globals.HasQuest(GlobalScript.Quests.Elliot) && I.LilysCarKeys.Active)
        {
            yield return C.Player.PlayAnimation("Use");
            // Only the keys are used up; the kick and lockpick skills stay in the inventory.
            I.LilysCarKeys.Remove();
            yield return OpenRedCar();
        }
        else
        {
            yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        }
        yield return E.Break;
    }

    /// <summary>
    /// Shared ending for all three ways of opening the car. Disabling the RedCar hotspot stops it
    /// from being opened again, then the diary and tube are given and the Elliot_2 quest is added.
    /// </summary>
    IEnumerator OpenRedCar()
    {
        Hotspot("RedCar").Disable();
        Prop("RedCarOpen").Visible = true;
        SystemAudio.Play("OpenContainer");
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
        yield return C.Player.Say("There's a diary and a plastic tube in the trunk.", 182);
        C.Player.AnimPrefix = "";
        yield return C.Player.PlayAnimation("Use");
        I.LilysDiary.Add();
        I.PlasticTube.Add();
        Globals.AddQuest(GlobalScript.Quests.Elliot_2);
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotMotorbike(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A beautiful motorbike.", 183);
        yield return E.Break;
    }

    /// <summary>
    /// The broom is given once, because the hotspot is disabled after the pickup.
    /// </summary>
    IEnumerator OnInteractHotspotSecurityBooth(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("There's a broom in here. It might become handy.");
        yield return C.Player.PlayAnimation("Use");
        I.Broom.Add();
        Hotspot("SecurityBooth").Disable();
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotPosterSpot(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("That seems like a perfect spot for sticking a Demon Father poster.");
        yield return E.Break;
    }

    /// <summary>
    /// The poster spot is a two-step puzzle. The sticky broom first sets PosterSpotIsSticky, and
    /// only then do the posters stick. With posters but no sticky spot, the player only gets a
    /// hint, and a second broom use gets an "already sticky" line.
    /// </summary>
    IEnumerator OnUseInvHotspotPosterSpot(IHotspot hotspot, IInventory item)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        if (I.SatanicPosters.Active)
        {
            if (!PosterSpotIsSticky)
            {
                yield return C.Player.Say("I need something sticky to stick the poster here.");
            }
            else
            {
                C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
                yield return C.Player.Say("Demon Father time!");
                C.Player.AnimPrefix = "";
                C.Player.FaceUp(false);
                yield return C.Player.PlayAnimation("Use");
                SystemAudio.Play("Splatter");
                Prop("SatanicPoster").Visible = true;
                // Disabling the spot makes placing the poster a one-time event.
                Hotspot("PosterSpot").Disable();
                // Clears the Active flag on the selected item, if there is one, so it is no longer
                // held after use.
                if (I.Current != null)
                {
                    I.Current.Active = false;
                }
                // Tells the Doomsayer script that the poster is up; this is the only effect of the
                // puzzle outside this room.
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
                C.Player.FaceUp(false);
                yield return C.Player.PlayAnimation("Use");
                SystemAudio.Play("Splatter");
                // Set only after the animation and sound, so the poster branch opens from the next
                // use on.
                PosterSpotIsSticky = true;
                if (I.Current != null)
                {
                    I.Current.Active = false;
                }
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
