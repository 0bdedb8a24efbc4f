/*
 * Has the player speak one line describing the lockpicks when they are examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillLockpick : InventoryScript<InventorySkillLockpick>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A set of unbreakable lockpicks.", 527);

		yield return E.Break;
	}
}
