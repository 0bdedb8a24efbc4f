/*
 * Runs the conversation with C.Killpatrick, who can hand out a quest and, when the player has the
 * persuasion skill, a database password. OnStart registers all option texts and greets differently
 * on the first showing and on later ones. Only the first showing builds the base menu through
 * KillpatrickChoice. Persuade is turned on at each start when Globals.SkillPersuade is set. Hunter
 * leads to Hunter2, which opens a Quest sub-menu, and Persuade opens its own sub-menu. Both
 * sub-menus save the visible options first. Every sub-choice ends in a shared coroutine that
 * records the outcome, restores the saved options and stops the dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerTools;
using PowerTools.Quest;
using System.Runtime.CompilerServices;

using DialogArg = PowerTools.Quest.IDialogOption;
using PowerScript;

public class DialogTalkToKillpatrick : DialogTreeScript<DialogTalkToKillpatrick>
{
	public IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Bailbonds", SystemText.Localize("Tell me more about the bail bonds business.", 1686));
		D.Current.SetDialogOption("Hunter", SystemText.Localize("Are you a bounty hunter yourself?", 1687), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Hunter2", SystemText.Localize("Tell me more about your bounty hunter.", 1688));
		D.Current.SetDialogOption("Quest1", SystemText.Localize("Of course! I'll bring your hunter back.", 1118), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Quest2", SystemText.Localize("Maybe I can help you find your bounty hunter.", 1119), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Quest3", SystemText.Localize("Whatever.", 1120), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Persuade", SystemText.Localize("(Persuasion) Let's have a talk about your crime database.", 1689), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Persuade1", SystemText.Localize("I wonder what would the police think about a bailbond's crime database?", 1121), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Persuade2", SystemText.Localize("Can I take a peek at your crime database? I'm doing a private investigation.", 1122));
		D.Current.SetDialogOption("Persuade3", SystemText.Localize("I'm a concerned citizen and I wonder why this city has so many crimes.", 1123), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Persuade4", SystemText.Localize("I've heard a lot of rumors about your database. Isn't it a bit illegal?", 1124), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1690));
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

        // The first showing gets the full greeting and the base menu. Later showings keep the
        // visibility left from previous talks.
        if (D.Current.FirstTimeShown)
        {
            yield return C.Killpatrick.Say("Welcome to Arthur Killpatrick's 24 Hour bail bonds. How can I help you?", 3);
			KillpatrickChoice();
        } else {
			yield return C.Killpatrick.Say("Hey, you're back.", 4);
		}
        // Runs on every start, after the menu setup, so Persuade comes back each time until
        // PersuadeSuccess removes it for good.
        if (Globals.SkillPersuade) OptionOn("Persuade");
		yield return E.Break;
	}

	void KillpatrickChoice()
    {
		D.Current.HideAllOptions();
		OptionOn("Bailbonds");
		OptionOn("Hunter");
		OptionOn("SantaMonica");
		OptionOn("Exit");
    }

	/// <summary>
	/// Saves the visible set so that QuestAccepted can put it back.
	/// </summary>
	void QuestChoice()
    {
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Quest1");
		OptionOn("Quest2");
		OptionOn("Quest3");
    }

	/// <summary>
	/// Shared by Quest1 to Quest3, so even the "Whatever" answer accepts the quest. Hunter2 was
	/// visible when the set was saved, so it is turned off after loading; otherwise the restored
	/// menu would show it again.
	/// </summary>
	IEnumerator QuestAccepted()
    {
		yield return C.Killpatrick.Say("Great! I suppose the first place you should look is his apartment in Santa Monica suites.", 13);
		Globals.AddQuest(GlobalScript.Quests.Killpatrick);
		D.Current.LoadLastVisibleOptions();
		OptionOff("Hunter2");
		Stop();
		yield return E.Break;
	}

	void PersuadeChoice()
    {
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Persuade1");
		OptionOn("Persuade2");
		OptionOn("Persuade3");
		OptionOn("Persuade4");
	}

	/// <summary>
	/// Shared by all four Persuade sub-options. The outcome is kept in givesPassword on the
	/// CharacterKillpatrick script. The options are restored before Persuade is removed for good,
	/// so the restored set cannot bring it back.
	/// </summary>
	IEnumerator PersuadeSuccess()
    {
		yield return C.Killpatrick.Say("What?!", 15);
		yield return C.Player.Say("Isn't a crime database supposed to help the common citizen in the task of avoiding dangerous crimes?", 359);
		yield return C.Player.Say("One could argue that hiding a crime database behind a password is almost like a crime in itself...", 360);
		yield return C.Player.Say("What is it hiding, I wonder? Maybe the police has the same reasonable doubt...", 361);
		yield return C.Killpatrick.Say("All right, all right! Here's the pass to the database: 'Crime-Killer85'.", 16);
		yield return C.Killpatrick.Say("Just don't tell the cops, ok?", 17);
		
		C.Killpatrick.GetScript<CharacterKillpatrick>().givesPassword = true;

		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Persuade");
		Stop();
		yield return E.Break;
    }

	/// <summary>
	/// Bailbonds turns itself off after one telling. Hunter, below, replaces itself with Hunter2.
	/// </summary>
	IEnumerator OptionBailbonds(DialogArg option)
	{
		yield return C.Killpatrick.Say("The place's got my name on the front so yeah, I'm in charge of the business.", 5);
		yield return C.Killpatrick.Say("I've been running the bail bonds myself for quite some time now.", 6);
		yield return C.Killpatrick.Say("We're kinda doing a service to the whole society at large, you know. And it's a honest pay for a honest work.", 7);
		OptionOff("Bailbonds");
		yield return E.Break;
	}

	IEnumerator OptionHunter(DialogArg option)
	{
		yield return C.Killpatrick.Say("Oh! You betcha. I used to do some bounty huntin' myself back in the day.", 8);
		yield return C.Killpatrick.Say("Now I'm too old for the nuts and bolts of hunting. So I got a pretty young bounty hunter to do that for me.", 9);
		OptionOff("Hunter");
		OptionOn("Hunter2");
		yield return E.Break;
	}

	/// <summary>
	/// Does not call Stop. Instead, QuestChoice swaps the menu for the three Quest answers.
	/// </summary>
	IEnumerator OptionHunter2(DialogArg option)
	{
		yield return C.Killpatrick.Say("His name's Carlton and he's great at what he does... when he wants to do it. The kid's a bit lazy, you know.", 10);
		yield return C.Killpatrick.Say("I can't seem to find him now, though. And I'm starting to worry.", 11);
		yield return C.Killpatrick.Say("Since I'm stuck here, why don't you go look for him? Just real quick. I'll pay ya for your time.", 12);
		QuestChoice();
		yield return E.Break;
	}

	IEnumerator OptionQuest1(DialogArg option)
	{
		yield return QuestAccepted();
		yield return E.Break;
	}

    IEnumerator OptionQuest2(DialogArg option)
    {
        yield return QuestAccepted();
        yield return E.Break;
    }

    IEnumerator OptionQuest3(DialogArg option)
    {
        yield return QuestAccepted();
        yield return E.Break;
    }

	/// <summary>
	/// Killpatrick's denial plays before the Persuade sub-menu appears.
	/// </summary>
	IEnumerator OptionPersuade(DialogArg option)
    {
		yield return C.Killpatrick.Say("What crime database? What are you talking about?", 14);
		PersuadeChoice();
		yield return E.Break;
	}

	IEnumerator OptionPersuade1(DialogArg option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionPersuade2(DialogArg option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionPersuade3(DialogArg option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionPersuade4(DialogArg option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	/// <summary>
	/// Does not turn itself off, so the player can pick it again.
	/// </summary>
	IEnumerator OptionSantaMonica(DialogArg option)
    {
		yield return C.Killpatrick.Say("What can I tell ya? I'm a central part of the Santa Monica city life.", 18);
		yield return C.Killpatrick.Say("I've devoted more hours to the community than the Hospital Clinic.", 19);
		yield return C.Killpatrick.Say("Have you been to the Hospital Clinic? It's at the end of main street.", 20);
		yield return C.Killpatrick.Say("Doctor Smith is a really nice fella. You should pay him a visit. You don't look too good.", 21);
		yield return E.Break;
    }

    /// <summary>
    /// Ends the talk and resets the dialog zoom directly, as OnStop also does.
    /// </summary>
    IEnumerator OptionExit(DialogArg option)
	{
		yield return C.Killpatrick.Say("See ya.", 22);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	/// <summary>
	/// Runs when the dialog stops and resets the dialog zoom through Globals.
	/// </summary>
	public IEnumerator OnStop()
	{
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
