/*
 * Has the player speak one line describing the broom and its use when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryStickyBroom : InventoryScript<InventoryStickyBroom>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A sticky broom. Perfect for sticking up posters in walls.", -1);

		yield return E.Break;
	}
}
