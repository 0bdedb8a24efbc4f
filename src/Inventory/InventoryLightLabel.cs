/*
 * Has the player describe the label when examined. When the box of donuts is the active item, the
 * player remarks with a smile, and the label and donuts are replaced by the light donut box.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryLightLabel : InventoryScript<InventoryLightLabel>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A label for a LIGHT product. It's written in big letters.", 547);

		yield return E.Break;
	}

	/// <summary>
	/// Only the BoxOfDonuts Active flag is checked here, not the item parameter; any other pairing
	/// skips straight to E.Break.
	/// </summary>
	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item) {

		if (I.BoxOfDonuts.Active) {
			C.Player.FaceUp(false);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("I'm pretty sure nobody will tell the difference.", 446);
			C.Player.AnimPrefix = "";

			I.LightLabel.Remove();
			I.BoxOfDonuts.Remove();
			I.BoxOfDonutsLight.Add();

			yield return E.ConsumeEvent;
		}

		yield return E.Break;
	}
}
