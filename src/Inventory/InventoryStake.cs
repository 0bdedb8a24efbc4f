/*
 * Has the player speak one line describing the wooden stake when it is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryStake : InventoryScript<InventoryStake>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A wooden stake used to paralyze vampires.", 305);

		yield return E.Break;
	}
}
