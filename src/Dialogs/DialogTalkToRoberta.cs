/*
 * Runs the conversation with Roberta. She greets by the player's gender each time. On the first
 * showing the menu is set to Mercurius, What, Roberta and Exit. Asking about Mercurius opens a
 * three-reply submenu: the current menu is saved with SaveAllVisibleOptions, and every reply ends
 * in MercuriusAnswer, which restores it. The Help question is hidden at first and appears only
 * after What has been asked.
 */
using System.Collections;
using PowerScript;
using PowerTools.Quest;

public class DialogTalkToRoberta : DialogTreeScript<DialogTalkToRoberta>
{
	private IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Mercurius", SystemText.Localize("I'm looking for Mercurius. Do you know where to find him?", 1846));
		D.Current.SetDialogOption("Mercurius1", SystemText.Localize("I didn't mean it that way.", 1156), GlobalScript.TalkPrefix.Surprise.ToString());
		D.Current.SetDialogOption("Mercurius2", SystemText.Localize("I was just asking.", 1157), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Mercurius3", SystemText.Localize("Relax, woman.", 1158), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("What", SystemText.Localize("What are you doing?", 1847));
		D.Current.SetDialogOption("Help", SystemText.Localize("Do you need help with this blood stains on the floor?", 1848));
		D.Current.SetDialogOption("Roberta", SystemText.Localize("Tell me more about yourself.", 1849));
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye());
		// The greeting depends on Globals.IsMale and plays on every start, before any menu setup.
		if (Globals.IsMale())
		{
			yield return C.Roberta.Say("Good evening, sir.", 0);
		}
		else
		{
			yield return C.Roberta.Say("Good evening, madam.", 1);
		}
		// Only the first showing resets the menu. Later showings keep whichever entries earlier
		// answers turned off or on.
		if (D.Current.FirstTimeShown)
		{
			RobertaChoice();
		}
		yield return E.Break;
	}

	private void RobertaChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Mercurius");
		OptionOn("What");
		OptionOn("Roberta");
		OptionOn("Exit");
	}

	/// <summary>
	/// The visible menu is saved before it is hidden, so MercuriusAnswer can restore it. The three
	/// replies only change the player's wording.
	/// </summary>
	private void MercuriusChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Mercurius1");
		OptionOn("Mercurius2");
		OptionOn("Mercurius3");
	}

	private IEnumerator OptionMercurius(IDialogOption option)
	{
		yield return C.Roberta.Say("Of course! Just because I'm cleaning the floor that probably means I have nothing better to do than give you directions.", 2);
		MercuriusChoice();
		yield return E.Break;
	}

	private IEnumerator OptionMercurius1(IDialogOption option)
	{
		yield return MercuriusAnswer();
		yield return E.Break;
	}

	private IEnumerator OptionMercurius2(IDialogOption option)
	{
		yield return MercuriusAnswer();
		yield return E.Break;
	}

	private IEnumerator OptionMercurius3(IDialogOption option)
	{
		yield return MercuriusAnswer();
		yield return E.Break;
	}

	/// <summary>
	/// Shared ending for all three replies. It restores the saved menu and then turns off
	/// Mercurius, so the restored set does not offer the same question again.
	/// </summary>
	private IEnumerator MercuriusAnswer()
	{
		yield return C.Roberta.Say("Don't worry. In fact, I have nothing better to do. First room on the right. The hotel only has two rooms so it's difficult to miss.", 3);
		D.Current.LoadLastVisibleOptions();
		OptionOff("Mercurius");
	}

	/// <summary>
	/// What is replaced by Help, so Help can only be reached after asking What.
	/// </summary>
	private IEnumerator OptionWhat(IDialogOption option)
	{
		yield return C.Roberta.Say("I'm working on the thermonuclear fusion of the atom. What does it look like?", 4);
		yield return C.Roberta.Say("I'm cleaning the blood off the floor.", 5);
		OptionOff("What");
		OptionOn("Help");
		yield return E.Break;
	}

	private IEnumerator OptionHelp(IDialogOption option)
	{
		yield return C.Roberta.Say("Sure! You probably know how to do my job much better than I do myself, so it's not offensive at all.", 6);
		yield return C.Roberta.Say("I've actually been trying to get these damned stains off the floor all night.", 7);
		yield return C.Roberta.Say("So I will gladly accept any help you can offer.", 8);
		OptionOff("Help");
		yield return E.Break;
	}

	private IEnumerator OptionRoberta(IDialogOption option)
	{
		yield return C.Roberta.Say("I can tell you about my PhD in Philosophy and how it turned out it's worth nothing once you step into America.", 9);
		yield return C.Roberta.Say("But it's not a pretty story. Maybe some other time. I have a lot of cleaning to do.", 10);
		OptionOff("Roberta");
		yield return E.Break;
	}

	/// <summary>
	/// The farewell also depends on gender. After it, the dialog stops and the zoom is reset.
	/// </summary>
	private IEnumerator OptionExit(IDialogOption option)
	{
		if (Globals.IsMale())
		{
			yield return C.Roberta.Say("See you later, sir.", 11);
		}
		else
		{
			yield return C.Roberta.Say("See you later, madam.", 12);
		}
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
