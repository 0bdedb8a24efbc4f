/*
 * Has the player speak one line giving the book's title and its persuasion subject when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillBookPersuasion : InventoryScript<InventorySkillBookPersuasion>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A red book titled 'Talking It Through'. It teaches all the secrets about persuasion.", 301);

		yield return E.Break;
	}
}
