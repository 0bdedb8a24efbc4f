// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterAlpha : CharacterScript<CharacterAlpha>
{
	/// <summary>
	/// Walks to and faces the clicked spot, then sets the dialog zoom. It hands Alpha and his
	/// dialog to Globals.NosferatuIntro and waits for it to finish before the break.
	/// </summary>
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Alpha, D.TalkToAlpha); 
		yield return E.Break;
	}

	/// <summary>
	/// The item argument is never read; each branch tests which inventory item is Active. The money
	/// branches apply only once Alpha's UseCount is above zero and the parking room still reports
	/// the beach as closed. Otherwise Matt gets a fixed refusal and every other character gets the
	/// generic response.
	/// </summary>
	IEnumerator OnUseInv(IInventory item)	
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		// Give money?
		if (C.Alpha.UseCount > 0 && !R.Parking.GetScript<RoomParking>().BeachIsOpen)
		{
			// Bribe
			if (I.SkillBribe.Active)
			{
				// The smile prefix applies only to this one line and is cleared straight after, so
				// later speech uses the default talk animation.
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("Okay, let me bribe you a little.", 520);
				C.Player.AnimPrefix = "";
				D.TalkToAlpha.Start();
				D.TalkToAlpha.GetScript<DialogTalkToAlpha>().BribeChoice();
			}
			// Wad of money
			else if (I.MoneyClip.Active)
			{
				yield return C.Player.PlayAnimation("Use");
				// The clip is removed before Alpha answers and before the parking room script
				// opens access to the beach.
				I.MoneyClip.Remove();
				yield return C.Alpha.Say("Now we're talking. Enjoy the beach!", 0);
				R.Parking.GetScript<RoomParking>().OpenAccessToBeach();
			}
			// Matt
			else if (Globals.Character == "Matt")
			{
				yield return C.Player.Say("My alphabetic friend doesn't need that.", 244);			
			}
			else
			{
				yield return Globals.UnhandledItemToCharacter(C.Alpha);
			}
		}
		// Matt
		else if (Globals.Character == "Matt")
		{
			yield return C.Player.Say("My alphabetic friend doesn't need that.", 244);			
		}
		// Default
		else
		{
			yield return Globals.UnhandledItemToCharacter(C.Alpha);
		}
		yield return E.Break;
	}
}
