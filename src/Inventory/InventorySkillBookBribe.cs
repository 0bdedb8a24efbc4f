/*
 * Has the player speak one line naming the book and its bribing subject when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySkillBookBribe : InventoryScript<InventorySkillBookBribe>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A red book titled 'The Young Economist'. It teaches all the secrets about bribing.", 296);

		yield return E.Break;
	}
}
