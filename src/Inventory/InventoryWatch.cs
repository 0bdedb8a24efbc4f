/*
 * Gives the watch a look-at line and a combination with the yellow paint. When
 * I.BucketOfYellowPaint is Active, the player faces up and speaks with the Confused prefix, then
 * the watch and paint are removed and one GoldenWatch is added.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;

public class InventoryWatch : InventoryScript<InventoryWatch>
{
	IEnumerator OnLookAtInventory(IInventory thisItem)
	{		
		yield return C.Player.Say("A cheap watch that's not fooling anyone.", 313);
		yield return E.Break;
	}

	IEnumerator OnUseInvInventory(IInventory thisItem, IInventory item)
	{
		if(I.BucketOfYellowPaint.Active){
			C.Player.FaceUp();
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("I'm pretty sure nobody will tell the difference.", 446);
			C.Player.AnimPrefix = "";
			I.Watch.Remove(1);
			I.BucketOfYellowPaint.Remove(1);
			I.GoldenWatch.Add(1);			
			yield return E.ConsumeEvent;
		}
		yield return E.Break;
	}
}
