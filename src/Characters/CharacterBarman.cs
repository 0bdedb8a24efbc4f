// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterBarman : CharacterScript<CharacterBarman>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		D.TalkToBarman.Start();
		yield return E.Break;
	}

	/// <summary>
	/// An item gets a special response only when the Vodka quest is held and the bribe skill is the
	/// active item. Any other case, with or without the quest, falls to the generic unhandled-item
	/// response.
	/// </summary>
	IEnumerator OnUseInv(IInventory item)	
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		// Quest for vodka started?
		if (Globals.HasQuest(GlobalScript.Quests.Vodka))
		{
			if (I.SkillBribe.Active)
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("Okay, let me bribe you a little.", 513);
				// Clears the prefix before the dialog starts, so the smile does not carry into it.
				C.Player.AnimPrefix = "";
				D.TalkToBarman.Start();
				D.TalkToBarman.GetScript<DialogTalkToBarman>().BribeChoice();
			}
			else
				yield return Globals.UnhandledItemToCharacter(C.Barman);
		}
		else
			yield return Globals.UnhandledItemToCharacter(C.Barman);
		yield return E.Break;
	}
}
