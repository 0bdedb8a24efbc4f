/*
 * Shows a typed-out disclaimer with a beep for each character. A click while text is still typing
 * completes it. The next click restores the inventory bar and hover text hidden during character
 * selection and moves on to the intro.
 */
using PowerScript;
using PowerTools.Quest;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomDisclaimer : RoomScript<RoomDisclaimer> {

	QuestText descriptionText;
	
	private void OnEnterRoom()
	{
		descriptionText = Prop("Description").Instance.GetComponentInChildren<QuestText>();
		descriptionText.CallbackOnTypeCharacter += OnTypeCharacter;

		G.InventoryBar.Hide();
		G.HoverText.Hide();
	}

	void OnTypeCharacter()
	{
		SystemAudio.Play("DialogBeep");
	}

	private IEnumerator OnAnyClick()
	{
		if (descriptionText.GetTyping())
		{
			descriptionText.SkipTyping();
		}
		else
		{
			SystemAudio.Play("CinematicImpact");
			G.InventoryBar.Show();
			G.HoverText.Show();
			E.ChangeRoom(R.Intro);
		}
		yield return E.Break;
	}
}
