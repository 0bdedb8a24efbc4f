/*
 * Has the player speak one line describing the fish when examined, then ends the sequence.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryRedHerring : InventoryScript<InventoryRedHerring>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A quite exceptional red fish. Smells like rotten tuna.", 444);

		yield return E.Break;
	}
}
