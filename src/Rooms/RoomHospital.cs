/*
 * Scripts the hospital waiting room, where the way into the doctor's office is gated by the
 * IsOfficeDoorOpen flag. The flag starts false and is set only when the TV remote is used on the
 * TV, which empties the waiting room; until then the receptionist refuses entry. Where the player
 * appears on arrival depends on the previous room, and the after-fade walk-in uses the same check.
 * Other interactions give the painkillers for the Painkillers quest, a funnel dug from the plant
 * with the shovel, and descriptive lines. Any inventory use that matches no case goes to
 * Globals.UnhandledUseInv.
 */
using PowerTools;
using PowerTools.Quest;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RoomHospital : RoomScript<RoomHospital>
{
    /// <summary>
    /// Being public, this field can be read or set from outside this script. Nothing here resets it
    /// to false once the TV has been turned off.
    /// </summary>
    public bool IsOfficeDoorOpen;

    void OnEnterRoom()
    {
        SystemAudio.PlayMusic("SantaMonicaTheme", 1f, 1);
        SystemAudio.StopAmbientSound(0.4f);
        // Arriving from the office places the player at the office door. Arriving from the street
        // or any other room uses the front entrance. The player faces down in every case.
        if (R.Previous == R.MainStreet)
        {
            C.Player.Position = Point("Enter");
            C.Player.FaceDown(false);
        }
        else if (R.Previous == R.HospitalOffice)
        {
            C.Player.Position = Point("EnterDoctor");
            C.Player.FaceDown(false);
        }
        else
        {
            C.Player.Position = Point("Enter");
            C.Player.FaceDown(false);
        }
    }

    /// <summary>
    /// Use this for initialization of a room that happens after the room change fade.
    /// </summary>
    IEnumerator OnEnterRoomAfterFade()
    {
        // Only arrivals from the street or the office get a background walk-in. Any other previous
        // room leaves the player standing at Enter.
        if (R.Previous == R.MainStreet) C.Player.WalkToBG(Point("EnterWalk"));
        else if (R.Previous == R.HospitalOffice) C.Player.WalkToBG(Point("WalkDoctor"));
        yield return E.Break;
    }

    // Hotspots ------------------------------------

    IEnumerator OnInteractHotspotDoorMainStreet(IHotspot hotspot)
    {
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.PlayAnimation("Use");
        SystemAudio.Play("OpenDoor");
        // The open-door prop is shown for half a second. The closed door is then restored before
        // the room changes, so the door reads as closed when the player comes back.
        Prop("ExitDoor").Visible = false;
        Prop("ExitDoorOpen").Visible = true;
        yield return E.WaitSkip(0.5f);
        Prop("ExitDoor").Visible = true;
        Prop("ExitDoorOpen").Visible = false;
        C.Player.Room = R.MainStreet;
        E.EndCutscene();
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotDoorDoctor(IHotspot hotspot)
    {
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        // Entry depends on IsOfficeDoorOpen, which is set in OnUseInvHotspotTv. While it is false,
        // the receptionist refuses and no room change happens.
        if (IsOfficeDoorOpen)
        {
            yield return C.Player.PlayAnimation("Use");
            SystemAudio.Play("OpenDoor");
            Prop("DoctorDoorOpen").Visible = true;
            yield return E.WaitSkip(0.5f);
            Prop("DoctorDoorOpen").Visible = false;
            C.Player.Room = R.HospitalOffice;
            E.EndCutscene();
        }
        else yield return C.Receptionist.Say("I'm sorry. You'll have to wait your turn to enter the doctor's office.", 22);
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotPatients(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
        yield return C.Player.Say("Three patients wait for their turn to the doctor. They're very entertained by the news on the TV.", 120);
        C.Player.AnimPrefix = "";
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotTv(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        // The Matt character gets a different news scene that ends in a line of his own. Every
        // other character hears the reporter's two lines.
        if (Globals.Character == "Matt")
        {
            yield return C.Display("The hospital TV is broadcasting the news. The news reporter looks you in the eye and tells you about the beast at Santa Monica pier.", 18);
            SystemAudio.Play("Whispers");
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
            yield return C.Player.Say("I wonder if the beast is still on the loose.", 557);
            C.Player.AnimPrefix = "";
        }
        else
        {
            yield return C.Player.Say("The hospital TV is broadcasting the news.", 121);
            yield return C.Display("...The slaughter in Santa Monica pier continues to baffle the police investigators of Los Angeles.", 6);
            yield return C.Display("As stated by the head of the Police Department, it's still too early to discard any explanation...", 7);
        }
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotPainkillers(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("There are some painkillers in the medical tray.", 122);
        yield return C.Receptionist.Say("I'm sorry. You'll need a prescription for that.", 2);
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotMedicalDegrees(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
        yield return C.Player.Say("There're some medical degrees from the University of Misktonic.", 125);
        C.Player.AnimPrefix = "";
        yield return E.Break;

    }

    // Inventory -----------------------------------

    IEnumerator OnUseInvHotspotPainkillers(IHotspot hotspot, IInventory item)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        // Both branches need the Painkillers quest. With the steal skill, the player distracts the
        // receptionist, who turns left while the pills are taken and back right afterwards. With
        // the empty painkiller bottle, the pills are taken with no distraction. Any other item, or
        // either item without the quest, falls through to the generic response.
        if (Globals.HasQuest(GlobalScript.Quests.Painkillers) && I.SkillSteal.Active)
        {
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
            yield return C.Player.Say("Look behind you! A three-headed monkey!", 123);
            C.Player.AnimPrefix = "";
            yield return C.Receptionist.Say("What?", 1);
            yield return C.Receptionist.FaceLeft(false);
            yield return C.Player.PlayAnimation("Use");
            FindPainkillers();
            yield return C.Receptionist.FaceRight(false);
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
            yield return C.Player.Say("Phew... That was close.", 124);
            C.Player.AnimPrefix = "";
            // Clearing the active state of the held item deselects it after use.
            if (I.Current != null) I.Current.Active = false;
        }
        else if (Globals.HasQuest(GlobalScript.Quests.Painkillers) && I.PainkillersEmpty.Active)
        {
            yield return C.Player.PlayAnimation("Use");
            FindPainkillers();
            if (I.Current != null) I.Current.Active = false;
        }
        else yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        yield return E.Break;
    }

    /// <summary>
    /// Performs the pickup itself. It hides the tray prop, swaps the empty bottle for the full one
    /// and records the Painkillers_1 step. It also disables the hotspot so the pills cannot be
    /// taken twice.
    /// </summary>
    void FindPainkillers()
    {
        Prop("Painkillers").Visible = false;
        I.PainkillersEmpty.Remove();
        I.Painkillers.Add();
        Globals.AddQuest(GlobalScript.Quests.Painkillers_1);
        Hotspot("Painkillers").Disable();
    }


    IEnumerator OnUseInvHotspotTv(IHotspot hotspot, IInventory item)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        // The broken remote is checked first and only earns a remark. The working remote is used
        // up.
        if (I.BrokenTvRemote.Active)
        {
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
            yield return C.Player.Say("It's not a bad idea, but the remote is broken.", 126);
            C.Player.AnimPrefix = "";
            if (I.Current != null) I.Current.Active = false;
        }
        else if (I.TvRemote.Active)
        {
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
            yield return C.Player.Say("Maybe if I turn off the TV...", 127);
            C.Player.AnimPrefix = "";
            yield return C.Player.PlayAnimation("Use");
            I.TvRemote.Remove();
            // Hiding the TV and the patients together shows the queue gone. Setting
            // IsOfficeDoorOpen is what lets OnInteractHotspotDoorDoctor enter the office, and
            // disabling the TV hotspot stops this from being repeated.
            Prop("Tv").Visible = false;
            Prop("Patients").Visible = false;
            yield return C.Receptionist.Say("Oh, snap.", 3);
            yield return C.Player.Say("Seems like all the patients were waiting only for the TV.", 128);
            SystemAudio.Play("Throw");
            IsOfficeDoorOpen = true;
            Hotspot("Tv").Disable();
        }
        else yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotPlant(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A very sad and uninspired decoration.", 589);
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
        yield return C.Player.Say("There's something buried into the dirt.", 590);
        C.Player.AnimPrefix = "";
        yield return E.Break;
    }

    IEnumerator OnUseInvHotspotPlant(IHotspot hotspot, IInventory item)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        // Only the shovel works here. It stays in the inventory, the funnel is added, and the
        // plant hotspot is disabled so the dig happens once.
        if (I.Shovel.Active)
        {
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
            yield return C.Player.Say("Time to dig into the dirt.", 471);
            C.Player.AnimPrefix = "";
            yield return C.Player.PlayAnimation("Use");
            SystemAudio.Play("ShovelDigging");
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
            yield return C.Player.Say("Bingo!", 591);
            C.Player.AnimPrefix = "";
            yield return C.Player.PlayAnimation("Use");
            I.Funnel.Add();
            Hotspot("Plant").Disable();
            if (I.Current != null) I.Current.Active = false;
        }
        else yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        yield return E.Break;
    }
}
