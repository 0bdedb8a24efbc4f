/*
 * Has the player speak one line describing the medical instrument when it is examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryStethoscope : InventoryScript<InventoryStethoscope>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A medical instrument for listening the internal sounds of the body.", 307);

		yield return E.Break;
	}
}
