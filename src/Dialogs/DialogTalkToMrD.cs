/*
 * Runs the conversation with the gallery doorman. On the first showing only Noir and Exit are
 * visible. Each Noir answer hides its own option and reveals the next one; Noir2 also opens
 * Gallery, and Gallery opens Why. The four Bribe replies come from BribeChoice, which saves the
 * visible menu, hides it and shows them. Any bribe goes through BribeSuccess, which restores the
 * menu, opens the gallery through the doorman's character script and stops the conversation.
 */
using System.Collections;
using PowerScript;
using PowerTools.Quest;

public class DialogTalkToMrD : DialogTreeScript<DialogTalkToMrD>
{
	public IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Noir", SystemText.Localize("What is this place?", 1758), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Noir1", SystemText.Localize("No, I mean what is this particular place?", 1759), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Noir2", SystemText.Localize("Ok, I give up. What's the name of the building behind you?", 1760));
		D.Current.SetDialogOption("Noir3", SystemText.Localize("Are you happy now?", 1761), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Noir4", SystemText.Localize("You're not a man of too many words, are you?", 1762), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Gallery", SystemText.Localize("Can I enter the gallery?", 1763));
		D.Current.SetDialogOption("Alpha", SystemText.Localize("I'm here on behalf of Alpha, can I enter now?", 1764), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Why", SystemText.Localize("Why are you here?", 1765), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Bribe1", SystemText.Localize("Let's say I give a very generous tip.", 1136), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Bribe2", SystemText.Localize("This pack of Benjamin Franklins are going to sleep in your pocket.", 1137), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Bribe3", SystemText.Localize("Consider it a small token of my appreciation. In cash, of course.", 1138));
		D.Current.SetDialogOption("Bribe4", SystemText.Localize("Being a doorman must be very tiring. Here, a tip for all your efforts.", 1139), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		// Here the greeting plays before the first-time visibility setup, so all registered
		// options still exist when it is spoken.
		yield return C.MrD.Say("Good evening.", 0);
		if (D.Current.FirstTimeShown) MrDChoice();
		yield return E.Break;
	}

	void MrDChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Noir");
		OptionOn("Exit");
	}
	
	/// <summary>
	/// Public, so code outside this dialog can open the bribe submenu. Saving before hiding keeps
	/// the top-level menu for LoadLastVisibleOptions in BribeSuccess.
	/// </summary>
	public void BribeChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Bribe1");
		OptionOn("Bribe2");
		OptionOn("Bribe3");
		OptionOn("Bribe4");
	}
	
	/// <summary>
	/// The Noir options form a chain: Noir, Noir1, Noir2, Noir3, Noir4. Each one hides itself and
	/// reveals the next, so only one of them is visible at a time.
	/// </summary>
	IEnumerator OptionNoir(IDialogOption option)
	{
		yield return C.MrD.Say("Santa Monica.", 1);
		OptionOff("Noir");
		OptionOn("Noir1");
		yield return E.Break;
	}
	
	IEnumerator OptionNoir1(IDialogOption option)
	{
		yield return C.MrD.Say("Main street.", 2);
		OptionOff("Noir1");
		OptionOn("Noir2");
		yield return E.Break;
	}
	
	/// <summary>
	/// This branch point also reveals Gallery, so Gallery can be asked only after the building's
	/// name has been given.
	/// </summary>
	IEnumerator OptionNoir2(IDialogOption option)
	{
		yield return C.MrD.Say("Gallery Noir.", 3);
		OptionOff("Noir2");
		OptionOn("Noir3");
		OptionOn("Gallery");
		yield return E.Break;
	}
	
	IEnumerator OptionNoir3(IDialogOption option)
	{
		yield return C.MrD.Say("Yes.", 4);
		OptionOff("Noir3");
		OptionOn("Noir4");
		yield return E.Break;
	}
	
	IEnumerator OptionNoir4(IDialogOption option)
	{
		yield return C.MrD.Say("Nope.", 5);
		OptionOff("Noir4");
		yield return E.Break;
	}
	
	/// <summary>
	/// Turns itself off and unlocks Why.
	/// </summary>
	IEnumerator OptionGallery(IDialogOption option)
	{
		yield return C.MrD.Say("No.", 6);
		OptionOff("Gallery");
		OptionOn("Why");
		yield return E.Break;
	}
	
	/// <summary>
	/// Hides itself after one use.
	/// </summary>
	IEnumerator OptionAlpha(IDialogOption option)
	{
		yield return C.MrD.Say("Alpha who?", 7);
		yield return C.MrD.Say("No.", 8);
		OptionOff("Alpha");
		yield return E.Break;
	}
	
	/// <summary>
	/// Never turned off, so it can be asked again and again.
	/// </summary>
	IEnumerator OptionWhy(IDialogOption option)
	{
		yield return C.MrD.Say("It's a private event.", 9);
		yield return C.MrD.Say("Only for the rich and famous.", 10);
		yield return C.MrD.Say("You're not either of those.", 11);
		yield return E.Break;
	}
	
	IEnumerator OptionBribe(IDialogOption option)
	{
		yield return C.MrD.Say("I'm listening.", 12);
		BribeChoice();
		yield return E.Break;
	}
	
	/// <summary>
	/// All four bribe replies differ only in text; each goes straight to BribeSuccess.
	/// </summary>
	IEnumerator OptionBribe1(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionBribe2(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionBribe3(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionBribe4(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}
	
	/// <summary>
	/// The top-level menu is restored before the gallery-opening scene runs, so the bribe entries
	/// are gone by then. Stop ends the conversation afterwards.
	/// </summary>
	IEnumerator BribeSuccess()
	{
		yield return C.MrD.Say("Very generous.", 13);
		D.Current.LoadLastVisibleOptions();
		yield return C.MrD.GetScript<CharacterMrD>().NoirGalleryOpen();
		Stop();
	}
	
	/// <summary>
	/// Resets the zoom after stopping; OnStop does the same for other ways the dialog can end.
	/// </summary>
	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.MrD.Say("Bye.", 14);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
	
	public IEnumerator OnStop()
	{
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
