/*
 * Has the player speak one line describing the posters, including their slogan, when they are
 * examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventorySatanicPosters : InventoryScript<InventorySatanicPosters>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A bunch of satanic posters about the Demon Father. ‘The apocalypse tour. Hell is coming to your city’.", -1);

		yield return E.Break;
	}
}
