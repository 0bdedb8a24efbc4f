/*
 * Examining the magazine has the player speak two lines in order, waiting for each to finish
 * first.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySurferMagazine : InventoryScript<InventorySurferMagazine>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("Play-Surf, the weekly magazine for surfers.", 448);
		yield return C.Player.Say("There's an impressive display of busty women wearing very tight bikinis.", 449);

		yield return E.Break;
	}
}
