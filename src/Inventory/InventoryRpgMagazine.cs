/*
 * Examining the magazine has the player speak two lines one after the other, each awaited before
 * the next.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryRpgMagazine : InventoryScript<InventoryRpgMagazine>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("Orcs & Trolls, the weekly magazine for fantasy role-playing.", 450);
		yield return C.Player.Say("There's an impressive amount of tables and dice charts.", 451);

		yield return E.Break;
	}
}
