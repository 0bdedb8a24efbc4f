/*
 * Runs the conversation with the detective as a branching option tree. OnStart registers every
 * option's text and talk prefix, then plays either the first-meeting intro or a short greeting.
 * The intro offers three opening lines that all lead to the same reply, which swaps them for the
 * main menu of Doing, Investigation, SantaMonica and Exit. Asking about the investigation unlocks
 * Clues and Help, and Help then unlocks Victim, so each answer opens the next question while
 * hiding the one just asked. Exit ends the dialog and resets the dialog zoom.
 */
using PowerTools;
using PowerTools.Quest;
using PowerScript;
using System.Collections;
using System.Collections.Generic;

public class DialogTalkToDetective : DialogTreeScript<DialogTalkToDetective>
{
	public IEnumerator OnStart()
	{
		// The third argument picks a talk prefix by the name of a GlobalScript.TalkPrefix value;
		// options registered without it, such as Investigation and Help, pass none. Which options
		// are visible is switched later by IntroChoice, DetectiveChoice and the handlers' OptionOn
		// and OptionOff calls.
		D.Current.SetDialogOption("Intro1", SystemText.Localize("I'm here on behalf of the local police.", 1032), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("Oh! Sorry, the cops outside just let me in.", 1033), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Intro3", SystemText.Localize("I'm authorized to be here. Who's in charge here?", 1034), GlobalScript.TalkPrefix.Angry.ToString());
		
		D.Current.SetDialogOption("Doing", SystemText.Localize("What are you doing here?", 1449), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Investigation", SystemText.Localize("What's the current state of the investigation?", 1450));
		D.Current.SetDialogOption("Clues", SystemText.Localize("Which clues?", 1451), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Help", SystemText.Localize("What can I do to help?", 1452));
		
		D.Current.SetDialogOption("Victim", SystemText.Localize("Tell me about the victim.", 1453));
		D.Current.SetDialogOption("VictimName", SystemText.Localize("I think I've found the victim's name.", 1454), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("VictimOrigin", SystemText.Localize("I think I've found the victim's origin.", 1455));
		D.Current.SetDialogOption("VictimDeath", SystemText.Localize("I think I've found the cause of death.", 1458), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("VictimMurderer", SystemText.Localize("I think I've found who were the murderers.", 1457), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1456), GlobalScript.TalkPrefix.Smile.ToString());
		// Exit's text comes from Globals.GetRandomBye, so it is chosen again each time OnStart
		// runs rather than fixed.
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

		// FirstTimeShown picks the branch: the first meeting plays Intro and its three-way choice,
		// while later meetings get only a one-line greeting and call neither IntroChoice nor
		// DetectiveChoice.
		if (D.Current.FirstTimeShown)
		{
			yield return Intro();
		}
		else 
		{
			yield return C.Detective.Say("Evening.", 0);
		}
		yield return E.Break;
	}

	/// <summary>
	/// HideAllOptions runs first so that no main-menu option stays visible beside the three opening
	/// lines.
	/// </summary>
	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		OptionOn("Intro3");
	}

	/// <summary>
	/// Hides everything, including the intro lines, then shows the four base questions; Clues, Help
	/// and Victim are added only later, by OptionInvestigation and OptionHelp.
	/// </summary>
	void DetectiveChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Doing");
		OptionOn("Investigation");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}

	/// <summary>
	/// Ends by calling IntroChoice, so after this line the player must pick one of Intro1 to
	/// Intro3.
	/// </summary>
	public IEnumerator Intro()
	{
		yield return C.Detective.Say("Hey! What do yo think you're doing here? This is a crime scene!", 1);
		IntroChoice();
		yield return E.Break;
	}

	/// <summary>
	/// All three intro choices share IntroAnswer, so the choice changes only the player's line and
	/// talk prefix, not the outcome.
	/// </summary>
	IEnumerator OptionIntro1(IDialogOption option)
	{
		yield return IntroAnswer();
		yield return E.Break;
	}
	IEnumerator OptionIntro2(IDialogOption option)
	{
		yield return IntroAnswer();
		yield return E.Break;
	}
	IEnumerator OptionIntro3(IDialogOption option)
	{
		yield return IntroAnswer();
		yield return E.Break;
	}
	/// <summary>
	/// Shared reply to every intro line; calling DetectiveChoice at the end replaces the intro
	/// options with the main menu, so no second intro line can be picked.
	/// </summary>
	public IEnumerator IntroAnswer()
	{
		yield return C.Detective.Say("Oh! For god's sake, I can't believe it.", 2);
		yield return C.Detective.Say("Quit the bullshit and join the freaking party.", 3);
		yield return C.Detective.Say("Who cares?", 4);
		DetectiveChoice();
		yield return E.Break;
	}

	IEnumerator OptionDoing(IDialogOption option)
	{
		yield return C.Detective.Say("I'm the main detective assigned to this case. The questions is what are YOU doing here?", 5);
		yield return C.Detective.Say("But since we're not making any progress... let's just roll with it.", 6);
		// Only this question is hidden; the other main-menu questions stay available.
		OptionOff("Doing");
		yield return E.Break;
	}

	IEnumerator OptionInvestigation(IDialogOption option)
	{
		yield return C.Detective.Say("We've established a couple of obvious facts. The victim is dead. And it seems that the body has been burned to the ground.", 7);
		yield return C.Detective.Say("There are other clues that are a bit more... difficult to put into the official report.", 8);
		// First step of a chain: hiding Investigation and revealing Clues and Help means those two
		// can be asked only after this answer.
		OptionOff("Investigation");
		OptionOn("Clues");
		OptionOn("Help");
		yield return E.Break;
	}

	IEnumerator OptionClues(IDialogOption option)
	{
		yield return C.Detective.Say("Go ahead and take a look for yourself. I've never seen such a thing in my whole life...", 9);
		OptionOff("Clues");
		yield return E.Break;
	}

	IEnumerator OptionHelp(IDialogOption option)
	{
		yield return C.Detective.Say("Don't touch anything and try not to ask too many questions.", 10);
		// Help in turn reveals Victim, the last step of the chain Investigation, Help, Victim.
		OptionOff("Help");
		OptionOn("Victim");
		yield return E.Break;
	}

	IEnumerator OptionVictim(IDialogOption option)
	{
		yield return C.Detective.Say("We haven't established the victim's identity yet. The body is all burned out so it could be anyone.", 11);
		OptionOff("Victim");
		yield return E.Break;
	}

	/// <summary>
	/// Each findings handler has the detective react, with the player explaining in three of them,
	/// and then removes its option with OptionOffForever instead of the OptionOff used by the base
	/// questions.
	/// </summary>
	IEnumerator OptionVictimName(IDialogOption option)
	{
		yield return C.Detective.Say("Oh! That's actually quite useful...", 12);
		yield return C.Detective.Say("The name if the victim is Marian.", 13);
		OptionOffForever("VictimName");
		yield return E.Break;
	}

	IEnumerator OptionVictimOrigin(IDialogOption option)
	{
		yield return C.Detective.Say("Really?", 14);
		yield return C.Player.Say("The victim is a just regular human. She had food in her fridge, instead of blood. How could she be a vampire, right?", 330);
		yield return C.Detective.Say("Oh! You're right! That makes a lot of sense...", 15);
		OptionOffForever("VictimOrigin");
		yield return E.Break;
	}
	
	IEnumerator OptionVictimDeath(IDialogOption option)
	{
		yield return C.Detective.Say("Really?", 16);
		yield return C.Player.Say("The victim was burned with gasoline while sleeping.", 331);
		yield return C.Detective.Say("Fantastic! That sounds a lot better than our initial theories...", 17);
		OptionOffForever("VictimDeath");
		yield return E.Break;
	}
	
	IEnumerator OptionVictimMurderer(IDialogOption option)
	{
		yield return C.Detective.Say("And who might that be?", 18);
		yield return C.Player.Say("The victim was being pursued by a secret society. They believe themselves to be vampire hunters.", 332);
		yield return C.Player.Say("Can you believe it? So they followed a vampiric ritual to make the killing seem more supernatural.", 333);
		yield return C.Detective.Say("Oh! That makes a lot of sense! You have some detective instincts after all.", 19);
		OptionOffForever("VictimMurderer");
		yield return E.Break;
	}

	/// <summary>
	/// SantaMonica never switches itself off, so the directions can be asked for again at any time.
	/// </summary>
	IEnumerator OptionSantaMonica(IDialogOption option)
	{
		yield return C.Detective.Say("You're asking me for freaking directions in the middle of a crime scene?", 20);
		yield return C.Detective.Say("What can I tell you, there's a house on the beach that looks really suspicious.", 21);
		yield return C.Detective.Say("We have some reports pointing to their criminal activities but you know. Things go really slow in the department.", 22);
		yield return C.Detective.Say("The house is past the metal gate on the Santa Monica beach.", 23);
		yield return E.Break;
	}

	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Detective.Say("Later.", 24);
		// Stop ends the dialog tree, and ResetDialogZoom then resets the zoom used during dialogs.
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
