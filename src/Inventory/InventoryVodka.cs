/*
 * Handles looking at the vodka bottle with one spoken line, then E.Break.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;

public class InventoryVodka : InventoryScript<InventoryVodka>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{		
		yield return C.Player.Say("A fine bottle of vodka.", 312);
		yield return E.Break;
	}
}
