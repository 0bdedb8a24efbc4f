/*
 * Runs the conversation with Rose as a chain of questions that unlock one another. On the first
 * showing only the three Intro replies are visible, and each of them calls RoseIntro, which swaps
 * them for Gift, Beach and Exit. Beach unlocks Hiding, Hiding unlocks Problem, and Problem adds
 * the Rose quest. The Quest option is offered whenever the Rose_2 quest is held, and answering it
 * adds Rose_3.
 */
using System.Collections;
using PowerScript;
using PowerTools.Quest;

public class DialogTalkToRose : DialogTreeScript<DialogTalkToRose>
{
	private IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Intro1", SystemText.Localize("What? I've never been to China.", 1859), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("Maybe you're mistaking me for somebody else.", 1860));
		D.Current.SetDialogOption("Intro3", SystemText.Localize("Are you on drugs?", 1861), GlobalScript.TalkPrefix.Surprise.ToString());
		D.Current.SetDialogOption("Gift", SystemText.Localize("Seems like you have a gift. Please, tell me what you see about me.", 1862), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Beach", SystemText.Localize("What are you all doing here in the beach?", 1863));
		D.Current.SetDialogOption("Hiding", SystemText.Localize("Why are you hiding in the beach?", 1864), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Problem", SystemText.Localize("Tell me about the bigger problem that is yet to come.", 1865));
		D.Current.SetDialogOption("Quest", SystemText.Localize("It's done. The holy man is leaving the bay.", 1866), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		// Quest is turned on before the first-showing branch. It is checked again on every start,
		// so it can appear on any later visit once Rose_2 is held.
		if (Globals.HasQuest(GlobalScript.Quests.Rose_2))
		{
			OptionOn("Quest");
		}
		// On the first showing Rose speaks her opening line and IntroChoice hides everything
		// except the three Intro replies. On later showings she only says hello and the menu stays
		// as it was.
		if (D.Current.FirstTimeShown)
		{
			yield return C.Rose.Say("I see you... I see you in China.", 0);
			IntroChoice();
		}
		else
		{
			yield return C.Rose.Say("Hi again.", 1);
		}
		yield return E.Break;
	}

	private void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		OptionOn("Intro3");
	}

	/// <summary>
	/// This is public and shared by all three Intro replies. It turns each Intro entry off one by
	/// one rather than calling HideAllOptions, so any other visible entry is left alone. It then
	/// turns on Gift, Beach and Exit.
	/// </summary>
	public IEnumerator RoseIntro()
	{
		yield return C.Rose.Say("The sins of the fathers... will be washed away... by their children. ", 2);
		yield return C.Rose.Say("Oh! Forgive me. My words are not making any sense. But they speak the truth that I... foresee.", 3);
		OptionOff("Intro1");
		OptionOff("Intro2");
		OptionOff("Intro3");
		OptionOn("Gift");
		OptionOn("Beach");
		OptionOn("Exit");
		yield return E.Break;
	}

	private IEnumerator OptionIntro1(IDialogOption option)
	{
		yield return RoseIntro();
		yield return E.Break;
	}

	private IEnumerator OptionIntro2(IDialogOption option)
	{
		yield return RoseIntro();
		yield return E.Break;
	}

	private IEnumerator OptionIntro3(IDialogOption option)
	{
		yield return RoseIntro();
		yield return E.Break;
	}

	/// <summary>
	/// Gift is a one-time answer that unlocks nothing else.
	/// </summary>
	private IEnumerator OptionGift(IDialogOption option)
	{
		yield return C.Rose.Say("Your shadow rips through a million worlds. In all of them you are given the unique opportunity... to make things matter.", 4);
		yield return C.Rose.Say("The sarcophagus... The father of our kind... That cannot be! Or is it meant to be?", 5);
		yield return C.Rose.Say("Oh! Please, forget it. I don't really know what I'm saying.", 6);
		OptionOff("Gift");
		yield return E.Break;
	}

	/// <summary>
	/// Beach is replaced by Hiding, the next link in the chain that ends at Problem.
	/// </summary>
	private IEnumerator OptionBeach(IDialogOption option)
	{
		yield return C.Rose.Say("We're all hiding. Hiding from the light and the anger of our own kind. These shores are silent and... reassuring.", 7);
		OptionOff("Beach");
		OptionOn("Hiding");
		yield return E.Break;
	}

	private IEnumerator OptionHiding(IDialogOption option)
	{
		yield return C.Rose.Say("Because we're half-vampires... the outcast of the damned.", 8);
		yield return C.Rose.Say("They say we are the weakest breed of our kind. And that's why they hunt us down.", 9);
		yield return C.Rose.Say("But they don't know there're bigger problems yet to come... for all vampires.", 10);
		OptionOff("Hiding");
		OptionOn("Problem");
		yield return E.Break;
	}

	/// <summary>
	/// Answering Problem adds the Rose quest through Globals.AddQuest and then removes the entry.
	/// </summary>
	private IEnumerator OptionProblem(IDialogOption option)
	{
		yield return C.Rose.Say("Of course! You're no clairvoyant, but maybe you can help.", 11);
		yield return C.Rose.Say("A fearsome holy man has arrived to Santa Monica. He doesn't know it yet... but he may end up with all vampires in the bay.", 12);
		yield return C.Rose.Say("You must stop the holy man... before it's too late. And we all become his prey.", 13);
		Globals.AddQuest(GlobalScript.Quests.Rose);
		OptionOff("Problem");
		yield return E.Break;
	}

	/// <summary>
	/// Quest is removed with OptionOffForever after Rose_3 is added, so the Rose_2 check in OnStart
	/// cannot bring it back.
	/// </summary>
	private IEnumerator OptionQuest(IDialogOption option)
	{
		yield return C.Rose.Say("Oh! Magnificent! We can all rest assured... for now.", 14);
		yield return C.Rose.Say("Thanks a lot for your efforts!", 15);
		Globals.AddQuest(GlobalScript.Quests.Rose_3);
		OptionOffForever("Quest");
		yield return E.Break;
	}

	/// <summary>
	/// Exit stops the dialog and then resets the zoom.
	/// </summary>
	private IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Rose.Say("See you later.", 16);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
