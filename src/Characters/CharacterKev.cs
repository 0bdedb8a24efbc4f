/*
 * Kev's script: talking goes through Globals.NosferatuIntro. Threatening him with the katana or
 * the baseball bat, with no quest check, makes him step aside through KevMovesOut and uses up that
 * weapon. The katana is checked first; other items get the shared unhandled response.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterKev : CharacterScript<CharacterKev>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Kev, D.TalkToKev);
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if (I.Katana.Active)
		{
			yield return C.Player.Say("I'll cut you like a tuna head! Let. Me. In.", 231);
			yield return C.Kev.Say("Alright, alright. There's no need to make a scene out of it.",5);
			yield return C.Kev.Say("I'll let you in.", 6);
			KevMovesOut();
			I.Katana.Remove();
			yield break;
		}
		else if (I.BaseballBat.Active)
		{
			yield return C.Player.Say("You're gonna taste your own baseball bat! Let. Me. In.", 232);
			yield return C.Kev.Say("Alright, alright. There's no need to make a scene out of it.",7);
			yield return C.Kev.Say("I'll let you in.", 8);
			KevMovesOut();
			I.BaseballBat.Remove();
			yield break;
		}

		yield return Globals.UnhandledItemToCharacter(C.Kev);
	}

	/// <summary>
	/// Moves Kev to the room point KevOut, switches the beach-house exterior to walkable area 2 and
	/// calls OpenBeachHouse on the current room's script cast as RoomBeachHouseExterior, so it
	/// relies on that room being current.
	/// </summary>
	public void KevMovesOut()
	{
		C.Kev.SetPosition(Point("KevOut"));
		R.BeachHouseExterior.ActiveWalkableArea = 2;
		R.Current.GetScript<RoomBeachHouseExterior>().OpenBeachHouse();
	}
}
