/*
 * Has the player speak one line describing the gardening shovel when it is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryShovel : InventoryScript<InventoryShovel>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A gardening shovel. Pretty handy for digging stuff out of the dirt.", 532);

		yield return E.Break;
	}
}
