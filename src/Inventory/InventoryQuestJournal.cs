/*
 * Has the player speak one line describing the journal when it is examined, then ends.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryQuestJournal : InventoryScript<InventoryQuestJournal>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A helpful quest journal to keep track of my progress in Santa Monica.", 443);

		yield return E.Break;
	}
}
