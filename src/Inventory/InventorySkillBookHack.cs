/*
 * Has the player speak one line naming the book and its hacking subject when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillBookHack : InventoryScript<InventorySkillBookHack>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("'Hacking 101'. A red book that teaches all the secrets about hacking into computers.", 297);

		yield return E.Break;
	}
}
