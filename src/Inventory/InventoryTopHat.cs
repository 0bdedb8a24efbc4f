/*
 * Gives the top hat a look-at line and lets it combine with the incognito glasses. When
 * I.IncognitoGlasses is Active, both items are removed, one BillionaireDisguise is added and
 * E.ConsumeEvent is yielded; otherwise the handler falls through to E.Break.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;

public class InventoryTopHat : InventoryScript<InventoryTopHat>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A nice top hat. Typical of millionaires.", 603);
		yield return E.Break;
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		if(I.IncognitoGlasses.Active){
			C.Player.FaceUp();
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Improvisation at its finest.", 604);
			C.Player.AnimPrefix = "";
			I.TopHat.Remove(1);
			I.IncognitoGlasses.Remove(1);
			I.BillionaireDisguise.Add(1);
			yield return E.ConsumeEvent;
		}
		yield return E.Break;
	}
}
