// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterExorcist : CharacterScript<CharacterExorcist>
{
	
	/// <summary>
	/// A conversation happens only while the Rose quest is held. Otherwise the player says a fixed
	/// line and no dialog or zoom is used.
	/// </summary>
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.Rose))
		{
			Globals.SetDialogZoom();
			yield return Globals.NosferatuIntro(C.Exorcist, D.TalkToExorcist); 
		}
		// Generic
		else
			yield return C.Player.Say("I don't want to disturb the clientele.", 531);
		yield return E.Break;
	}
	
	/// <summary>
	/// The food check comes first and ignores quests. Any of the four foods plays the same cake
	/// line, even the steak or the donuts.
	/// </summary>
	IEnumerator OnUseInv(IInventory item)	
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		// Food
		if (I.BirthdayCake.Active || I.IntoxicatedBirthdayCake.Active || 
			I.Steak.Active || I.BoxOfDonuts.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			yield return C.Player.Say("Here's some cake...", 238);
			yield return C.Exorcist.Say("I'm sorry, I'm not hungry. I've had more than enough hamburgers!", 0);
		}
		// Diabolic propaganda (quest = started)
		else if (Globals.HasQuest(GlobalScript.Quests.Rose) && I.DiabolicPropaganda.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			yield return C.Player.Say("Here's a solid sign of demonic activity. Look at this diabolic propaganda!", 462);
			yield return C.Exorcist.Say("Let me se...", 1);
			yield return C.Exorcist.Say("Nein! It's just a pamphlet of diabolic propaganda. It serves as proof of demonic interest, but nothing more.", 28);
		}
		// Old bible (quest = started)
		else if (Globals.HasQuest(GlobalScript.Quests.Rose) && I.OldBible.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			yield return C.Player.Say("Here's a solid sign of demonic activity. Look at this old Bible!", 239);
			yield return C.Exorcist.Say("Let me se...", 1);
			yield return C.Exorcist.Say("Nein! It's just an old Bible. It serves as a solid historical background, but nothing more.", 2);
		}
		// Old diabolical bible (quest = started) | Give to exorcist
		else if (Globals.HasQuest(GlobalScript.Quests.Rose) && I.OldDiabolicalBible.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			yield return C.Player.Say("Here's a solid sign of demonic activity. Look at this old diabolical Bible!", 240);
			yield return C.Exorcist.Say("Let me see...", 3);
			yield return C.Exorcist.Say("Uh! Wunderbar! An old bible with demonic references to the Demon Father...", 4);
			yield return C.Exorcist.Say("This is indeed a solid sign of demonic activity! I have to report to the Vatican!", 5);
			// Everything after the dialogue happens in one step. The Bible is removed, the
			// Exorcist is disabled, exorcistGone is set on the diner room script, and Rose_2 is
			// added.
			I.OldDiabolicalBible.Remove();
			C.Exorcist.Disable();
			R.Diner.GetScript<RoomDiner>().exorcistGone = true;
			Globals.AddQuest(GlobalScript.Quests.Rose_2);
		}
		else
			yield return Globals.UnhandledItemToCharacter(C.Exorcist);
		yield return E.Break;
	}
}
