// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterDennis : CharacterScript<CharacterDennis>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Dennis, D.TalkToDennis);
		yield return E.Break;
	}

	/// <summary>
	/// Every item response needs the Claire quest. Without it, all items go to the generic
	/// unhandled response.
	/// </summary>
	IEnumerator OnUseInv(IInventory item)	
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
	
		// Quest started?
		if (Globals.HasQuest(GlobalScript.Quests.Claire))
		{
			// Bribe
			if (I.SkillBribe.Active)
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("Okay, let me bribe you a little.", 511);
				C.Player.AnimPrefix = "";
				// The dialog is started first and BribeChoice is called on its script right after,
				// in the same step.
				D.TalkToDennis.Start();
				D.TalkToDennis.GetScript<DialogTalkToDennis>().BribeChoice();
			}
			// Baseball bat
			else if (I.BaseballBat.Active)
			{
				// The bat is taken from the inventory up front, before any of the confrontation
				// plays.
				I.BaseballBat.Remove();
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
				yield return C.Player.Say("I'm here for Claire. And I've got a baseball bat to speak on her behalf.", 233);
				C.Player.AnimPrefix = "";
				yield return C.Dennis.Say("Whoa whoa whoa! Not so quick, can't we talk it out?", 0);
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("The baseball bat's going to do all the talking.", 234);
				C.Player.AnimPrefix = "";
				// Dennis gets the horror prefix only for his scream. It is cleared before his
				// plea, so that line uses his default animation.
				C.Dennis.AnimPrefix = GlobalScript.TalkPrefix.Horror.ToString();
				yield return C.Dennis.Say("Aaaaaaarg!", 1);
				C.Dennis.AnimPrefix = "";
				yield return C.Dennis.Say("Okay, okay! I'll stop! Just don't hurt me! Please!", 2);
				// This ends the confrontation by calling HelpClaire on the dialog script directly,
				// without starting the dialog.
				D.TalkToDennis.GetScript<DialogTalkToDennis>().HelpClaire();
			}
			// Katana
			else if (I.Katana.Active)
			{
				// Mirrors the bat branch with a sword: the item is removed first, prefixes are set
				// and cleared around the same lines, and it ends in the same HelpClaire call.
				I.Katana.Remove();
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
				yield return C.Player.Say("I'm here for Claire. Let her go or I'll cut you like a tuna head!", 235);
				C.Player.AnimPrefix = "";
				yield return C.Dennis.Say("Whoa whoa whoa! Not so quick, can't we talk it out?", 3);
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("The samurai sword is going to do all the talking.", 236);
				C.Player.AnimPrefix = "";
				C.Dennis.AnimPrefix = GlobalScript.TalkPrefix.Horror.ToString();
				yield return C.Dennis.Say("Aaaaaaarg!", 4);
				C.Dennis.AnimPrefix = "";
				yield return C.Dennis.Say("Okay, okay! I'll stop! Just don't hurt me! Please!", 5);
				D.TalkToDennis.GetScript<DialogTalkToDennis>().HelpClaire();
			}
			else
				yield return Globals.UnhandledItemToCharacter(C.Dennis);
		}
		else
			yield return Globals.UnhandledItemToCharacter(C.Dennis);
		yield return E.Break;
	}
}
