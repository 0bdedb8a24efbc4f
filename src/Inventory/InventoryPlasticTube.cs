/*
 * Has the player describe the tube when examined. When the funnel is the active item, the player
 * makes a smiling remark, and the funnel and tube are swapped for the combined tube with funnel.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryPlasticTube : InventoryScript<InventoryPlasticTube>
{
	IEnumerator OnLookAtInventory(IInventory thisItem) {
		yield return C.Player.Say("A plastic tube.", 598);

		yield return E.Break;
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item) {

		if (I.Funnel.Active) {
			C.Player.FaceUp(false);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A perfect match!", 599);
			C.Player.AnimPrefix = "";

			I.Funnel.Remove();
			I.PlasticTube.Remove();
			I.PlasticTubeWithFunnel.Add();

			yield return E.ConsumeEvent;
		}

		yield return E.Break;
	}
}
