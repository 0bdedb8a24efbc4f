/*
 * Has the player say one descriptive line when the belt is examined, then ends.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryKarateBelt : InventoryScript<InventoryKarateBelt>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A red karate belt. As good as new.", 540);

		yield return E.Break;
	}
}
