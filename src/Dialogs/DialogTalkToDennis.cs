/*
 * Runs a conversation with Dennis. OnStart registers every option, including a male or female
 * wording of Persuade1, and turns on the Claire, Intimidate and Persuade options when the Claire
 * quest and the matching skills are present. The first showing plays a warning and offers three
 * Intro replies, all of which lead through IntroAnswer into the main menu built by DennisChoice.
 * Intimidate, Persuade and Bribe each save the current menu and show four lines that all succeed.
 * The matching Success coroutine restores the saved menu, calls HelpClaire to advance the Claire
 * quest and close those routes, then ends the talk. Sale, Astrolite and Mercurius are side
 * branches.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;
using UnityEngine;
using System.Runtime.CompilerServices;

public class DialogTalkToDennis : DialogTreeScript<DialogTalkToDennis>
{
	IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Intro1", SystemText.Localize("We're clear.", 1471), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("Totally clear.", 1472), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intro3", SystemText.Localize("What if I fork you first?", 1473), GlobalScript.TalkPrefix.Blood.ToString());		
		D.Current.SetDialogOption("Sale", SystemText.Localize("What do you have for sale?", 1474), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Astrolite", SystemText.Localize("I'm here for the Astrolite.", 1475));
		D.Current.SetDialogOption("Mercurius", SystemText.Localize("I'm here for Mercurius.", 1476));
		D.Current.SetDialogOption("Mercurius1", SystemText.Localize("It looks like he got beaten to death by some thugs, but otherwise he is great.", 1477), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Claire", SystemText.Localize("Do you know Claire?", 1478), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intimidate", SystemText.Localize("(Intimidate) I'm here for Claire. Let's make some things absolutely clear.", 1479), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate1", SystemText.Localize("Now you listen to me, muffin-sucker! Let Claire go!", 1035), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate2", SystemText.Localize("Shut up and listen or I'll have to crunch you like a filthy cockroach.", 1036), GlobalScript.TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Intimidate3", SystemText.Localize("Are you deaf or something? Don't make me kill you, you piece of shit!", 1037), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate4", SystemText.Localize("Let's talk. And you better follow my words very freaking carefully.", 1038), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Persuade", SystemText.Localize("(Persuasion) Let's talk about Claire.", 1480), GlobalScript.TalkPrefix.Smile.ToString());

		// Persuade1 is registered under the same name either way; only its wording follows the
		// player's gender from IsMale.
		if (QuestScript.Globals.IsMale())
		{
			D.Current.SetDialogOption("Persuade1", SystemText.Localize("Let's talk from businessman to businessman.", 1916), GlobalScript.TalkPrefix.Smile.ToString());
		}
		else
		{
			D.Current.SetDialogOption("Persuade1", SystemText.Localize("Let's talk from businessman to businesswoman.", 1917), GlobalScript.TalkPrefix.Smile.ToString());
		}

		D.Current.SetDialogOption("Persuade2", SystemText.Localize("You know what happens when a pimp gets caught by the police?", 1039), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Persuade3", SystemText.Localize("You're doing nasty things to Claire and my associates might not like it.", 1040), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Persuade4", SystemText.Localize("Selling drugs is one thing. But selling people... that's a terrible sin.", 1041));
		D.Current.SetDialogOption("Bribe1", SystemText.Localize("Here's a monetary compensation for your troubles with Claire.", 1042));
		D.Current.SetDialogOption("Bribe2", SystemText.Localize("I know I can buy your services. How much for leaving Claire alone?", 1043), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Bribe3", SystemText.Localize("Quid pro quo, my friend. I give you cash and you forget about Claire.", 1044), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Bribe4", SystemText.Localize("Let me bribe you a little. Then you must forget about Claire. Forever.", 1045), GlobalScript.TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Exit", QuestScript.Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

		// These Claire options are turned on at every start while the quest is held, so they
		// appear on return visits. On the first showing, IntroChoice hides them again until
		// DennisChoice re-applies the same checks.
		if (QuestScript.Globals.HasQuest(GlobalScript.Quests.Claire))
		{
			OptionOn("Claire");
			if (QuestScript.Globals.SkillIntimidate)
			{
				OptionOn("Intimidate");
			}
			if (QuestScript.Globals.SkillPersuade)
			{
				OptionOn("Persuade");
			}
		}

		if (D.Current.FirstTimeShown)
		{
			yield return C.Dennis.Say( "Before we get into business, let's keep all things clear.", 6);
			yield return C.Dennis.Say( "If you cross me, I'll fork you. If you call the cops about me, I'll fork you. And if you're a cop, I'll fork you even harder.", 7);
			yield return C.Dennis.Say( "Are we clear?", 8);
			IntroChoice();
		}
		else if (I.SkillBribe.Active)
		{
			yield return QuestScript.E.Break;
		}
		else
		{
			yield return C.Dennis.Say( "Hey, you're back. What are you buying, honey?", 9);
		}
		yield return QuestScript.E.Break;
	}

	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		OptionOn("Intro3");
	}

	void DennisChoice()
	{
		// Builds the main menu from scratch after the intro: Sale, Mercurius and Exit every time,
		// plus the Claire options under the same quest and skill tests as OnStart.
		D.Current.HideAllOptions();
		OptionOn("Sale");
		OptionOn("Mercurius");
		OptionOn("Exit");
		if (QuestScript.Globals.HasQuest(GlobalScript.Quests.Claire))
		{
			OptionOn("Claire");
			if (QuestScript.Globals.SkillIntimidate) OptionOn("Intimidate");
			if (QuestScript.Globals.SkillPersuade) OptionOn("Persuade");
		}
	}

	void IntimidateChoice()
	{
		// Saving before hiding lets IntimidateSuccess restore the main menu with
		// LoadLastVisibleOptions. The four Intimidate lines differ only in text, since each one
		// calls IntimidateSuccess.
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Intimidate1");
		OptionOn("Intimidate2");
		OptionOn("Intimidate3");
		OptionOn("Intimidate4");
	}

	IEnumerator IntimidateSuccess()
	{
		yield return C.Player.Say("If you cross Claire, I'll fork you.", 335);
		yield return C.Player.Say("If you think about Claire, I'll fork you.", 336);
		yield return C.Player.Say("And if you ever pimp again, I'll fork you even harder.", 337);
		yield return C.Player.Say("Are we absolutely clear?", 338);
		yield return C.Dennis.Say("Yeah... I'm sorry! It won't happen again, I swear.", 19);
		yield return C.Player.Say("All right.", 339);
		// The restore must come before HelpClaire. The saved menu still has Claire, Intimidate and
		// Persuade, and HelpClaire's OptionOffForever calls then switch them off on top of it.
		D.Current.LoadLastVisibleOptions();
		HelpClaire();
		Stop();
		yield return QuestScript.E.Break;
	}
	
	void PersuadeChoice()
	{
		// Same save-then-hide pattern as IntimidateChoice; PersuadeSuccess restores this saved
		// menu.
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Persuade1");
		OptionOn("Persuade2");
		OptionOn("Persuade3");
		OptionOn("Persuade4");
	}
	
	IEnumerator PersuadeSuccess()
	{
		yield return C.Player.Say("You're a smart businessman. And Claire has become a problem more than a resource.", 341);
		yield return C.Player.Say("Let her go and you'll save yourself a ton of time and headaches. Which, as you know, are no good for business.", 342);
		yield return C.Dennis.Say("Mmmm... maybe you're right...", 20);
		yield return C.Player.Say("You know I'm right.", 343);
		D.Current.LoadLastVisibleOptions();
		HelpClaire();
		Stop();
		yield return QuestScript.E.Break;
	}
	
	/// <summary>
	/// Public, unlike the other submenu builders, so it can be reached from outside this class as
	/// well as from OptionBribe. It saves the menu for BribeSuccess to restore.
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

	IEnumerator BribeSuccess()
	{
		yield return C.Player.Say("Wouldn't it be perfect for both parties? You forget about Claire, and I forget about the fact that I've bribed you.", 345);
		yield return C.Dennis.Say("That sounds certainly interesting. Okay, I'll forget about Claire for that amount.", 21);
		// As in IntimidateSuccess, this restores the menu first and lets HelpClaire close the
		// Claire routes. Stop then ends the conversation, and OnStop resets the zoom.
		D.Current.LoadLastVisibleOptions();
		HelpClaire();
		Stop();
		yield return QuestScript.E.Break;
	}

	/// <summary>
	/// Shared outcome of all three routes. OptionClaire normally adds Claire_1, so it is added here
	/// only when missing, which covers a player who went straight to intimidation, persuasion or
	/// bribery; Claire_2 is added every time. The Claire, Intimidate and Persuade options are then
	/// switched off for good.
	/// </summary>
	public void HelpClaire()
	{
		if (!QuestScript.Globals.HasQuest(GlobalScript.Quests.Claire_1))
		{
			QuestScript.Globals.AddQuest(GlobalScript.Quests.Claire_1);
		}
		QuestScript.Globals.AddQuest(GlobalScript.Quests.Claire_2); 
		
		OptionOffForever("Persuade");
		OptionOffForever("Intimidate");
		OptionOffForever("Claire");
	}

	/// <summary>
	/// All three Intro answers converge here; Intro3 only adds an extra line before it.
	/// </summary>
	public IEnumerator IntroAnswer()
	{
		yield return C.Dennis.Say( "Let's get down to business, shall we?", 10);
		DennisChoice();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntro1(IDialogOption option)
	{
		yield return IntroAnswer();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntro2(IDialogOption option)
	{
		yield return IntroAnswer();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntro3(IDialogOption option)
	{
		yield return C.Dennis.Say( "He he! I'd really like to see that one coming.", 11);
		yield return IntroAnswer();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionSale(IDialogOption option)
	{
		yield return C.Dennis.Say( "The catalogue's wide and extensive. We sell all kinds of drugs, traditional and synthetic.", 12);
		yield return C.Dennis.Say( "We also cook some medicines and chemical explosives, if that's your kind of thing.", 13);
		// Sale is a one-time question that unlocks Astrolite in its place.
		OptionOff("Sale");
		OptionOn("Astrolite");
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionAstrolite(IDialogOption option)
	{
		yield return C.Dennis.Say( "Ooh! Great choice! If you liked TNT, you're gonna love Astrolite. It's powerful as hell.", 14);
		// Makes the scene's Astrolite hotspot clickable. The option itself stays on, so asking
		// again just repeats the line and sets the flag again.
		QuestScript.Hotspot("Astrolite").Clickable = true;
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionMercurius(IDialogOption option)
	{
		yield return C.Dennis.Say( "Uh yeah! Our beloved friend Mercurius. I do know him. How's he holding up?", 15);
		// Mercurius turns itself off and opens the follow-up Mercurius1, which then turns itself
		// off, so this branch runs once.
		OptionOff("Mercurius");
		OptionOn("Mercurius1");
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionMercurius1(IDialogOption option)
	{
		yield return C.Dennis.Say( "I hope he recovers soon. It was a pleasure doing business with him.", 16);
		yield return C.Dennis.Say( "Send him my regards when you see him. He, he.", 17);
		OptionOff("Mercurius1");
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionClaire(IDialogOption option)
	{
		yield return C.Dennis.Say( "Claire? Yeah, that whore used to work for me not so long ago.", 18);
		// Asking about Claire is one-time and records Claire_1, which HelpClaire later checks
		// before adding it again.
		OptionOffForever("Claire");

		QuestScript.Globals.AddQuest(GlobalScript.Quests.Claire_1);
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntimidate(IDialogOption option)
	{
		yield return C.Player.Say("Let's make some things absolutely clear.", 334);
		// IntimidateChoice saves the menu that is visible now, including Intimidate itself, before
		// showing the four lines.
		IntimidateChoice();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntimidate1(IDialogOption option)
	{
		// All four Intimidate options run the same IntimidateSuccess, so the pick never changes
		// the outcome.
		yield return IntimidateSuccess();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntimidate2(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntimidate3(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionIntimidate4(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return QuestScript.E.Break;
	}
	
	IEnumerator OptionPersuade(IDialogOption option)
	{
		yield return C.Player.Say("Let's talk about Claire.", 340);
		PersuadeChoice();
		yield return QuestScript.E.Break;
	}
	
	/// <summary>
	/// As with Intimidate, every Persuade option ends in PersuadeSuccess.
	/// </summary>
	IEnumerator OptionPersuade1(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return QuestScript.E.Break;
	}
	
	IEnumerator OptionPersuade2(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return QuestScript.E.Break;
	}
	
	IEnumerator OptionPersuade3(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return QuestScript.E.Break;
	}
	
	IEnumerator OptionPersuade4(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionBribe(IDialogOption option)
	{
		yield return C.Player.Say("Let's make some sort of economic arrangement about Claire.", 344);
		BribeChoice();
		yield return QuestScript.E.Break;
	}

	/// <summary>
	/// Every Bribe option ends in BribeSuccess.
	/// </summary>
	IEnumerator OptionBribe1(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionBribe2(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionBribe3(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionBribe4(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Dennis.Say( "See you soon, honey.", 22);
		Stop();
		QuestScript.Globals.ResetDialogZoom();
		yield return QuestScript.E.Break;
	}

	/// <summary>
	/// Exit resets the zoom directly after Stop; this handler also resets it, which covers the
	/// Success coroutines that end with Stop alone.
	/// </summary>
	public IEnumerator OnStop()
	{
		QuestScript.Globals.ResetDialogZoom();
		yield return QuestScript.E.Break;
	}
}
