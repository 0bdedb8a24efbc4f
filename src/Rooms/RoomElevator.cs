/*
 * Drives the elevator. The button toggles firstFloor, and the door sends the player to the club
 * when it is true and to the office when it is false.
 */
using PowerScript;
using PowerTools.Quest;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomElevator : RoomScript<RoomElevator>
{
	/// <summary>
	/// Starts true, so the door leads to the club until the button is pressed; each press flips it.
	/// </summary>
	private bool firstFloor = true;

	private void OnEnterRoom()
	{
		SystemAudio.PlayMusic("ElevatorTune", 1f);
		C.Player.Position = Point("Enter");
		C.Player.FaceUp(false);
	}

	private IEnumerator OnEnterRoomAfterFade()
	{
		C.Player.WalkToBG(Point("EnterWalk"));
		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if (firstFloor) // Enter to the club
			C.Player.Room = R.MadhouseClub; 
		else           // Enter to the office
			C.Player.Room = R.MadhouseOffice;

		E.EndCutscene();
		yield return E.Break;
	}


	private IEnumerator OnInteractHotspotButton(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("ElevatorPing");
		firstFloor = !firstFloor;
		yield return E.Break;
	}
}
