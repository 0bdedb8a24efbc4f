/*
 * Scripts the doctor's office, reached from the hospital waiting room. The player enters facing up
 * and walks in after the fade, can pick up the stethoscope once, examine the diploma and the bed,
 * and leave through the door back to the hospital.
 */
using PowerTools;
using PowerTools.Quest;
using System.Collections;

public class RoomHospitalOffice : RoomScript<RoomHospitalOffice>
{
    void OnEnterRoom()
    {
        SystemAudio.PlayMusic("SantaMonicaTheme", 1f, 1);
        C.Player.Position = Point("Enter");
        C.Player.FaceUp(false);
    }

    /// <summary>
    /// Use this for initialization of a room that happens after the room change fade.
    /// </summary>
    IEnumerator OnEnterRoomAfterFade()
    {
        C.Player.WalkToBG(Point("EnterWalk"));
        yield return E.Break;
    }

    // Hotspots ------------------------------------

    IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
    {
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        // Because the previous room is then this office, the hospital's OnEnterRoom places the
        // player at the office door.
        C.Player.Room = R.Hospital;
        E.EndCutscene();
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotStethoscope(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.PlayAnimation("Use");
        // The pickup is one-shot: the prop is hidden, the stethoscope is added, and the hotspot is
        // disabled after the description.
        Prop("Stethoscope").Visible = false;
        I.Stethoscope.Add();
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
        yield return C.Player.Say("A medical instrument for listening the internal sounds of the body.", 129);
        C.Player.AnimPrefix = "";
        Hotspot("Stethoscope").Disable();
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotDiploma(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
        yield return C.Player.Say("A medical diploma. Impressive.", 130);
        C.Player.AnimPrefix = "";
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotHospitalBed(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A hospital bed.", 131);
        yield return E.Break;
    }

}
