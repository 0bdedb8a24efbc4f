using PowerScript;
using PowerTools.Quest;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomTitle : RoomScript<RoomTitle>
{
	IEnumerator OnInteractHotspotNewGame(IHotspot hotspot)
	{
		SystemAudio.Play("CinematicImpact");
		E.ChangeRoom(R.CharacterSelection);
		yield return E.Break;
	}
}
