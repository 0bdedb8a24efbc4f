/*
 * Has the player speak one line describing the bottle when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryPainkillers : InventoryScript<InventoryPainkillers>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A bottle of painkillers.", 289);

		yield return E.Break;
	}
}
