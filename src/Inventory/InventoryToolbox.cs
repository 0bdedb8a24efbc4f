/*
 * Examining the locked toolbox gives a confused remark. When the toolbox key is the active item,
 * the player says a smiling line and an opening sound plays. Both items are then removed and the
 * screwdriver is added.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryToolbox : InventoryScript<InventoryToolbox>
{
	IEnumerator OnLookAtInventory(IInventory thisItem) {

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("A locked toolbox. I wonder what's inside.", 536);
		C.Player.AnimPrefix = "";

		yield return E.Break;
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item) {

		if (I.ToolboxKey.Active) {
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("The key fits in the toolbox.", 537);
			C.Player.AnimPrefix = "";

			SystemAudio.Play("OpenContainer");

			I.Toolbox.Remove();
			I.ToolboxKey.Remove();
			// Both items are already gone while this line plays, and the screwdriver only appears
			// once it finishes.
			yield return C.Player.Say("There's a screwdriver in the toolbox. It might become handy.", 538);
			I.Screwdriver.Add();

			yield return E.ConsumeEvent;
		}

		yield return E.Break;
	}
}
