/*
 * Has the player speak one line giving the book's title and its seduction subject when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillBookSeduction : InventoryScript<InventorySkillBookSeduction>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("It's a red book titled 'The Art of Seduction'. It teaches all the secrets about seduction.", 302);

		yield return E.Break;
	}
}
