// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterElliot : CharacterScript<CharacterElliot>
{
	/// <summary>
	/// These flags track only the photo and the diary; the car keys are not recorded.
	/// </summary>
	bool diaryGiven, photoGiven;
	
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		D.TalkToElliot.Start();
		yield return E.Break;
	}

	IEnumerator OnUseInv(IInventory item)	
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		// Keychain
		if (I.LilysCarKeys.Active)
		{
			// The keys branch removes nothing and sets no flag, so the keys stay in the inventory
			// and can be shown again.
			yield return C.Player.Say("I think I found some keys belonging to Lilly.", 228); 
			yield return C.Player.PlayAnimation("Use");
			yield return C.Elliot.Say("Yeah. These are her car keys. She had an old '64 Cadillac. Red and white. Absolutely stunning.", 2);
			yield return C.Elliot.Say("She used to park it at the garage near the beach...", 3);
		}
		// Lilly's photograph
		else if (I.LilysPhoto.Active)
		{
			yield return C.Player.Say("I fond a photo of Lilly...", 229);
			yield return C.Player.PlayAnimation("Use");
			I.LilysPhoto.Remove();
			photoGiven = true;
			// The check runs before Elliot replies, so Elliot_4 can be added before his line
			// plays.
			CheckElliotQuestItems(); 
			yield return C.Elliot.Say("Oh! Thank you, mate. This brings me a lot of memories...", 4);
		}
		// Lilly's diary
		else if (I.LilysDiary.Active)
		{	
			yield return C.Player.PlayAnimation("Use");
			I.LilysDiary.Remove();
			diaryGiven = true;
			// For example, if the photo came first, photoGiven is already true. Handing over the
			// diary now makes both flags true, and Elliot_4 is added before the "You made it!"
			// line.
			CheckElliotQuestItems();
			yield return C.Elliot.Say("You made it! Did you find something about where she's right now? Why she stood me up?", 5);
			yield return C.Elliot.Say("Wait! I'm not sure if I want to know...", 6);
			yield return C.Elliot.Say("But thanks, mate, I owe you big time. I'll never forget it.", 7);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("My pleasure.", 230);
			C.Player.AnimPrefix = "";
		}
		else
			yield return Globals.UnhandledItemToCharacter(C.Elliot);
		yield return E.Break;
	}
	
	/// <summary>
	/// Adds Elliot_4 only when both flags are set; either one alone does nothing.
	/// </summary>
	void CheckElliotQuestItems()
	{
		if (photoGiven && diaryGiven)
		{
			Globals.AddQuest(GlobalScript.Quests.Elliot_4);
		}
	}
}
