/*
 * Runs a short conversation with the rich girl in the club. OnStart registers the five options. On
 * the first showing it limits the menu to the three small-talk questions plus Exit. The Vampire's
 * Kiss question is added whenever the Barman quest is held. Each small-talk answer removes its own
 * entry, and Exit stops the dialog and resets the zoom.
 */
using System.Collections;
using PowerScript;
using PowerTools.Quest;

public class DialogTalkToRichGirl : DialogTreeScript<DialogTalkToRichGirl>
{
	private IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Doing", SystemText.Localize("How you doing?", 1837), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Club", SystemText.Localize("What's your opinion about the Madhouse Club?", 1838));
		D.Current.SetDialogOption("Drink", SystemText.Localize("What are you drinking?", 1839), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("VampireKiss", SystemText.Localize("Have you heard about the Vampire's Kiss?", 1840));
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		if (D.Current.FirstTimeShown)
		{
			IntroChoice();
		}
		// This check comes after IntroChoice, so its HideAllOptions cannot hide VampireKiss. The
		// check runs again on every start.
		if (Globals.HasQuest(GlobalScript.Quests.Barman))
		{
			OptionOn("VampireKiss");
		}
		yield return E.Break;
	}

	private void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Doing");
		OptionOn("Club");
		OptionOn("Drink");
		OptionOn("Exit");
	}

	private IEnumerator OptionDoing(IDialogOption option)
	{
		yield return C.RichGirl.Say("I don't know. It's my first time in this club...", 1);
		yield return C.RichGirl.Say("It smells funny in here. And the floor is all sticky. Oh my gosh!", 2);
		OptionOff("Doing");
		yield return E.Break;
	}

	private IEnumerator OptionClub(IDialogOption option)
	{
		yield return C.RichGirl.Say("I don't know. It's too dark, too loud and too dirty for my taste.", 3);
		OptionOff("Club");
		yield return E.Break;
	}

	private IEnumerator OptionDrink(IDialogOption option)
	{
		yield return C.RichGirl.Say("I'm not sure, but it's pretty strong. And cheap.", 4);
		OptionOff("Drink");
		yield return E.Break;
	}

	/// <summary>
	/// VampireKiss is removed with OptionOffForever, while the small-talk entries use OptionOff.
	/// Once asked, it stays off even though OnStart keeps calling OptionOn for it.
	/// </summary>
	private IEnumerator OptionVampireKiss(IDialogOption option)
	{
		yield return C.RichGirl.Say("Not really. Is some kind of metal band? They all sound the same to me, you know.", 5);
		OptionOffForever("VampireKiss");
		yield return E.Break;
	}

	private IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.RichGirl.Say("Bye.", 6);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
