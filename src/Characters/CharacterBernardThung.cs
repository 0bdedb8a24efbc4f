// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterBernardThung : CharacterScript<CharacterBernardThung>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		D.TalkToBernardThung.Start();
		yield return E.Break;
	}

	/// <summary>
	/// Only the CD-ROM counts, and only while the Data quest is held. Bernard speaks his three
	/// lines before the hand-over animation plays, and the item is taken after that.
	/// </summary>
	IEnumerator OnUseInv(IInventory item)	
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		// Quest started & CD-rom?
		if (Globals.HasQuest(GlobalScript.Quests.Data) && I.CdRom.Active)
		{
			yield return C.BernardThung.Say("Excellent! You're a life saver. And I know I can trust you.", 19);
			yield return C.BernardThung.Say("A promise's a promise. I can get you to the warehouse but once you're there, you're on your own.", 20);
			yield return C.BernardThung.Say("There's a cab waiting for you in main street. It will take you to the place.", 21);
			yield return C.Player.PlayAnimation("Use");
			I.CdRom.Remove();
			// Data_2 is added only after the CD-ROM is removed, so the quest step and the loss of
			// the item happen together.
			Globals.AddQuest(GlobalScript.Quests.Data_2);
			// Flags the main street room script for a taxi, which matches Bernard's line about a
			// cab waiting there.
			R.MainStreet.GetScript<RoomMainStreet>().IsTaxi = true;
		}
		else
			yield return Globals.UnhandledItemToCharacter(C.BernardThung);
		yield return E.Break;
	}
}
