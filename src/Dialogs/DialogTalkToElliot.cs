/*
 * Runs the beach conversation with Elliot, which hands out the Elliot quest that the diner dialog
 * checks. The first start plays a brush-off line and shows Intro1, Intro2 and Exit; later starts
 * greet instead and leave the menu as it was. Options unlock in a chain: Intro2 opens Search,
 * Search opens Find and Boring, and Find records the quest and opens Lilly.
 */
using System.Collections;
using PowerTools.Quest;
using PowerTools;
using UnityEngine;
using PowerScript;

public class DialogTalkToElliot : DialogTreeScript<DialogTalkToElliot>
{
	public IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Intro1", SystemText.Localize("What are you doing here at the beach?", 1547), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("What's troubling you?", 1548));
		D.Current.SetDialogOption("Search", SystemText.Localize("Why don't you go searching for her?", 1549), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Find", SystemText.Localize("Maybe I can help you to find Lilly.", 1550), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Boring", SystemText.Localize("You're boring me to death. She's gone. Just move on!", 1551), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Lilly", SystemText.Localize("Tell me more about Lilly.", 1552));
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		
		// The brush-off line and the menu reset happen only on the first showing. Every later
		// start just plays the greeting.
		if (D.Current.FirstTimeShown)
		{
			yield return C.Elliot.Say("I'm sorry, now it's not a good time for talking...", 0);
			IntroChoice();
		}
		else
		{
			yield return C.Elliot.Say("How you doing, mate?", 1);
		}
		
		yield return E.Break;
	}
	
	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		OptionOn("Exit");
	}
	
	IEnumerator OptionIntro1(IDialogOption option)
	{
		yield return C.Elliot.Say("We're all half-vampires, mate. This is the only place where we can hang out without being chased by other vampires.", 8);
		
		OptionOff("Intro1");
		yield return E.Break;
	}
	
	IEnumerator OptionIntro2(IDialogOption option)
	{
		yield return C.Elliot.Say("It's nothing, mate. My girlfriend just stood me up. I haven't heard from her since then.", 9);
		yield return C.Elliot.Say("Her name's Lilly and she's the most beautiful girl I've ever seen.", 10);
		yield return C.Elliot.Say("We met during a surfing contest and we instantly fell in love. Spent the nights talking at the Sunset Diner.", 11);
		yield return C.Elliot.Say("She told me she was a vampire and I begged her to make me one of her kind so we could spend eternity together.", 12);
		yield return C.Elliot.Say("She finally turned me. But then she vanished.", 13);
		
		OptionOff("Intro2");
		// Search becomes available only after Elliot has told Lilly's story.
		OptionOn("Search");
		yield return E.Break;
	}
	
	IEnumerator OptionSearch(IDialogOption option)
	{
		yield return C.Elliot.Say("I can't! That's what's eating me up!", 14);
		yield return C.Elliot.Say("This beach is the only place that we half-vampires can hang out peacefully.", 15);
		yield return C.Elliot.Say("Your kind is hunting us down like we're animals. So I'm basically trapped here at the beach.", 16);
		
		OptionOff("Search");
		OptionOn("Find");
		OptionOn("Boring");
		yield return E.Break;
	}
	
	IEnumerator OptionFind(IDialogOption option)
	{
		yield return C.Elliot.Say("Really? Would you do that for me? That would be awesome!", 17);
		yield return C.Elliot.Say("I last saw her at the Sunset Diner. We hang out there a lot so maybe it's a good place to start searching.", 18);
		
		// Adding the Elliot quest is what lets the diner dialog show its Lilly question.
		Globals.AddQuest(GlobalScript.Quests.Elliot);
		// Find and Boring are alternatives, so Find turns off both. Boring turns off only itself,
		// which leaves Find to be chosen on a later talk.
		OptionOff("Find");
		OptionOff("Boring");
		OptionOn("Lilly");
		yield return E.Break;
	}

	IEnumerator OptionBoring(IDialogOption option)
	{
		yield return C.Elliot.Say("All right! All right! There's no need to be such a jerk.", 19);
		OptionOff("Boring");
		
		// Boring ends the talk with Stop alone. The zoom reset for this dialog is in OnStop rather
		// than here.
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Lilly stays on after use, so the player can repeat this answer.
	/// </summary>
	IEnumerator OptionLilly(IDialogOption option)
	{
		yield return C.Elliot.Say("Oh, Lilly! She was so unbelievable. Pale and charming, beautiful and funny. The moment I saw her I knew we were meant to be together.", 20);
		yield return C.Elliot.Say("Now it really pains me... I'm stuck in this beach... And she's who knows where...", 21);
		yield return E.Break;
	}
	
	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Elliot.Say("Bye.", 22);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
	
	/// <summary>
	/// The dialog zoom is reset here as well as in OptionExit.
	/// </summary>
	public IEnumerator OnStop()
	{
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
