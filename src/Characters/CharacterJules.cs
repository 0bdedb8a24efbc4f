/*
 * Jules's script: clicking her plays a greeting and opens TalkToJules. While the Jules quest is
 * held she takes a blood bag and a stake, each adding its own step. Two flags record these
 * hand-ins, and the third step is added once both are set.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterJules : CharacterScript<CharacterJules>
{
	/// <summary>
	/// Set on hand-in and never cleared here; both must be true before CheckJulesQuestItems adds
	/// Jules_3.
	/// </summary>
	bool bloodbagGiven = false;
	bool stakeGiven = false;

	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return C.Jules.Say("E-e-e-evening.",0);
		D.TalkToJules.Start();
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.Jules) && I.BloodBag.Active)
		{
		yield return C.Player.PlayAnimation("Use");
		I.BloodBag.Remove();
		bloodbagGiven = true;
		// Runs before Jules_1 is added, so when the stake came first, Jules_3 is added ahead of
		// this step.
		CheckJulesQuestItems();
		yield return C.Jules.Say("Oh! You're a l-l-l-life-saver!",1);
		Globals.AddQuest(GlobalScript.Quests.Jules_1);
		yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.Jules) && I.Stake.Active)
		{	
		yield return C.Player.PlayAnimation("Use");
		I.Stake.Remove();
		stakeGiven = true;
		CheckJulesQuestItems();
		yield return C.Jules.Say("A s-s-s-stake! That's e-e-e-exactly what I needed.",2);
		Globals.AddQuest(GlobalScript.Quests.Jules_2);
		yield break;
		}
		yield return Globals.UnhandledItemToCharacter(C.Jules);
	}

	void CheckJulesQuestItems()
	{
		if (bloodbagGiven && stakeGiven)
		{
			Globals.AddQuest(GlobalScript.Quests.Jules_3);
		}
	}
}
