/*
 * Has the player speak a single line describing the knife when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryKnife : InventoryScript<InventoryKnife>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A knife. Sharp and pointy.", 277);

		yield return E.Break;
	}
}
