using PowerScript;
using PowerTools.Quest;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomTitle : RoomScript<RoomTitle>
{
	private void OnEnterRoom()
	{
		// ReturnToGame shows these bars again when the player leaves for the game.
		G.InventoryBar.Hide();
		G.HoverText.Hide();
	}

	IEnumerator OnInteractHotspotNewGame(IHotspot hotspot)
	{
		SystemAudio.Play("CinematicImpact");
		if (GameUnderWay())
		{
			// A new game starts afresh, not on top of the one under way
			E.Restart(R.CharacterSelection, "");
		}
		else
		{
			E.ChangeRoom(R.CharacterSelection);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotContinue(IHotspot hotspot)
	{
		// With no game under way, Continue does nothing.
		if (GameUnderWay())
		{
			ReturnToGame();
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotSave(IHotspot hotspot)
	{
		if (GameUnderWay())
		{
			ReturnToGame();
			// Slot 1 is the only slot; Load restores the same one.
			E.Save(1, "Save", Globals.screenshot);
		}
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotLoad(IHotspot hotspot)
	{
		// Load does not depend on GameUnderWay, so it also works from a fresh start.
		E.RestoreSave(1);
		yield return E.Break;
	}

	// The player came here from the game (the SaveLoad item), not from the start or the character selection
	bool GameUnderWay()
	{
		return C.Player.LastRoom != null && C.Player.LastRoom != R.CharacterSelection;
	}

	void ReturnToGame()
	{
		G.InventoryBar.Show();
		G.HoverText.Show();
		E.ChangeRoom(C.Player.LastRoom);
	}
}
