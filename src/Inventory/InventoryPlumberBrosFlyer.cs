/*
 * Has the player read the flyer aloud as a single spoken line when it is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryPlumberBrosFlyer : InventoryScript<InventoryPlumberBrosFlyer>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("It's a flyer from the Plumber Bros. 'If you need some plumbing. Call us now!'.", 293);

		yield return E.Break;
	}
}
