/*
 * Runs the hallway joining the street and the two suites. Entry chooses a start point, and a
 * follow-up walk, from R.Previous. The first visit records FirstSteps_2. Three door handlers move
 * the player between rooms, with Carlton's door opening only while the Killpatrick quest is held.
 * The remaining hotspots speak lines, and the painting's reaction depends on Globals.Character.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;

public class RoomSuitesHallway : RoomScript<RoomSuitesHallway>
{
	private void OnEnterRoom()
	{
		SystemAudio.PlayMusic("ClassicalTheme");
		SystemAudio.StopAmbientSound();

		// The check sits in OnEnterRoom, so FirstSteps_2 is added on the first arrival from
		// whichever room.
		if(R.SuitesHallway.FirstTimeVisited)
			Globals.AddQuest(GlobalScript.Quests.FirstSteps_2);

		// Arrivals from the street and from any unlisted room share the "Enter" point facing
		// right; arrivals from the suites appear at their own doors facing down.
		if(R.Previous==R.MainStreet)
		{
			// Start position (when entering from the street)
			C.Player.Position = Point("Enter");
			C.Player.FaceRight(false);
		}
		else if(R.Previous==R.SuitesMercurius)
		{
			// Start position (when exiting Mercurius)
			C.Player.Position = Point("EnterMercurius");
			C.Player.FaceDown(false);
		}
		else if(R.Previous==R.SuitesCarlton)
		{
			// Start position (when exiting Carlton)
			C.Player.Position = Point("EnterCarlton");
			C.Player.FaceDown(false);
		}
		else
		{
			// Start position
			C.Player.Position = Point("Enter");
			C.Player.FaceRight(false);
		}
		
	}

	private IEnumerator OnEnterRoomAfterFade()
	{
		// Walk into the room
		if(R.Previous==R.MainStreet){
			C.Player.WalkToBG(Point("EnterWalk"), false, eFace.None);

		}else if(R.Previous==R.SuitesMercurius){
			C.Player.WalkToBG(Point("WalkMercurius"), false, eFace.None);

		}else if(R.Previous==R.SuitesCarlton){
			C.Player.WalkToBG(Point("WalkCarlton"), false, eFace.None);

		}

		// Start dialog after entering room in a different game state
		if(Globals.Character=="Chloe" && !Globals.visitedRooms.Contains(R.Current.ScriptName))
		{
			// This uses the same rule as Carlton's suite: only for Chloe on a first visit per
			// Globals.visitedRooms, with the step forced to 3 before the walk and dialog start.
			D.ToreadorPuzzle.GetScript<DialogToreadorPuzzle>().current_step = 3;
			yield return D.ToreadorPuzzle.GetScript<DialogToreadorPuzzle>().WalkToToreadorPoint();
			D.ToreadorPuzzle.Start();
		}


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
		// The street door follows the same pattern as the suite doors: a half-second open prop,
		// then the room switch inside the cutscene.
		Prop("SuitesDoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("SuitesDoorOpen").Visible = false;
		C.Player.Room = R.MainStreet;
		E.EndCutscene();

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotDoorMercurius(IHotspot hotspot)
	{
		// Open the door
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("MercuriusDoorOpen").Visible = true;
		yield return E.WaitSkip(0.5f);
		Prop("MercuriusDoorOpen").Visible = false;
		// The Mercurius door has no condition.
		C.Player.Room = R.SuitesMercurius;
		E.EndCutscene();

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotDoorCarlton(IHotspot hotspot)
	{
		// Open the door
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// If player has the Killpatrick quest available, then he's allowed to access Carlton's room
		if(Globals.HasQuest(GlobalScript.Quests.Killpatrick)){
			yield return C.Player.PlayAnimation("Use");
			SystemAudio.Play("OpenDoor");
			Prop("CarltonDoorOpen").Visible = true;
			yield return E.WaitSkip(0.5f);
			Prop("CarltonDoorOpen").Visible = false;
			C.Player.Room = R.SuitesCarlton;
		
		// Otherwise it just say something about not going there
		}else{
			// When refused, the player turns to face down before speaking and stays in the
			// hallway.
			yield return C.Player.FaceDown(false);
			yield return C.Player.Say("I don't want to disturb the other guests of the suites.", 221);
		}

		// EndCutscene sits after both branches, so the cutscene ends whether or not the door
		// opened.
		E.EndCutscene();

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotBloodStains(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Say the line
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Blood.ToString();
		yield return C.Player.Say("Someone has left a fresh trail of blood on the floor.", 222);
		C.Player.AnimPrefix = "";

		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotPainting(IHotspot hotspot)
	{
		// Walk to hotspot
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// The painting reaction branches on Globals.Character: Chloe, Matt, or anyone else. Matt's
		// branch shows narration through C.Display and plays a whispers sound before he speaks.
		if(Globals.Character=="Chloe"){
			// Say the line
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A very touching piece of art.", 504);
			C.Player.AnimPrefix = "";
		}else if(Globals.Character=="Matt"){
			yield return C.Display("The painting stares at you, as if reality was another layer of color behind your image. Between the brush strokes, you can see the universe smiling.", 24);
			SystemAudio.Play("Whispers");
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("I'm inside the painting. Yet I'm standing here.", 563);
			C.Player.AnimPrefix = "";
		}else{
			// Say the line
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("A very disturbing painting.", 223);
			C.Player.AnimPrefix = "";
		}

		yield return E.Break;
	}
}
