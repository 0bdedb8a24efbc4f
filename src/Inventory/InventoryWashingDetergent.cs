/*
 * Handles looking at the washing detergent: the player speaks one line and the handler ends with
 * E.Break.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;

public class InventoryWashingDetergent : InventoryScript<InventoryWashingDetergent>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{		
		yield return C.Player.Say("Wash-o-matic detergent for automatic washing machines.", 535);
		yield return E.Break;
	}
}
