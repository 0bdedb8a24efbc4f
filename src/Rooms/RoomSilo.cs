/*
 * Scripts the silo room. Entry places the player at "Enter" facing up and walks them in in the
 * background, and the door returns them to the second street. The PC hotspot gets a refusal from
 * Bernard Thung until the Hacking quest is held; after that it starts the HackBernardThungPc
 * dialog.
 */
using System.Collections;
using System.Collections.Generic;
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using PowerTools.QuestGui;
using UnityEngine;

public class RoomSilo : RoomScript<RoomSilo>
{
	void OnEnterRoom()
	{
		SystemAudio.PlayMusic("SantaMonicaTheme");
		// Stops the ambient sound so the street's rain does not carry on indoors.
		SystemAudio.StopAmbientSound();
		C.Player.Position = Point("Enter");
		C.Player.FaceUp();
	}

	IEnumerator OnEnterRoomAfterFade()
	{
		C.Player.WalkToBG(Point("EnterWalk"));
		yield return E.Break;
	}
	
	// Hotspots -----------------------------------------

	IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.Room = R.SecondStreet;
		E.EndCutscene();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotPc(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("A pretty impressive computer station.", 192);
		C.Player.AnimPrefix = "";
		yield return C.Player.PlayAnimation("Use");
		// Without the Hacking quest, touching the PC only gives the refusal exchange.
		if (!Globals.HasQuest(GlobalScript.Quests.Hacking)) 
		{
			yield return C.BernardThung.Say("Hey! Don't touch my PC!", 0);
			yield return C.Player.Say("Okay...", 193);
		}
		else
		{
			// Start is not yielded, so the dialog runs on its own after this handler ends.
			D.HackBernardThungPc.Start();
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotActionFigure(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("A limited edition action figurine of the critically acclaimed 'Nuclear Wastelander'.", 194);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}
}
