/*
 * Has the player speak one line describing the key when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryToolboxKey : InventoryScript<InventoryToolboxKey>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A small metallic key.", 539);

		yield return E.Break;
	}
}
