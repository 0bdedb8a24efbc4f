// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterDetective : CharacterScript<CharacterDetective>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// Zoom is set after the walk and turn finish, before the dialog starts.
		Globals.SetDialogZoom();
		D.TalkToDetective.Start();
		yield return E.Break;
	}
}
