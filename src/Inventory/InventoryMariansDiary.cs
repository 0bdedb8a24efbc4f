/*
 * Has the player read out the diary's last entry as one spoken line when the item is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryMariansDiary : InventoryScript<InventoryMariansDiary>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("It's Marian's diary. The last entry says she was running away from the most vicious vampire in Santa Monica... Tess Voermann.", 284);

		yield return E.Break;
	}
}
