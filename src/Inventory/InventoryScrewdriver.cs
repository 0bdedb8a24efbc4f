/*
 * Has the player speak one line describing the screwdriver when examined, then ends the sequence.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryScrewdriver : InventoryScript<InventoryScrewdriver>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A regular screwdriver. It screws with the screws.", 295);

		yield return E.Break;
	}
}
