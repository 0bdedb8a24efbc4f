/*
 * Has the player speak one line describing the laptop when it is examined, then ends.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillHack : InventoryScript<InventorySkillHack>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("With this powerful laptop I can hack into any computer.", 525);

		yield return E.Break;
	}
}
