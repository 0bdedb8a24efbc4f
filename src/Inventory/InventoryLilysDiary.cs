/*
 * Examining the diary has the player speak two lines in sequence, each awaited before the next,
 * then the sequence ends.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryLilysDiary : InventoryScript<InventoryLilysDiary>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("It's the diary of Lilly. The last entry talks about the turning of Elliot.", 280);
		yield return C.Player.Say("'I love him more that anything in the world, but maybe it was a mistake to make him a vampire'.", 281);

		yield return E.Break;
	}
}
