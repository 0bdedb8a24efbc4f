/*
 * Has the player speak one line describing the steak when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySteak : InventoryScript<InventorySteak>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A fine, raw steak.", 306);

		yield return E.Break;
	}
}
