/*
 * Has the player speak one line describing the coins when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryPileOfCoins : InventoryScript<InventoryPileOfCoins>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A pile of coins.", 291);

		yield return E.Break;
	}
}
