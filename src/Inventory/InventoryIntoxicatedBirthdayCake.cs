/*
 * Has the player speak one line describing the poisoned cake when it is examined, then ends.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryIntoxicatedBirthdayCake : InventoryScript<InventoryIntoxicatedBirthdayCake>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A birthday cake. Now with extra of poison.", 273);

		yield return E.Break;
	}
}
