/*
 * Has the player speak one line describing the empty bottle when it is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryPainkillersEmpty : InventoryScript<InventoryPainkillersEmpty>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A bottle of painkillers. It's empty.", 290);

		yield return E.Break;
	}
}
