// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterClaire : CharacterScript<CharacterClaire>
{

	/// <summary>
	/// Walks up and faces Claire, sets the dialog zoom, and waits on NosferatuIntro with her dialog
	/// before the break.
	/// </summary>
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Claire, D.TalkToClaire); 
		yield return E.Break;
	}
}
