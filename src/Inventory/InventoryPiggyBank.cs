/*
 * Has the player describe the piggy bank when examined. When the hammer is the active item, the
 * player says a smiling line and then a surprised line, and the hammer and bank are replaced by
 * the tiny key.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryPiggyBank : InventoryScript<InventoryPiggyBank>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A piggybank with something shiny inside.", 608);

		yield return E.Break;
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item) {

		if (I.Hammer.Active) {
			C.Player.FaceUp(false);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Time to break this piggy open!", 609);
			C.Player.AnimPrefix = "";
			// Each talk prefix is set just before its own line and cleared afterwards, so the
			// surprise applies only to the discovery line.
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
			yield return C.Player.Say("A tiny key.", 34);
			C.Player.AnimPrefix = "";

			I.Hammer.Remove();
			I.PiggyBank.Remove();
			I.TinyKey.Add();

			yield return E.ConsumeEvent;
		}

		yield return E.Break;
	}
}
