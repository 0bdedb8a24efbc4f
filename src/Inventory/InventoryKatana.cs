/*
 * Has the player speak one description line when the sword is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryKatana : InventoryScript<InventoryKatana>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A traditional samurai sword.", 276);

		yield return E.Break;
	}
}
