/*
 * Mr D's script: talking goes through Globals.NosferatuIntro. While the Juliette quest is held,
 * the bribe skill reopens his dialog at its bribe choice, and the top hat and incognito glasses
 * each get a refusal. The billionaire disguise or the diamond ring is taken and opens the gallery
 * through NoirGalleryOpen.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterMrD : CharacterScript<CharacterMrD>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.MrD, D.TalkToMrD);
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.Juliette))
		{
			if (I.SkillBribe.Active)
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("Okay, let me bribe you a little.", 519);
				C.Player.AnimPrefix = "";
				// The dialog is started first and BribeChoice is then called on its script;
				// neither is waited on.
				D.TalkToMrD.Start();
				D.TalkToMrD.GetScript<DialogTalkToMrD>().BribeChoice();
				yield break;
			}
			else if (I.TopHat.Active) 
			{
				yield return C.Player.Say("Check out my millionaire top hat. Can I enter now?", 592);
				yield return C.MrD.Say("No.", 23);
				yield return C.MrD.Say("That top hat looks perfect for a billionaire but your face doesn't fit.", 24);
				yield return C.MrD.Say("Nice try, though.", 25);
				yield break;
			}
			else if (I.IncognitoGlasses.Active) 
			{
				yield return C.Player.Say("Check out my incognito glasses. Can I enter now?", 593);
				yield return C.MrD.Say("No.", 26);
				yield return C.MrD.Say("You're unrecognizable. But you're not a billionaire.", 27);
				yield return C.MrD.Say("Nice try, though.", 28);
				yield break;
			}
			else if (I.BillionaireDisguise.Active) 
			{
				yield return C.Player.Say("I'm a billionaire. Can I enter now?", 463);
				yield return C.Player.PlayAnimation("Use");
				I.BillionaireDisguise.Remove();
				yield return NoirGalleryOpen();
				yield break;
			}
			else if (I.DiamondRing.Active) 
			{
				yield return C.Player.Say("Check out my diamond ring. Can I enter now?", 464);
				yield return C.Player.PlayAnimation("Use");
				I.DiamondRing.Remove();
				yield return NoirGalleryOpen();
				yield break;
			}
		}

		// Also reached when the Juliette quest is held but none of the five items is active.
		yield return Globals.UnhandledItemToCharacter(C.MrD);
	}

	/// <summary>
	/// Moves Mr D to (-10, 0), turns three dialog options off for good and speaks. Only then does
	/// it make the MainStreet DoorNoirGallery hotspot clickable, so the door can't be used before
	/// his lines finish.
	/// </summary>
	public IEnumerator NoirGalleryOpen()
	{
		C.MrD.SetPosition(-10,0);
		D.TalkToMrD.OptionOffForever("Gallery");
		D.TalkToMrD.OptionOffForever("Why");
		D.TalkToMrD.OptionOffForever("Alpha");
		yield return C.MrD.Say("Of course.", 15);
		yield return C.MrD.Say("Come on in.", 16);
		R.MainStreet.GetHotspot("DoorNoirGallery").Clickable = true;
	}
}
