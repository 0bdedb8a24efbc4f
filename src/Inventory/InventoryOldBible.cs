/*
 * Has the player describe the Bible when examined. When the diabolic propaganda is the active
 * item, the player remarks with a smile, and both items are traded for the diabolical Bible.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryOldBible : InventoryScript<InventoryOldBible>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A very old Bible.", 287);

		yield return E.Break;
	}

	/// <summary>
	/// The remark is awaited before any inventory change, so the swap happens only after the line
	/// finishes.
	/// </summary>
	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item) {

		if (I.DiabolicPropaganda.Active) {
			C.Player.FaceUp(false);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("That should do the trick.", 595);
			C.Player.AnimPrefix = "";

			I.DiabolicPropaganda.Remove();
			I.OldBible.Remove();
			I.OldDiabolicalBible.Add();

			yield return E.ConsumeEvent;
		}

		yield return E.Break;
	}
}
