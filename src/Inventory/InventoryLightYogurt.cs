/*
 * Has the player describe the expired yogurt when examined. When the hair dryer is the active
 * item, the player remarks with a smile, and the dryer and yogurt are exchanged for the light
 * label.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryLightYogurt : InventoryScript<InventoryLightYogurt>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A light yogurt. It's already expired.", 541);

		yield return E.Break;
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item) {

		if (I.HairDryer.Active) {
			C.Player.FaceUp(false);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Improvisation at its finest.", 600);
			C.Player.AnimPrefix = "";

			I.HairDryer.Remove();
			I.LightYogurt.Remove();
			I.LightLabel.Add();

			yield return E.ConsumeEvent;
		}

		yield return E.Break;
	}
}
