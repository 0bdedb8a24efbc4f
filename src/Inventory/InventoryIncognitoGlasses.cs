/*
 * Has the player describe the glasses when examined. When the top hat is the active item, using
 * the glasses has the player remark with a smile, then swaps both items for the billionaire
 * disguise.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryIncognitoGlasses : InventoryScript<InventoryIncognitoGlasses>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A pair of incognito glasses. As funny as they are effective to go unnoticed.", 605);

		yield return E.Break;
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item) {

		if (I.TopHat.Active) {
			C.Player.FaceUp(false);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Improvisation at its finest.", 606);
			// Clearing AnimPrefix right after the line keeps the smile from carrying over into the
			// player's later speech.
			C.Player.AnimPrefix = "";

			I.TopHat.Remove();
			I.IncognitoGlasses.Remove();
			I.BillionaireDisguise.Add();

			yield return E.ConsumeEvent;
		}

		yield return E.Break;
	}
}
