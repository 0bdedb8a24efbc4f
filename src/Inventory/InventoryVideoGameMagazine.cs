/*
 * Handles looking at the video game magazine: the player says two lines in order, each awaited
 * before the next, then E.Break.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;

public class InventoryVideoGameMagazine : InventoryScript<InventoryVideoGameMagazine>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{		
		yield return C.Player.Say("Vide Game Worlds, the weekly magazine for console gaming fans.", 454);
		yield return C.Player.Say("There's an impressive display of 8-bit graphics and gameplay.", 455);
		yield return E.Break;
	}
}
