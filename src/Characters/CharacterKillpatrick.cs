/*
 * Killpatrick's script: talking goes through Globals.NosferatuIntro. While the Killpatrick quest
 * is held, the Carlton note is taken and adds the Killpatrick_3 step; the CD-ROM only gets a line
 * and stays with the player. Other items, or any item without the quest, reach the shared
 * unhandled response.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterKillpatrick : CharacterScript<CharacterKillpatrick>
{
	public bool givesPassword;

	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Killpatrick, D.TalkToKillpatrick);
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The note is checked before the CD-ROM, and each branch ends with yield break so the
		// unhandled response never follows a handled item.
		if (Globals.HasQuest(GlobalScript.Quests.Killpatrick) &&
			I.CarltonNote.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			I.CarltonNote.Remove();
			yield return C.Killpatrick.Say("Oh my god! He was not sleeping... he was actually working...",0);
			yield return C.Killpatrick.Say("Poor Carlton. He was such a good fella...",1);
			yield return C.Killpatrick.Say("Thank you. That means a lot... Now if you'll excuse me.",2);
			Globals.AddQuest(GlobalScript.Quests.Killpatrick_3);
			yield break;
		}
		else if 
			(Globals.HasQuest(GlobalScript.Quests.Killpatrick) &&
			I.CdRom.Active)
		{
			yield return C.Killpatrick.Say("Oh! You can keep all Carlton's stuff. I'm sure he would be happy you have them.",26);
			yield break;
		}

	 	yield return Globals.UnhandledItemToCharacter(C.Killpatrick);
	}
}
