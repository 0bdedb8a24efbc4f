/*
 * When an item is used on the broom while I.Glue is active, the player remarks on it, broom and
 * glue are swapped for the sticky broom, quest Doomsayer_1 is added and the event is consumed.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryBroom : InventoryScript<InventoryBroom>
{
	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item) {

		if (I.Glue.Active) {
			C.Player.FaceUp(false);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A sticky broom, perfect for pasting.", -1);
			C.Player.AnimPrefix = "";

			I.Broom.Remove();
			I.Glue.Remove();
			I.StickyBroom.Add();
			Globals.AddQuest(GlobalScript.Quests.Doomsayer_1);

			yield return E.ConsumeEvent;
		}

		yield return E.Break;
	}
}
