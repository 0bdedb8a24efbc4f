/*
 * Handles looking at the vial of blood with a single spoken line, followed by E.Break.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;

public class InventoryVialOfBlood : InventoryScript<InventoryVialOfBlood>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{		
		yield return C.Player.Say("A vial of blood with the Vampire's Kiss.", 311);
		yield return E.Break;
	}
}
