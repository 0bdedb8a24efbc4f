// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterDoctor : CharacterScript<CharacterDoctor>
{
	IEnumerator OnInteract()
	{
		// Walks up and faces the Doctor, sets the dialog zoom, and hands off to NosferatuIntro
		// with the Doctor's dialog.
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Doctor, D.TalkToDoctor); 
		yield return E.Break;
	}
}
