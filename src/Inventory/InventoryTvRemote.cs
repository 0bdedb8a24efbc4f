/*
 * Gives the TV remote its look-at response: one spoken line, then E.Break ends the handler.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;

public class InventoryTvRemote : InventoryScript<InventoryTvRemote>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{		
		yield return C.Player.Say("A TV remote that is working indeed.", 310);
		yield return E.Break;
	}
}
