/*
 * Has the player speak one line giving the book's title and its intimidation subject when it is
 * examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillBookIntimidate : InventoryScript<InventorySkillBookIntimidate>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("It's a red book titled 'The Art of Not Asking Twice'. It teaches all the secrets about intimidation.", 298);

		yield return E.Break;
	}
}
