/*
 * Juliette's script: clicking her opens TalkToJuliette. The charity box gets a refusal line only
 * while the Juliette quest is held and its Juliette_3 step is not; every other case goes to the
 * shared unhandled response.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterJuliette : CharacterScript<CharacterJuliette>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		D.TalkToJuliette.Start();
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if (Globals.HasQuest(GlobalScript.Quests.Juliette) && !Globals.HasQuest(GlobalScript.Quests.Juliette_3) && I.CharityBox.Active)
		{
			yield return C.Player.Say("I need to get a good slashing to the paintings before retrieving the charity box.", 386);
			yield break;
		}

		yield return Globals.UnhandledItemToCharacter(C.Juliette);
	}
}
