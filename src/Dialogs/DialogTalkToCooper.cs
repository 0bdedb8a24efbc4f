/*
 * Runs a conversation with Cooper in three stages. On the first showing, the greeting leaves only
 * the three Intro options, any of which plays the same speech through CooperIntro and swaps in the
 * three Default options. Any Default choice then plays CooperQuest, which grants the Cooper quest
 * and leaves About and Exit as the lasting menu. Later starts only greet, keeping whatever options
 * were left visible.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;
using UnityEngine;
using System.Runtime.CompilerServices;

public class DialogTalkToCooper : DialogTreeScript<DialogTalkToCooper>
{
	public IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Intro1", SystemText.Localize("I'm afraid I don't follow.", 1431), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("What do you mean by only by night?", 1432));
		D.Current.SetDialogOption("Intro3", SystemText.Localize("Of course! That's why we are vampires!", 1433), GlobalScript.TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Default1", SystemText.Localize("But how about living each night as the last one?", 1434), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Default2", SystemText.Localize("What are you complaining about?", 1435), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Default3", SystemText.Localize("You're right, it's not worth it. I can help you end your misery.", 1436), GlobalScript.TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("About", SystemText.Localize("Tell me more about yourself.", 1437));
		D.Current.SetDialogOption("Exit", QuestScript.Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

		if (D.Current.FirstTimeShown)
		{
			yield return C.Cooper.Say( "Aw man! Did you know we all have to live only by night?", 0);
			IntroChoice();
		}
		else
		{
			yield return C.Cooper.Say( "Hey, it's you again.", 1);
		}
		yield return QuestScript.E.Break;
	}

	void IntroChoice()
	{
		// Hides all options, so only the three Intro choices are shown, with no Exit until
		// CooperQuest turns it on.
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		OptionOn("Intro3");
	}

	public IEnumerator CooperIntro()
	{
		yield return C.Cooper.Say( "But that's not fair! I didn't choose to be a... you know... a vampire.", 5);
		yield return C.Cooper.Say( "I can live with the blood-sucking and the immortality. That's the real thing!", 6);
		yield return C.Cooper.Say( "But only for the nights?... That screwed me up, man!", 7);

		// All three Intro options are switched off together, so whichever one was picked, this
		// stage cannot be replayed.
		OptionOff("Intro1");
		OptionOff("Intro2");
		OptionOff("Intro3");
		OptionOn("Default1");
		OptionOn("Default2");
		OptionOn("Default3");
		yield return QuestScript.E.Break;
	}

	public IEnumerator CooperQuest()
	{
		yield return C.Cooper.Say( "Maybe you're right. I should look on the bright side... ", 8);
		yield return C.Cooper.Say( "Now I can read all the books in the world!", 9);
		yield return C.Cooper.Say( "Would you bring me something interesting to read? Maybe it's time to finish my philosophy studies.", 10);

		// The quest is added whichever Default option is picked. This runs once, because the
		// Default options are switched off here and only CooperIntro turns them on, which in turn
		// needs the Intro options that only the first showing enables.
		QuestScript.Globals.AddQuest(GlobalScript.Quests.Cooper);
		OptionOff("Default1");
		OptionOff("Default2");
		OptionOff("Default3");
		OptionOn("About");
		// Exit is turned on only here, so the conversation offers no way out until one of the
		// Default options has been chosen.
		OptionOn("Exit");
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntro1(IDialogOption option)
	{
		yield return CooperIntro();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntro2(IDialogOption option)
	{
		yield return CooperIntro();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntro3(IDialogOption option)
	{
		yield return CooperIntro();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionDefault1(IDialogOption option)
	{
		yield return CooperQuest();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionDefault2(IDialogOption option)
	{
		yield return CooperQuest();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionDefault3(IDialogOption option)
	{
		yield return CooperQuest();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionAbout(IDialogOption option)
	{
		yield return C.Cooper.Say( "There's not much to tell. I moved to Santa Monica a few years ago. Been studying philosophy since then.", 11);
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Cooper.Say( "See you soon.", 12);
		// Stop ends the dialog, and the zoom is then reset here directly.
		Stop();
		QuestScript.Globals.ResetDialogZoom();
		yield return QuestScript.E.Break;
	}
}
