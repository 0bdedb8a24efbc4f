/*
 * Miss Webster's script: talking goes through Globals.NosferatuIntro. While the MissWebster quest
 * is held, the watch, the golden watch and the intoxicated birthday cake are each passed to a
 * method of the TalkToMissWebster dialog script. MissWebsterLeaves walks her out and closes her
 * quest steps.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterMissWebster : CharacterScript<CharacterMissWebster>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.MissWebster, D.TalkToMissWebster);
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.MissWebster) &&
			I.Watch.Active)
		{
			// The hand-in itself is done by the dialog script's method, which this waits on before
			// ending the handler.
			yield return D.TalkToMissWebster.GetScript<DialogTalkToMissWebster>().GiveWatch();
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.MissWebster) &&
			I.GoldenWatch.Active)
		{
			yield return D.TalkToMissWebster.GetScript<DialogTalkToMissWebster>().GiveGoldenWatch();
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.MissWebster) &&
			I.IntoxicatedBirthdayCake.Active)
		{
			yield return D.TalkToMissWebster.GetScript<DialogTalkToMissWebster>().GiveIntoxicatedBirthdayCake();
			yield break;
		}

		yield return Globals.UnhandledItemToCharacter(C.MissWebster);
	}

	/// <summary>
	/// Waits for her walk to the Pawnshop room's Enter point before disabling her. It then adds two
	/// steps and turns the Intimidate and Persuade options off for good, so the dialog no longer
	/// offers them.
	/// </summary>
	public IEnumerator MissWebsterLeaves()
	{
		yield return C.MissWebster.WalkTo(R.Pawnshop.GetPoint("Enter"), ignoreBlocking:false);
		C.MissWebster.Disable();
		Globals.AddQuest(GlobalScript.Quests.MissWebster_1);
		Globals.AddQuest(GlobalScript.Quests.MissWebster_2);
		D.TalkToMissWebster.OptionOffForever("Intimidate");
		D.TalkToMissWebster.OptionOffForever("Persuade");
		yield break;
	}
}
