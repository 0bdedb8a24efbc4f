/*
 * Has the player speak one line describing the thief mask when it is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillSteal : InventoryScript<InventorySkillSteal>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A thief mask that I can use to steal things without being noticed.", 528);

		yield return E.Break;
	}
}
