/*
 * Has the player describe the laxatives when examined. When the birthday cake is the active item,
 * using them removes both items and adds the poisoned cake in their place.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryLaxatives : InventoryScript<InventoryLaxatives>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A bottle of strong laxatives.", 278);

		yield return E.Break;
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item) {

		if (I.BirthdayCake.Active) {
			I.BirthdayCake.Remove();
			I.Laxatives.Remove();
			I.IntoxicatedBirthdayCake.Add();

			yield return E.ConsumeEvent;
		}

		yield return E.Break;
	}
}
