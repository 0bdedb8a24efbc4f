/*
 * Runs the diner owner's conversation. OnStart registers the options, shows a first-visit menu,
 * adds the Lilly question once the Elliot quest is held, and then Doris greets. Asking about Lilly
 * records Elliot_1 and swaps the menu for three follow-ups. Two of them hand over Lilly's keys and
 * photo, record Elliot_3 and retire the question, while the third only restores the earlier menu.
 */
using System.Collections;
using PowerTools.Quest;
using PowerTools;
using UnityEngine;
using PowerScript;

public class DialogTalkToDoris : DialogTreeScript<DialogTalkToDoris>
{
	public IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Diner", SystemText.Localize("Do you run this place?", 1536), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Cook", SystemText.Localize("Tell me about the cook.", 1537), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Lilly", SystemText.Localize("I'm looking for a girl called Lilly.", 1538));
		D.Current.SetDialogOption("Lilly1", SystemText.Localize("She was last seen here in one of your booths.", 1053), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Lilly2", SystemText.Localize("She came here with a surfer boy called Elliot.", 1054));
		D.Current.SetDialogOption("Lilly3", SystemText.Localize("She was a vampire. Doesn't ring a bell?", 1055), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1539));
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		
		// Only the first showing resets the menu to Diner, SantaMonica and Exit. Later starts keep
		// whatever earlier choices left visible.
		if (D.Current.FirstTimeShown)
		{
			DorisChoice();
		}
		
		// The Elliot quest comes from the beach dialog's Find option. This check repeats on every
		// start until Lilly is switched off for good.
		if (Globals.HasQuest(GlobalScript.Quests.Elliot))
		{
			OptionOn("Lilly");
		}
		yield return C.Doris.Say("What can I get you, honey?", 2);
		yield return E.Break;
	}
	
	void DorisChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Diner");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}
	
	void LillyChoice()
	{
		// The visible options are saved before hiding so that LillyAnswer and OptionLilly3 can
		// restore the menu with LoadLastVisibleOptions.
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		
		OptionOn("Lilly1");
		OptionOn("Lilly2");
		OptionOn("Lilly3");
	}
	
	IEnumerator OptionDiner(IDialogOption option)
	{
		yield return C.Doris.Say("Yeah, I am the owner of the Sunset Diner since 1944.", 3);
		yield return C.Doris.Say("And in this last forty years I've seen it all.", 4);
		yield return C.Doris.Say("Good times, bad times and times somewhere in between. You name it!", 5);
		
		// Diner is switched off after one answer, while SantaMonica stays available.
		OptionOff("Diner");
		yield return E.Break;
	}

	IEnumerator OptionCook(IDialogOption option)
	{
		yield return C.Doris.Say("Oh! You mean Gilberto? He has a strange accent but, believe me, he does the best burgers in the whole bay area.", 6);
		yield return C.Doris.Say("And he's a great singer too! Sometimes he's a bit obsessive with the cutting, but mostly he's doing fine.", 7);
		
		OptionOff("Cook");
		yield return E.Break;
	}

	IEnumerator OptionLilly(IDialogOption option)
	{
		yield return C.Doris.Say("I'm sorry, sweetheart. There's no Lilly here. Just me and Gilberto.", 8);
		
		// Elliot_1 is recorded on the first question, before the player picks a follow-up.
		Globals.AddQuest(GlobalScript.Quests.Elliot_1);
		LillyChoice();
		yield return E.Break;
	}

	IEnumerator OptionLilly1(IDialogOption option)
	{
		// Lilly1 and Lilly2 share one outcome through LillyAnswer.
		yield return LillyAnswer();
		yield return E.Break;
	}

	IEnumerator OptionLilly2(IDialogOption option)
	{
		yield return LillyAnswer();
		yield return E.Break;
	}

	IEnumerator OptionLilly3(IDialogOption option)
	{
		yield return C.Doris.Say("A vampire? You mean it was Halloween or something?", 13);
		yield return C.Player.Say("Never mind.", 348);
		// The menu is restored without retiring Lilly, so the player can ask again and pick
		// another follow-up.
		D.Current.LoadLastVisibleOptions();
		yield return E.Break;
	}

	IEnumerator LillyAnswer()
	{
		yield return C.Doris.Say("Oh yeah, I remember her. Beautiful girl. Short hair, pale skin, big brown eyes.", 9);
		yield return C.Doris.Say("She left a tip in the jar but she didn't order a thing. Poor thing. She looked so lonely.", 10);
		yield return C.Doris.Say("I let her stay in the booth until we closed. She left some stuff here.", 11);
		yield return C.Doris.Say("Why don't you give it back to her?", 12);
		// Both items are handed over after the lines are spoken.
		yield return C.Player.PlayAnimation("Use");
		I.LilysCarKeys.Add(1);
		I.LilysPhoto.Add(1);
		
		Globals.AddQuest(GlobalScript.Quests.Elliot_3);
		// The saved menu is restored first, and Lilly is then retired for good so the restored set
		// does not show it again.
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Lilly");
		yield return E.Break;
	}
	
	IEnumerator OptionSantaMonica(IDialogOption option)
	{
		yield return C.Doris.Say("What can I tell you? I've been half a century behind this counter and this city never gets old.", 14);
		yield return C.Doris.Say("Have you been to the beach already? You can get there through the stairs in the parking garage.", 15);
		yield return C.Doris.Say("There're surfing contests and whatnot. Even during the night! Youngsters these days...", 16);
		yield return E.Break;
	}
	
	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Doris.Say("Bye.", 17);
		// Stop ends the dialog, and the zoom is then reset.
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
