/*
 * Has the player speak one line describing the boots when they are examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillKick : InventoryScript<InventorySkillKick>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("These boots are made for kicking butts.", 526);

		yield return E.Break;
	}
}
