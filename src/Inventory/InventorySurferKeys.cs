/*
 * Has the player speak one line describing the keys and keychain when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySurferKeys : InventoryScript<InventorySurferKeys>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A set of Volkswagen keys with a surf board keychain.", 533);

		yield return E.Break;
	}
}
