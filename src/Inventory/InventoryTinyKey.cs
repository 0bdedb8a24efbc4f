/*
 * Has the player speak one line describing the key when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryTinyKey : InventoryScript<InventoryTinyKey>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A tiny key.", 308);

		yield return E.Break;
	}
}
