/*
 * Has the player speak a single describing line when the photo is examined, then ends.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryLilysPhoto : InventoryScript<InventoryLilysPhoto>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A pollaroid of Lilly and Elliot.", 282);

		yield return E.Break;
	}
}
