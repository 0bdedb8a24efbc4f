/*
 * Has the player speak one line giving the book's title and its lockpicking subject when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillBookLockpick : InventoryScript<InventorySkillBookLockpick>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("It's a red book titled 'Locks & Picks'. It teaches all the secrets about lockpiking.", 300);

		yield return E.Break;
	}
}
