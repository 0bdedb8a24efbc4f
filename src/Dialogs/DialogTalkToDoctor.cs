/*
 * Runs the conversation with the doctor. OnStart registers every option and switches Laxatives on
 * once the laxatives item has ever been collected. It then either greets the player for the first
 * time and shows Sick and Exit, or gives a shorter greeting. Sick opens four symptom answers,
 * Sick4 unlocks Sick5, and Sick5 hands the player one laxative with a Use animation and stops the
 * dialog. OnStop resets the dialog zoom when the dialog stops, which covers the Sick5 ending as
 * well as Exit.
 */
using PowerTools;
using PowerTools.Quest;
using PowerScript;
using System.Collections;
using System.Collections.Generic;

public class DialogTalkToDoctor : DialogTreeScript<DialogTalkToDoctor>
{
	public IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Sick", SystemText.Localize("I feel really sick, doctor.", 1492), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Sick1", SystemText.Localize("I don't sleep by night.", 1493), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Sick2", SystemText.Localize("I can't eat food.", 1494), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Sick3", SystemText.Localize("I can't touch sunlight.", 1495), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Sick4", SystemText.Localize("My heart has stopped.", 1496), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Sick5", SystemText.Localize("I might be a vampire, doc.", 1497), GlobalScript.TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Laxatives", SystemText.Localize("Can I kill a human with laxatives?", 1499), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		
		// Checked on every start before the greeting; on the first meeting IntroChoice runs
		// afterwards and its HideAllOptions hides Laxatives again.
		if (I.Laxatives.EverCollected) OptionOn("Laxatives");

		// Only the first meeting calls IntroChoice; later visits get just the shorter greeting.
		if (D.TalkToDoctor.FirstTimeShown)
		{
			yield return C.Doctor.Say("Hi, my name's doctor Smith.", 0);
			yield return C.Doctor.Say("How can I help you?", 1);
			IntroChoice();
		}
		else {
			yield return C.Doctor.Say("Hi, again. How can I help you?", 2);
		}
		yield return E.Break;
	}

	/// <summary>
	/// Hides every option, then shows only Sick and Exit as the opening menu.
	/// </summary>
	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Sick");
		OptionOn("Exit");
	}

	/// <summary>
	/// Hides itself and reveals the four symptoms, each of which hides itself once it is answered.
	/// </summary>
	IEnumerator OptionSick(IDialogOption option)
	{
		yield return C.Doctor.Say("What are your symptoms?", 3);
		OptionOff("Sick");
		OptionOn("Sick1");
		OptionOn("Sick2");
		OptionOn("Sick3");
		OptionOn("Sick4");
		yield return E.Break;
	}

	IEnumerator OptionSick1(IDialogOption option)
	{
		yield return C.Doctor.Say("That's a pretty common problem. Don't you worry, there are plenty of remedies for insomnia.", 4);
		OptionOff("Sick1");
		yield return E.Break;
	}

	IEnumerator OptionSick2(IDialogOption option)
	{
		yield return C.Doctor.Say("Well, that's a bit more problematic. But don't you worry, there are plenty of remedies for anorexia.", 5);
		OptionOff("Sick2");
		yield return E.Break;
	}

	IEnumerator OptionSick3(IDialogOption option)
	{
		yield return C.Doctor.Say("It's not very common, but it happens... Don't worry, there are some remedies for skin hypersensitivity.", 6);
		OptionOff("Sick3");
		yield return E.Break;
	}

	/// <summary>
	/// Sick4 is the gate to Sick5: answering it reveals the vampire confession.
	/// </summary>
	IEnumerator OptionSick4(IDialogOption option)
	{
		yield return C.Doctor.Say("Err... That's certainly odd...", 7);
		yield return C.Doctor.Say("But I'm sure we can find a remedy for that too!", 8);
		OptionOff("Sick4");
		OptionOn("Sick5");
		yield return E.Break;
	}

	/// <summary>
	/// The player's Use animation plays before I.Laxatives.Add(1) gives one laxative; Stop then
	/// ends the dialog without returning to the menu, and the zoom is reset by OnStop rather than
	/// here.
	/// </summary>
	IEnumerator OptionSick5(IDialogOption option)
	{
		yield return C.Doctor.Say("It certainly looks like a complex medical problem.", 9);
		yield return C.Doctor.Say("Let me see...", 10);
		yield return C.Doctor.Say("Maybe this pills help you to regain some strength.", 11);
		yield return C.Doctor.Say("It won't turn you back into a human, but at least your bowels will be better.", 12);
		yield return C.Player.PlayAnimation("Use");
		I.Laxatives.Add(1);
		yield return C.Player.Say("Thank you, doctor. ", 346);
		
		OptionOff("Sick5");
		Stop();
		yield return E.Break;
	}

	IEnumerator OptionRatPoison(IDialogOption option)
	{
		yield return C.Doctor.Say("Well, rat poison is a strong chemical. A small dose of rat poison will get you stomach pain, but not death.", 13);
		yield return C.Doctor.Say("However, don't try to make a mojito with rat poison or you'll end up running to the toilet all night long.", 14);
		OptionOffForever("RatPoison");
		yield return E.Break;
	}

	/// <summary>
	/// OptionOffForever removes this question once it is answered, unlike the OptionOff used for
	/// the symptoms.
	/// </summary>
	IEnumerator OptionLaxatives(IDialogOption option)
	{
		yield return C.Doctor.Say("Laxatives are meant to get your vowels moving. A big dose of laxatives might get you stomach pain, but not death.", 15);
		yield return C.Doctor.Say("However, don't try to make a margarita with laxatives or your guests will end up running to the toilet all night long.", 16);
		OptionOffForever("Laxatives");
		yield return E.Break;
	}

	IEnumerator OptionSleepingPills(IDialogOption option)
	{
		yield return C.Doctor.Say("Sleeping pill are meant to get you sleeping.", 17);
		yield return C.Doctor.Say("You're not going to kill a character with sleeping pills in a graphic adventure.", 18);
		yield return C.Doctor.Say("But don't try it in the real world. It's a party pooper.", 19);
		OptionOffForever("SleepingPills");
		yield return E.Break;
	}

	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Doctor.Say("Bye.", 20);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	/// <summary>
	/// Runs when the dialog stops, so paths that call Stop without resetting the zoom, such as
	/// OptionSick5, still have it reset.
	/// </summary>
	public IEnumerator OnStop()
	{
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
