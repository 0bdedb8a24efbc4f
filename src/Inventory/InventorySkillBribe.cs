/*
 * Has the player speak one line describing the bribe money when it is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillBribe : InventoryScript<InventorySkillBribe>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("There's enough money here to bribe anyone.", 524);

		yield return E.Break;
	}
}
