/*
 * Has the player speak one line describing this save and restore item when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySaveLoad : InventoryScript<InventorySaveLoad>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A classic way to save and restore the game progress.", -1);

		yield return E.Break;
	}
}
