/*
 * Handles looking at the wrench with one spoken line, then E.Break.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;

public class InventoryWrench : InventoryScript<InventoryWrench>
{	
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A 9/16 wrench.", 447);
		yield return E.Break;
	}
}
