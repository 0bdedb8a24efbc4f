// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterGothGirl : CharacterScript<CharacterGothGirl>
{	
	
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// Dialog zoom is set after walking up, before the dialog starts.
		Globals.SetDialogZoom();
		D.TalkToGothGirl.Start();
		yield return E.Break;
	}
}
