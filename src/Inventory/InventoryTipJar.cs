/*
 * Has the player speak one line describing the jar when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryTipJar : InventoryScript<InventoryTipJar>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A jar full of coins.", 309);

		yield return E.Break;
	}
}
