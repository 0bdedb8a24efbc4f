/*
 * Has the player speak one line giving the book's title and its stealing subject when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillBookSteal : InventoryScript<InventorySkillBookSteal>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("It's a red book titled 'Thievery for Dummies'. It teaches all the secrets about stealing things.", 303);

		yield return E.Break;
	}
}
