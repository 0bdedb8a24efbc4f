/*
 * Runs the pawnshop interior, a single-entrance room whose only exit leads to the main street. On
 * entry it plays the music, stops any ambient sound and places the player at the entrance, who
 * then walks in after the fade. Most hotspots only show a description; the old TV reacts to the
 * two remote items, and the clock has a special scene when the active character is Matt.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public partial class RoomPawnshop : RoomScript<RoomPawnshop>
{
    void OnEnterRoom()
	{
        SystemAudio.PlayMusic("SantaMonicaTheme", 1.0f, 1.0f);
        // Stops ambient sound from the previous room, because the parking lot, for one, starts
        // rain ambience that would otherwise carry into this indoor room.
        SystemAudio.StopAmbientSound(0.4f);
        C.Player.Position = Point("Enter");
        C.Player.FaceUp();
    }

    IEnumerator OnEnterRoomAfterFade()
	{
        C.Player.WalkToBG(Point("EnterWalk"));
        yield return E.Break;
    }

    /// <summary>
    /// Hides the Door prop for half a second to show the door open, then shows it again before the
    /// room change, so it is drawn shut when the room is seen next.
    /// </summary>
    IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
    {
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.PlayAnimation("Use");
        SystemAudio.Play("MetalFence");
        Prop("Door").Visible = false;
        yield return E.WaitSkip(0.5f);
        Prop("Door").Visible = true;
        C.Player.Room = R.MainStreet;
        E.EndCutscene();
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotDress(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
        yield return C.Player.Say("There's a couple of dresses for sale.", 184);
        C.Player.AnimPrefix = "";
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotBigScissors(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("There's a big pair of metallic scissors behind the pawnshop counter.", 185);
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotOldTv(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A pretty old television.", 186);
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotChineseJar(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A beautiful Chinese jar that has been broken and glued again a couple of times.", 187);
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotTableClock(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
        yield return C.Player.Say("A robust table clock that does not tick.", 188);
        C.Player.AnimPrefix = "";
        yield return E.Break;
    }

    /// <summary>
    /// Uses two separate checks, not else-if, and has no fallback: any item other than the two
    /// remotes gets no line at all.
    /// </summary>
    IEnumerator OnUseInvHotspotOldTv(IHotspot hotspot, IInventory item)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        if (I.BrokenTvRemote.Active)
        {
            yield return C.Player.Say("Nah, the remote is broken. And most probably the TV is broken too.", 505);
        }
        if (I.TvRemote.Active)
        {
            yield return C.Player.Say("This old TV is broken. No need to use the remote here.", 506);
        }
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotClock(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        // The check is a plain string compare on the global character name, so only the exact
        // value "Matt" gets the Display lines and Trip's reply; any other character gets the short
        // line.
        if (Globals.Character == "Matt")
        {
            yield return C.Display("The clock slowly ticks onward and backwards. It's a strange sensation, like the very own flow of time is playing at your pace.", 22);
            SystemAudio.Play("Whispers");
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
            yield return C.Player.Say("I wonder if this clock is broken or if it's just playing with me.", 561);
            C.Player.AnimPrefix = "";
            yield return C.Trip.Say("Probably broken.", 26);
            yield return C.Display("The clock agrees.", 23);
        }
        else
        {
            yield return C.Player.Say("This clock is ticking very very slowly.", 562);
        }
        yield return E.Break;
    }
}
