/*
 * Has the player speak one line describing the bag when it is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryMoneyBag : InventoryScript<InventoryMoneyBag>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A bag full of money.", 285);

		yield return E.Break;
	}
}
