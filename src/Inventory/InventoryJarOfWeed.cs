/*
 * Has the player speak a single description line when the jar is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryJarOfWeed : InventoryScript<InventoryJarOfWeed>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A jar full of marihuana.", 275);

		yield return E.Break;
	}
}
