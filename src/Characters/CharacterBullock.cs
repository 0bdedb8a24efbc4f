// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterBullock : CharacterScript<CharacterBullock>
{
	/// <summary>
	/// Each flag records one of the two quest items handed to Bullock. Both live on this script
	/// instance and start false.
	/// </summary>
	bool wrenchGiven, canOfGasGiven;
	
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Bullock, D.TalkToBullock);
		yield return E.Break;
	}
	
	IEnumerator OnUseInv(IInventory item)	
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		// Quest started & wrench?
		if (Globals.HasQuest(GlobalScript.Quests.Bullock) && I.Wrench.Active)
		{	
			yield return C.Player.PlayAnimation("Use");
			I.Wrench.Remove();
			yield return C.Bullock.Say("Thanks! That's precisely what I needed!", 16);
			wrenchGiven = true;
			// The check runs after each hand-over, so Bullock_3 is added on whichever item arrives
			// second. For example, if the wrench comes first, canOfGasGiven is still false and
			// nothing happens; when the can arrives later, both flags are true and the quest is
			// added.
			CheckBullockQuestItems();
		}
		// Quest started & can of gas?
		else if (Globals.HasQuest(GlobalScript.Quests.Bullock) && I.CanOfGas.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			I.CanOfGas.Remove();
			yield return C.Bullock.Say("Yeah! Thanks a lot!", 17);
			canOfGasGiven = true;
			CheckBullockQuestItems();
		}
		else
			yield return Globals.UnhandledItemToCharacter(C.Bullock);
		yield return E.Break;
	}
	
	void CheckBullockQuestItems()
	{
		if (wrenchGiven && canOfGasGiven)
		{
			Globals.AddQuest(GlobalScript.Quests.Bullock_3);
		}
	}	
}
