/*
 * Has the player speak one line describing the combined tube and funnel when examined.
 */
using PowerTools.Quest;
using System.Collections;

public class InventoryPlasticTubeWithFunnel : InventoryScript<InventoryPlasticTubeWithFunnel>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{
		yield return C.Player.Say("A plastic tube attached to a big funnel.", 292);

		yield return E.Break;
	}
}
