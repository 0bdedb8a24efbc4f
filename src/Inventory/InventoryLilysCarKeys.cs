/*
 * Has the player speak one line describing the car keys when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryLilysCarKeys : InventoryScript<InventoryLilysCarKeys>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("The key of Lilly's car.", 279);

		yield return E.Break;
	}
}
