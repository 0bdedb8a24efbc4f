/*
 * Runs the conversation with Jay, who greets the player on every start; only the first start sets
 * the option list. The Intro and Computer options form two chains: each choice turns itself off,
 * turns on the next option in the chain and calls Stop. Each chain therefore moves one step per
 * conversation, and the last Computer step gives the player a skill book. Dennis can be asked
 * once; SantaMonica and Exit stay available.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class DialogTalkToJay : DialogTreeScript<DialogTalkToJay> 
{
	IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Intro1", SystemText.Localize("Hey, what are you doing?", 1622), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("What are you watching?", 1623));
		D.Current.SetDialogOption("Intro3", SystemText.Localize("Aren't you a bit old to watch cartoons?", 1624), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Computer1", SystemText.Localize("I like your computer.", 1625), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Computer2", SystemText.Localize("Do you know much about computers?", 1626));
		D.Current.SetDialogOption("Computer3", SystemText.Localize("Would you teach me to hack into computers?", 1627), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Dennis", SystemText.Localize("Tell me about your boss.", 1628));
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1629));
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

		// The greeting plays on every start. On later starts the options are left as the last
		// conversation set them.
		yield return C.Jay.Say("Hey, wassup!", 1);
		if (D.Current.FirstTimeShown)
			IntroChoice();
		yield return E.Break;
	}

	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Computer1");
		OptionOn("Dennis");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}

	/// <summary>
	/// Intro1 leads to Intro2 and then Intro3. Stop ends the conversation after each step, so the
	/// next question appears only when the conversation is started again.
	/// </summary>
	IEnumerator OptionIntro1(IDialogOption option)
	{
		yield return C.Jay.Say("Shut up. I'm watching TV.", 2);

		OptionOff("Intro1");
		OptionOn("Intro2");
		Stop();
		yield return E.Break;
	}

	IEnumerator OptionIntro2(IDialogOption option)
	{
		yield return C.Jay.Say("Cartoons.", 3);

		OptionOff("Intro2");
		OptionOn("Intro3");
		Stop();
		yield return E.Break;
	}

	IEnumerator OptionIntro3(IDialogOption option)
	{
		yield return C.Jay.Say("Nah, I like cartoons.", 4);

		OptionOff("Intro3");
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Follows the same one-step-per-conversation pattern as the Intro chain: Computer1 leads to
	/// Computer2 and then Computer3.
	/// </summary>
	IEnumerator OptionComputer1(IDialogOption option)
	{
		yield return C.Jay.Say("Yeah, I like it too.", 5);

		OptionOff("Computer1");
		OptionOn("Computer2");
		Stop();
		yield return E.Break;
	}

	IEnumerator OptionComputer2(IDialogOption option)
	{
		yield return C.Jay.Say("Yeah, I'm a big expert.", 6);

		OptionOff("Computer2");
		OptionOn("Computer3");
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// The book is added only after the player's "Use" animation finishes. Turning Computer3 off
	/// means the book is given once, as long as no other code turns the option back on.
	/// </summary>
	IEnumerator OptionComputer3(IDialogOption option)
	{
		yield return C.Jay.Say("Sure, I'll teach you everything I know about computers.", 7);
		yield return C.Jay.Say("Here. All you need is in this book.", 8);

		yield return C.Player.PlayAnimation("Use");
		I.SkillBookHack.Add(1);

		OptionOff("Computer3");
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Removes itself without calling Stop, so the conversation continues with the remaining
	/// options.
	/// </summary>
	IEnumerator OptionDennis(IDialogOption option)
	{
		yield return C.Jay.Say("Dennis is the best.", 9);
		yield return C.Jay.Say("He pays for the weed and we play videogames.", 10);

		OptionOff("Dennis");
		yield return E.Break;
	}

	/// <summary>
	/// Changes no options, so it stays available and can be repeated.
	/// </summary>
	IEnumerator OptionSantaMonica(IDialogOption option)
	{
		yield return C.Jay.Say("You been to the Sunset Diner?", 11);
		yield return C.Jay.Say("They have the best burgers in all Santa Monica.", 12);
		yield return C.Jay.Say("It's at the end of seconds street. Can't miss it.", 13);

		yield return E.Break;
	}

	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Jay.Say("Later.", 14);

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
