/*
 * Has the player speak one describing line when the clip is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryMoneyClip : InventoryScript<InventoryMoneyClip>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A clip containing 200 dollars.", 286);

		yield return E.Break;
	}
}
