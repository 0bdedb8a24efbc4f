/*
 * Jack's script: clicking him opens the TalkToJack dialog directly, and giving him skill books
 * while the SkillBooks quest is held is that quest's hand-in. The eight books form four pairs,
 * each pair tied to one of the steps SkillBooks_1 to SkillBooks_4, so one book from each pair is
 * enough. After every hand-in, CheckAllBooks plays a closing line once all four steps are held.
 * Any other item falls through to the shared unhandled response.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterJack : CharacterScript<CharacterJack>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		// Starts the dialog without waiting on it; the coroutine ends right after.
		D.TalkToJack.Start();
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Branches are tried in order and the first whose pair holds the active item wins; its
		// yield break keeps the later branches and the fallback from running.
		if (Globals.HasQuest(GlobalScript.Quests.SkillBooks) && (I.SkillBookIntimidate.Active || I.SkillBookKick.Active))
		{
			yield return C.Player.PlayAnimation("Use");
			// The smile prefix is set only for Jack's line and reset to empty right after, so
			// later lines use the plain talk animation.
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("Uh! I was looking forward to reading that book. Thank you!",38);
			C.Jack.AnimPrefix = "";
			// Only the active book of the pair is removed; the other book of that pair, if owned,
			// stays in the inventory.
			if (I.SkillBookIntimidate.Active) I.SkillBookIntimidate.Remove();
			if (I.SkillBookKick.Active) I.SkillBookKick.Remove();
			Globals.AddQuest(GlobalScript.Quests.SkillBooks_1);
			// Checked after the step is added, so the hand-in that completes the fourth pair
			// already sees all four steps and triggers the closing line.
			yield return CheckAllBooks();
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.SkillBooks) && (I.SkillBookPersuasion.Active || I.SkillBookSeduction.Active))
		{
			yield return C.Player.PlayAnimation("Use");
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("Nice! This book will teach me a couple of very interesting lessons. Thank you!",39);
			C.Jack.AnimPrefix = "";
			if (I.SkillBookPersuasion.Active) I.SkillBookPersuasion.Remove();
			if (I.SkillBookSeduction.Active) I.SkillBookSeduction.Remove();
			Globals.AddQuest(GlobalScript.Quests.SkillBooks_2);
			yield return CheckAllBooks();
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.SkillBooks) && (I.SkillBookSteal.Active || I.SkillBookHack.Active))
		{
			yield return C.Player.PlayAnimation("Use");
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("That's the real deal! Looking forward to reading that one. Thank you!",40);
			C.Jack.AnimPrefix = "";
			if (I.SkillBookSteal.Active) I.SkillBookSteal.Remove();
			if (I.SkillBookHack.Active) I.SkillBookHack.Remove();
			Globals.AddQuest(GlobalScript.Quests.SkillBooks_3);
			yield return CheckAllBooks();
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.SkillBooks) && (I.SkillBookLockpick.Active || I.SkillBookBribe.Active))
		{
			yield return C.Player.PlayAnimation("Use");
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("All right! That's a very interesting one. Thank you!",41);
			C.Jack.AnimPrefix = "";
			if (I.SkillBookLockpick.Active) I.SkillBookLockpick.Remove();
			if (I.SkillBookBribe.Active) I.SkillBookBribe.Remove();
			Globals.AddQuest(GlobalScript.Quests.SkillBooks_4);
			yield return CheckAllBooks();
			yield break;
		}

		yield return Globals.UnhandledItemToCharacter(C.Jack);
	}

	/// <summary>
	/// Plays the closing line only when all four SkillBooks steps are held, otherwise ends at once;
	/// because it runs after each hand-in, any book handed in after all four steps are held plays
	/// the line again.
	/// </summary>
	IEnumerator CheckAllBooks()
	{
		if (Globals.HasQuest(GlobalScript.Quests.SkillBooks_1) && 
			Globals.HasQuest(GlobalScript.Quests.SkillBooks_2) && 
			Globals.HasQuest(GlobalScript.Quests.SkillBooks_3) && 
			Globals.HasQuest(GlobalScript.Quests.SkillBooks_4))
		{
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("Woohoo! That's a lot of books to read, kiddo. I can't wait to read them all. Thanks again!",42);
			C.Jack.AnimPrefix = "";
		}
		yield break;
	}
}
