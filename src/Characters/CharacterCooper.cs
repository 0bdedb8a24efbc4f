// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterCooper : CharacterScript<CharacterCooper>
{
	/// <summary>
	/// Counts books handed over, in any order. CheckCooperQuestItems compares it with 3.
	/// </summary>
	int booksGiven;
	
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		D.TalkToCooper.Start();
		yield return E.Break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		// Quest started & The Genius of Shakespeare?
		if (Globals.HasQuest(GlobalScript.Quests.Cooper) && I.Book1.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			I.Book1.Remove();
			booksGiven++;
			// The counter is raised and checked before Cooper speaks. On the last book, Cooper_4
			// is added before that book's own quest step. For example, after Book1 and Book2 the
			// count is 2; Book3 makes it 3, Cooper_4 is added, and then Cooper_3 follows Cooper's
			// line.
			CheckCooperQuestItems();
			
			yield return C.Cooper.Say("Thanks! I always wanted to read this one!", 2);
			Globals.AddQuest(GlobalScript.Quests.Cooper_1);
		}
		// Quest started & The Documents in the case?
		else if (Globals.HasQuest(GlobalScript.Quests.Cooper) && I.Book2.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			I.Book2.Remove(1);
			booksGiven++;
			CheckCooperQuestItems();
			
			yield return C.Cooper.Say("Uh! Great one!", 3);
			Globals.AddQuest(GlobalScript.Quests.Cooper_2);
		}
		// Quest started & The Dead Linguist?
		else if (Globals.HasQuest(GlobalScript.Quests.Cooper) && I.Book3.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			I.Book3.Remove(1);
			booksGiven++;
			CheckCooperQuestItems();
			
			yield return C.Cooper.Say("Nice! I have so much to read!", 4);
			Globals.AddQuest(GlobalScript.Quests.Cooper_3);
		}
		else
			yield return Globals.UnhandledItemToCharacter(C.Cooper);
		yield return E.Break;
	}
	
	void CheckCooperQuestItems()
	{
		// Exact equality fires only when the count reaches 3, not on any later increment.
		if (booksGiven == 3)
		{
			Globals.AddQuest(GlobalScript.Quests.Cooper_4);
		}
	}	
}
