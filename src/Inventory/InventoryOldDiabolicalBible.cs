/*
 * Has the player speak one line describing the altered Bible when it is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryOldDiabolicalBible : InventoryScript<InventoryOldDiabolicalBible>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("An old Bible with demonic pages inserted into it.", 288);

		yield return E.Break;
	}
}
