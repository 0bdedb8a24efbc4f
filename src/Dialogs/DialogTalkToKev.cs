/*
 * Runs a conversation in which the character C.Kev blocks the player's way, built on
 * PowerTools.Quest's DialogTreeScript, where each OptionX coroutine runs when the option with id X
 * is picked. OnStart registers every option text and mood prefix, then decides what is shown: the
 * base menu from KevChoice on the first showing, plus Intimidate and Seduce when the Astrolite
 * quest is held and the matching skill flag is set. Intimidate and Seduce each open a sub-menu by
 * saving and hiding the visible options. Every sub-choice ends in the matching success coroutine,
 * which moves C.Kev out through CharacterKev, restores the saved menu and removes the bargaining
 * options. Other branches end the talk with Stop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerTools;
using PowerTools.Quest;

using DialogArg = PowerTools.Quest.IDialogOption;
using PowerScript;

public class DialogTalkToKev : DialogTreeScript<DialogTalkToKev>
{
	/// <summary>
	/// Options are registered on every start, and their visibility is decided afterwards. The third
	/// argument is a talk-animation prefix such as Confused or Angry, taken from
	/// GlobalScript.TalkPrefix.
	/// </summary>
	IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Who", SystemText.Localize("Excuse me, who are you exactly?", 1671), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Dennis", SystemText.Localize("I'm looking for Dennis.", 1672));
		D.Current.SetDialogOption("Dennis1", SystemText.Localize("Listen, I know Dennis is in here. He's expecting me.", 1673), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Dennis2", SystemText.Localize("Sure, go ask him if you want. I can wait here.", 1674), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Dennis3", SystemText.Localize("Didn't he tell you? I'm here to discuss some business.", 1675), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Buy", SystemText.Localize("I'm here to buy you know what.", 1676), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Van", SystemText.Localize("Is that cool van yours?", 1677), GlobalScript.TalkPrefix.Smile.ToString());

		D.Current.SetDialogOption("Intimidate", SystemText.Localize("(Intimidate) You're running out of my patience! Let. Me. In.", 1678), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate1", SystemText.Localize("You heard me. Scoot or I'll break your skull.", 1110), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate2", SystemText.Localize("It's your last chance. Move away or suffer the consequences.", 1111));
		D.Current.SetDialogOption("Intimidate3", SystemText.Localize("You're gonna taste your own baseball bat!", 1112), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate4", SystemText.Localize("Are you deaf? Let me in, you little prick. Let me in!", 1113), GlobalScript.TalkPrefix.Blood.ToString());

		D.Current.SetDialogOption("Seduce", SystemText.Localize("(Seduction) Maybe we can find some kind of... arrangement.", 1679), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Seduce1", SystemText.Localize("You know, the kind of arrangement where we get closer and sexy.", 1114), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Seduce2", SystemText.Localize("Aren't you lonely all by yourself? I can make you sweet company. *WINK*", 1115), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Seduce3", SystemText.Localize("You're so strong and handsome. I wanna eat you all, sweetheart!", 1116), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Seduce4", SystemText.Localize("Come closer, big boy. I want to show you something...", 1117), GlobalScript.TalkPrefix.Blood.ToString());

		// The Exit text comes from Globals.GetRandomBye, so its wording can change from one start
		// to the next.
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

		// The base menu is rebuilt only on the first showing. On later starts the visibility left
		// by earlier conversations stays, so options that were turned off stay hidden.
		if (D.Current.FirstTimeShown) KevChoice();

		// This is checked on every start, after KevChoice, so the skill options also appear on
		// repeat visits. The OptionOffForever calls in the success coroutines are what keep them
		// away after a win.
		if (Globals.HasQuest(GlobalScript.Quests.Astrolite))
		{
			if (Globals.SkillIntimidate) OptionOn("Intimidate");
			if (Globals.SkillSeduce) OptionOn("Seduce");
		}

		// The greeting plays on every start, once the menu is set up.
		yield return C.Kev.Say("Hey! Step back! This is private property!", 9);

		yield return E.Break;
	}

	/// <summary>
	/// Hides everything first, so only Who and Exit remain, plus Dennis and Buy when the Astrolite
	/// quest is held.
	/// </summary>
	void KevChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Who");
		if (Globals.HasQuest(GlobalScript.Quests.Astrolite))
		{
			OptionOn("Dennis");
			OptionOn("Buy");
		}
		OptionOn("Exit");
	}

	/// <summary>
	/// The current visible set is saved before it is hidden, so IntimidateSuccess can bring it back
	/// with LoadLastVisibleOptions. SeduceChoice follows the same pattern.
	/// </summary>
	void IntimidateChoice()
    {
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Intimidate1");
		OptionOn("Intimidate2");
		OptionOn("Intimidate3");
		OptionOn("Intimidate4");
	}

	/// <summary>
	/// Shared ending for all four Intimidate sub-options. The saved menu is loaded first and only
	/// then are the options turned off. If Intimidate, Dennis or Buy were visible when the menu was
	/// saved, the restored set still contains them.
	/// </summary>
	IEnumerator IntimidateSuccess()
    {
		yield return C.Kev.Say("Alright, alright. There's no need to make a scene out of it.", 16);
		yield return C.Kev.Say("I'll let you in.", 17);
		C.Kev.GetScript<CharacterKev>().KevMovesOut();
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Intimidate");
		OptionOffForever("Seduce");
		OptionOffForever("Dennis");
		OptionOffForever("Buy");
		Stop();
		yield return E.Break;
    }

	void SeduceChoice()
    {
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Seduce1");
		OptionOn("Seduce2");
		OptionOn("Seduce3");
		OptionOn("Seduce4");
	}

	IEnumerator SeduceSuccess()
    {
		yield return C.Kev.Say("You mean?... *CHUCKLES*", 18);
		// The smile prefix is meant only for the player's next line. It is cleared right after, so
		// later lines use the default animation.
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("I really mean it.", 358);
		C.Player.AnimPrefix = "";
		yield return C.Kev.Say("Uh! *CHUCKLES* That's awesome...", 19);
		C.Kev.GetScript<CharacterKev>().KevMovesOut();
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Intimidate");
		OptionOffForever("Seduce");
		OptionOffForever("Dennis");
		OptionOffForever("Buy");
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Shared refusal used by the Dennis2, Dennis3 and Buy branches. Because it calls Stop, each of
	/// those branches ends the conversation.
	/// </summary>
	IEnumerator KevFuckOff()
    {
		yield return C.Kev.Say("No way! Who do you think you are? Get outta my sight already!", 10);
		Stop();
		yield return E.Break;
	}

    IEnumerator OptionWho(DialogArg option)
	{
		yield return C.Kev.Say("I'm Kev and this is private property! Turn around and scoot before I lose my nerve!", 11);
		OptionOff("Who");
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Starts the Dennis chain. Dennis leads to Dennis1, which offers Dennis2 and Dennis3. Either
	/// of those turns both off and ends in the refusal.
	/// </summary>
	IEnumerator OptionDennis(DialogArg option)
    {
		yield return C.Kev.Say("There's no Dennis here! Scoot!", 12);
		OptionOff("Dennis");
		OptionOn("Dennis1");
		// The talk ends here, but Dennis1 stays on for the next start.
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Unlike OptionDennis, this does not call Stop, so the player picks Dennis2 or Dennis3 in the
	/// same conversation.
	/// </summary>
	IEnumerator OptionDennis1(DialogArg option)
    {
		yield return C.Kev.Say("What? He's expecting YOU?", 13);
		yield return C.Kev.Say("Nah, you just don't look like the kind of client of Dennis.", 14);
		OptionOff("Dennis1");
		OptionOn("Dennis2");
		OptionOn("Dennis3");
		yield return E.Break;
	}

	IEnumerator OptionDennis2(DialogArg option)
    {
		OptionOff("Dennis2");
		OptionOff("Dennis3");
		yield return KevFuckOff();
		yield return E.Break;
	}

	IEnumerator OptionDennis3(DialogArg option)
	{
		OptionOff("Dennis2");
		OptionOff("Dennis3");
		yield return KevFuckOff();
		yield return E.Break;
	}

	IEnumerator OptionBuy(DialogArg option)
    {
		OptionOff("Buy");
		yield return KevFuckOff();
		yield return E.Break;
    }

	IEnumerator OptionVan(DialogArg option)
    {
		yield return C.Kev.Say("Cool, isn't it? Yeah, the old volkswagen is the best for catching good waves in the bay.", 15);
		OptionOff("Van");
		yield return E.Break;
    }

	/// <summary>
	/// Sets the angry prefix before the player's line. This coroutine does not clear it afterwards.
	/// </summary>
	IEnumerator OptionIntimidate(DialogArg option)
    {
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Player.Say("Let. Me. In.", 356);
		IntimidateChoice();
		yield return E.Break;
    }

    /// <summary>
    /// All four Intimidate sub-options lead to the same success. The choice only changes which line
    /// is shown.
    /// </summary>
    IEnumerator OptionIntimidate1(DialogArg option)
    {
        yield return IntimidateSuccess();
        yield return E.Break;
    }

    IEnumerator OptionIntimidate2(DialogArg option)
    {
        yield return IntimidateSuccess();
        yield return E.Break;
    }

    IEnumerator OptionIntimidate3(DialogArg option)
    {
        yield return IntimidateSuccess();
        yield return E.Break;
    }

    IEnumerator OptionIntimidate4(DialogArg option)
    {
		yield return IntimidateSuccess();
		yield return E.Break;
	}

	IEnumerator OptionSeduce(DialogArg option)
	{
		yield return C.Player.Say("What do you think, honey?", 357);
		SeduceChoice();
		yield return E.Break;
	}

	/// <summary>
	/// As with Intimidate, every Seduce sub-option ends in SeduceSuccess.
	/// </summary>
	IEnumerator OptionSeduce1(DialogArg option)
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

    IEnumerator OptionSeduce2(DialogArg option)
    {
        yield return SeduceSuccess();
        yield return E.Break;
    }

    IEnumerator OptionSeduce3(DialogArg option)
    {
        yield return SeduceSuccess();
        yield return E.Break;
    }

    IEnumerator OptionSeduce4(DialogArg option)
    {
        yield return SeduceSuccess();
        yield return E.Break;
    }

		/// <summary>
		/// Ends the talk and resets the dialog zoom directly, as OnStop also does.
		/// </summary>
		IEnumerator OptionExit(DialogArg option)
	{
		yield return C.Kev.Say("At last! Don't come back!", 20);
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

	IEnumerator Option12(DialogArg option)
	{
		yield return E.Break;
	}
}
