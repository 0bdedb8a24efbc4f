/*
 * Has the player speak one line giving the book's title and its kicking subject when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillBookKick : InventoryScript<InventorySkillBookKick>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A red book titled 'The Tao of Jeet Kune Do'. It teaches all the secrets about kicking asses.", 299);

		yield return E.Break;
	}
}
