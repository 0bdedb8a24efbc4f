// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterCook : CharacterScript<CharacterCook>
{
	/// <summary>
	/// Like the other intro-driven characters, this waits for Globals.NosferatuIntro with the
	/// Cook's dialog once the player has walked up and turned.
	/// </summary>
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Cook, D.TalkToCook); 
		yield return E.Break;
	}
}
