/*
 * Script for the HomelessDoug character. Talking walks to and faces the clicked spot, sets the
 * dialog zoom and hands Doug and the TalkToHomelessDoug dialog to Globals.NosferatuIntro. Handing
 * over vodka while the Vodka quest is held counts deliveries in a field, and that count picks
 * which exchange plays. The third delivery completes the quest chain and gives the RedHerring
 * item.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterHomelessDoug : CharacterScript<CharacterHomelessDoug>
{
	/// <summary>
	/// Incremented before the switch reads it, so the first handoff runs case 1, the second case 2
	/// and the third case 3.
	/// </summary>
	public int VodkaBottlesDelivered = 0;

	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.HomelessDoug, D.TalkToHomelessDoug);
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.Vodka) && I.Vodka.Active)
		{
			VodkaBottlesDelivered++;
			// A fourth or later delivery matches no case: the count still rises and the held item
			// is cleared, but no bottle is removed and nothing is said.
			switch (VodkaBottlesDelivered)
			{
				// Handoff
				case 1:
				yield return C.Player.Say("I have a bottle of vodka for you.", 241);
				yield return C.Player.PlayAnimation("Use");
				I.Vodka.Remove();
				yield return C.HomelessDoug.Say("Excellent! Exactly what I needed... for my art project, of course. And don't forget I need two more bottles.", 0);
				break;
				case 2:
				yield return C.Player.Say("I have another bottle of vodka for you.", 242);
				yield return C.Player.PlayAnimation("Use");
				I.Vodka.Remove();
				yield return C.HomelessDoug.Say("Uh! Another bottle of fine Russian vodka. Only one more left to go.", 1);
				break;				
				case 3:
				yield return C.Player.Say("I have more vodka for you.", 243);
				yield return C.Player.PlayAnimation("Use");
				I.Vodka.Remove();
				yield return C.HomelessDoug.Say("Nice! All three bottles ready to go. Now if you'll excuse me, I need a moment alone...", 2);
				yield return C.HomelessDoug.Say("Here, take this as a token of my appreciation.", 17);
				yield return C.Player.PlayAnimation("Use");
				I.RedHerring.Add();
				// The third bottle adds four Vodka steps and the first RedHerring step at once.
				Globals.AddQuest(GlobalScript.Quests.Vodka_1);
				Globals.AddQuest(GlobalScript.Quests.Vodka_2);
				Globals.AddQuest(GlobalScript.Quests.Vodka_3);
				Globals.AddQuest(GlobalScript.Quests.Vodka_4);
				Globals.AddQuest(GlobalScript.Quests.RedHerring_1);
				break;
			}
			I.Active = null;
			yield break;
		}
   		// Reached when the Vodka quest is missing or the active item isn't Vodka.
   		yield return Globals.UnhandledItemToCharacter(C.HomelessDoug);
	}
}
