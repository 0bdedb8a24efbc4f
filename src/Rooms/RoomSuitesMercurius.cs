/*
 * Runs Mercurius's suite. Entry places the player at "Enter" and walks them in, and the door
 * returns them to the hallway. The vodka is handed out only while the Vodka quest is held, and the
 * cabinet gives the persuasion skill book; each hotspot is disabled after its pickup. The phone
 * only speaks.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;

public class RoomSuitesMercurius : RoomScript<RoomSuitesMercurius>
{
	private void OnEnterRoom()
	{
		SystemAudio.PlayMusic("ClassicalTheme");
		SystemAudio.StopAmbientSound();

		// Start position
		C.Player.Position = Point("Enter");
		C.Player.FaceRight(false);
	}

	private IEnumerator OnEnterRoomAfterFade()
	{
		// Walk into the room
		C.Player.WalkToBG(Point("EnterWalk"), false, eFace.None);

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
	{
		// Open the door
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("DoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("DoorOpen").Visible = false;
		C.Player.Room = R.SuitesHallway;
		E.EndCutscene();

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotVodka(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Without the Vodka quest the hotspot stays enabled, so the bottle can still be taken
		// later.
		if(Globals.HasQuest(GlobalScript.Quests.Vodka))
		{
			// Get the Vodka item
			// Play the animation and remove the prop
			yield return C.Player.PlayAnimation("Use");
			Prop("VodkaBottle").Visible = false;
			I.Vodka.Add(1);
			// The item, the Vodka_3 quest step and the disabled hotspot are all set before the
			// line is spoken.
			Globals.AddQuest(GlobalScript.Quests.Vodka_3);
			Hotspot("Vodka").Disable();

			// Say the line
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A fine bottle of vodka.", 224);
			C.Player.AnimPrefix = "";
		}else{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("Nah, I don't want that.", 510);
			C.Player.AnimPrefix = "";
		}

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotCabinet(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Play the animation and open the cabinet
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenContainer");
		Prop("CabinetOpen").Visible = true;
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("There's a book in here that seems rather important.",225);
		C.Player.AnimPrefix = "";
		yield return C.Player.PlayAnimation("Use");
		I.SkillBookPersuasion.Add(1);
		// Unlike Carlton's cabinet, this one is disabled after giving one SkillBookPersuasion, so
		// it opens once.
		Hotspot("Cabinet").Disable();

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotPhone(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Say the line
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		// The phone changes no state, so the line repeats on every click.
		yield return C.Player.Say("A phone. Out of order.", 226);
		C.Player.AnimPrefix = "";

		yield return E.Break;
	}
}
