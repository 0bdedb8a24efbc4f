/*
 * Runs the conversation with Miss Webster as a tree of named options. Each start re-registers
 * every option's localized text and talk mood. The first showing reveals only the intro options,
 * and each handler (named Option plus the option id) hides or reveals others, so the menu grows as
 * topics are used. Persuade and Intimidate are skill-gated entries that each save the menu, show
 * four replies, and, on any reply, restore it, retire the confrontation options and end the talk.
 * The public Give methods are separate scenes for handing her items.
 */
using System.Collections;
using PowerScript;
using PowerTools.Quest;

public class DialogTalkToMissWebster : DialogTreeScript<DialogTalkToMissWebster>
{
	public IEnumerator OnStart()
	{
		// Options are re-registered on every start, so text changes apply at once, while
		// visibility carries over from earlier talks. The third argument sets the player's talk
		// animation prefix for that line.
		D.Current.SetDialogOption("Intro1", SystemText.Localize("Do you need help, madam?", 1741), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("What are you doing in a place like this?", 1742), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("How was Santa Monica different in your times?", 1743), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Help", SystemText.Localize("Maybe I can help you find what you need.", 1744), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Leave", SystemText.Localize("The pawnshop owner wants you to leave.", 1745), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Persuade", SystemText.Localize("(Persuasion) Your husband's watch is not in this store.", 1746), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Persuade1", SystemText.Localize("Your husband's watch is already sold. I'm sorry.", 1128), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Persuade2", SystemText.Localize("Your watch has never been in this store, madam. It's in your home.", 1129), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Persuade3", SystemText.Localize("Your husband's watch was melt to cover some golden platter.", 1130), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Persuade4", SystemText.Localize("Your watch is in another castle!", 1131), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intimidate", SystemText.Localize("(Intimidate) It's time for you to leave. Or die.", 1747), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate1", SystemText.Localize("It's time for you to leave, madam!", 1132), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intimidate2", SystemText.Localize("Go home, gramma! You're not welcome here anymore.", 1133));
		D.Current.SetDialogOption("Intimidate3", SystemText.Localize("Don't make me yell again, gramma. Leave. Now.", 1134), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate4", SystemText.Localize("Scoot! And never come back!", 1135), GlobalScript.TalkPrefix.Blood.ToString());
		// The farewell text comes from GetRandomBye on each start, so it can differ between
		// conversations.
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		// Only the very first showing resets visibility to the intro set; later starts keep
		// whatever earlier choices left on or off.
		if (D.Current.FirstTimeShown) MissWebsterChoice();
		// Both the quest and the skill flag are checked on every start, so getting the quest
		// through Help, or a skill later, shows these options the next time the player talks to
		// her.
		if (Globals.HasQuest(GlobalScript.Quests.MissWebster))
		{
			if (Globals.SkillPersuade) OptionOn("Persuade");
			if (Globals.SkillIntimidate) OptionOn("Intimidate");
		}
		yield return C.MissWebster.Say("Yeeees?", 0);
		yield return E.Break;
	}
	
	void MissWebsterChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		OptionOn("Exit");
	}
	
	/// <summary>
	/// Saving has to come before hiding: after HideAllOptions nothing is visible, so the saved set
	/// would be empty and LoadLastVisibleOptions in PersuadeSuccess would bring back an empty menu.
	/// </summary>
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
	/// Shared outcome of all four Persuade replies. The saved top-level menu is restored first so
	/// the submenu entries disappear, then Persuade, Intimidate and Leave are retired for good and
	/// Stop ends the conversation after she has walked out.
	/// </summary>
	IEnumerator PersuadeSuccess()
	{
		yield return C.MissWebster.Say("Oh dear! What a shame!", 14);
		yield return C.MissWebster.Say("Well, at least I can go home at last.", 15);
		yield return C.MissWebster.GetScript<CharacterMissWebster>().MissWebsterLeaves();
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Persuade");
		OptionOffForever("Intimidate");
		OptionOffForever("Leave");
		Stop();
		yield return E.Break;
	}
	
	/// <summary>
	/// Same save, hide and show pattern as PersuadeChoice, so IntimidateSuccess can restore the
	/// top-level menu.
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
	/// Same outcome as PersuadeSuccess with a shorter reaction. Both paths retire the same three
	/// options, so whichever succeeds first also shuts off the other.
	/// </summary>
	IEnumerator IntimidateSuccess()
	{
		yield return C.MissWebster.Say("Oh dear! I'd better be going then.", 16);
		yield return C.MissWebster.GetScript<CharacterMissWebster>().MissWebsterLeaves();
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Intimidate");
		OptionOffForever("Persuade");
		OptionOffForever("Leave");
		Stop();
		yield return E.Break;
	}
	
	/// <summary>
	/// The reply depends on IsMale, then the option turns itself off so it can be asked only once.
	/// </summary>
	IEnumerator OptionIntro1(IDialogOption option)
	{
		if (Globals.IsMale())
		{
			yield return C.MissWebster.Say("Oh no! I'm just browsing, son. Don't worry, I can manage myself, thank you.", 1);
		}
		else
		{
			yield return C.MissWebster.Say("Oh no! I'm just browsing, darling. Don't worry, I can manage myself, thank you.", 2);
		}
		OptionOff("Intro1");
		yield return E.Break;
	}
	
	/// <summary>
	/// Asking this unlocks SantaMonica, so the topics have to be raised in the order Intro2 then
	/// SantaMonica.
	/// </summary>
	IEnumerator OptionIntro2(IDialogOption option)
	{
		yield return C.MissWebster.Say("Oh! I'm just browsing. This convenience store... and the whole city... they were very different in my times.", 3);
		if (Globals.IsMale())
		{
			yield return C.MissWebster.Say("But don't worry, son. I can manage myself.", 4);
		}
		else
		{
			yield return C.MissWebster.Say("But don't worry, darling. I can manage myself.", 5);
		}
		OptionOff("Intro2");
		OptionOn("SantaMonica");
		yield return E.Break;
	}
	
	IEnumerator OptionSantaMonica(IDialogOption option)
	{
		yield return C.MissWebster.Say("The city was cleaner and quieter. You could walk the streets peacefully.", 6);
		yield return C.MissWebster.Say("Now it's all noise and pollution. Even this store is almost unrecognizable.", 7);
		yield return C.MissWebster.Say("Where's Mr. Huggle? I may need his assistance...", 8);
		if (Globals.HasQuest(GlobalScript.Quests.MissWebster))
		{
			OptionOn("Help");
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// Adds the MissWebster quest. That is the condition OnStart checks before showing Persuade and
	/// Intimidate, so the skill options only appear in a later conversation.
	/// </summary>
	IEnumerator OptionHelp(IDialogOption option)
	{
		if (Globals.IsMale())
		{
			yield return C.MissWebster.Say("Oh! Would you be so kind, son?", 9);
		}
		else
		{
			yield return C.MissWebster.Say("Oh! Would you be so kind, darling?", 10);
		}
		yield return C.MissWebster.Say("I need to find my husband's watch. It's a beautiful, golden watch. He left it when he went to the war.", 11);
		Globals.AddQuest(GlobalScript.Quests.MissWebster);
		OptionOff("Help");
		yield return E.Break;
	}
	
	/// <summary>
	/// This option is not turned off here, so it stays available and can be picked again.
	/// </summary>
	IEnumerator OptionLeave(IDialogOption option)
	{
		if (Globals.IsMale())
		{
			yield return C.MissWebster.Say("Can't hear you, son!", 12);
		}
		else
		{
			yield return C.MissWebster.Say("Can't hear you, darling!", 13);
		}
		yield return E.Break;
	}

	/// <summary>
	/// Public scene for handing over the wrong watch. AnimPrefix is set before the player's line
	/// and cleared right after, so the mood affects only that line. No item is removed and she
	/// stays.
	/// </summary>
	public IEnumerator GiveWatch()
	{
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("I found your husband's watch! More or less...", 458);
		C.Player.AnimPrefix = "";
		yield return C.MissWebster.Say("Oh dear! I'm afraid it's not the watch of my husband.", 18);
		yield return C.MissWebster.Say("This watch is not golden and it's pretty ugly.", 19);
		yield return E.Break;
	}
	
	/// <summary>
	/// Removes one GoldenWatch from the inventory before her reply, then runs her leaving scene.
	/// </summary>
	public IEnumerator GiveGoldenWatch()
	{
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("I found your husband's watch! As good as new.", 459);
		C.Player.AnimPrefix = "";
		C.Player.PlayAnimation("Use");
		I.GoldenWatch.Remove(1);
		yield return C.MissWebster.Say("Oh dear! Is that so?", 20);
		yield return C.MissWebster.Say("I can go home at last!", 21);
		yield return C.MissWebster.GetScript<CharacterMissWebster>().MissWebsterLeaves();
		yield return E.Break;
	}
	
	/// <summary>
	/// Uses up one IntoxicatedBirthdayCake. The stomach sound plays between her eating and her last
	/// line, and then she leaves.
	/// </summary>
	public IEnumerator GiveIntoxicatedBirthdayCake()
	{
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("Happy birthday, Miss Webster! With all my poisonous love.", 465);
		C.Player.AnimPrefix = "";
		C.Player.PlayAnimation("Use");
		I.IntoxicatedBirthdayCake.Remove(1);
		yield return C.MissWebster.Say("Oh dear! I forgot about my birthday...", 24);
		yield return C.MissWebster.Say("That's so sweet of you!", 25);
		yield return C.MissWebster.Say("*YUMMY* *YUMMY*", 26);
		SystemAudio.Play("StomachGrowl");
		yield return C.MissWebster.Say("Oh my! I must go to the toilet! Now!", 27);
		yield return C.MissWebster.GetScript<CharacterMissWebster>().MissWebsterLeaves();
		yield return E.Break;
	}
	
	/// <summary>
	/// Persuade itself stays visible when the menu is saved. PersuadeSuccess then retires it for
	/// good.
	/// </summary>
	IEnumerator OptionPersuade(IDialogOption option)
	{
		yield return C.Player.Say("Your husband's watch is not in this store.", 362);
		PersuadeChoice();
		yield return E.Break;
	}
	
	/// <summary>
	/// All four persuasion replies differ only in text; each gives the same success.
	/// </summary>
	IEnumerator OptionPersuade1(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionPersuade2(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionPersuade3(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionPersuade4(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionIntimidate(IDialogOption option)
	{
		yield return C.Player.Say("It's time for you to leave. Or die.", 363);
		IntimidateChoice();
		yield return E.Break;
	}
	
	/// <summary>
	/// As with persuasion, every intimidation reply leads to the same success.
	/// </summary>
	IEnumerator OptionIntimidate1(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionIntimidate2(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionIntimidate3(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionIntimidate4(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}
	
	/// <summary>
	/// Zoom is reset here after Stop, and OnStop resets it too, so leaving by Exit or by any other
	/// stop ends with the zoom reset.
	/// </summary>
	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.MissWebster.Say("Goodbye, dear.", 17);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
	
	public IEnumerator OnStop()
	{
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
	
	IEnumerator Option2(IDialogOption option)
	{
		yield return E.Break;
	}
	
	IEnumerator Option15(IDialogOption option)
	{		
		yield return E.Break;
	}
}
