/*
 * Has the player speak one line describing the key when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySmallKey : InventoryScript<InventorySmallKey>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A very small key.", 445);

		yield return E.Break;
	}
}
