/*
 * Runs the conversation with Jack: OnStart registers every option by id, swaps in other wording
 * when Globals.Character is "Matt", then greets and sets which options show. Each Option<Id>
 * coroutine plays Jack's lines and then switches options on or off, so what the player can pick
 * next depends on the previous choice. The vampires, factions and help branches save the visible
 * options before they narrow them, and a back option or QuestAccept restores that saved set. The
 * help branch ends by adding the SkillBooks quest and removing Help for good.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class DialogTalkToJack : DialogTreeScript<DialogTalkToJack> 
{
	IEnumerator OnStart()
	{
		// Each option gets an id, text from SystemText.Localize (the number is the text's
		// localization id) and sometimes a talk prefix name. OptionOn, OptionOff and the matching
		// Option<Id> coroutine all refer to the option by that id.
		D.Current.SetDialogOption("Intro1", SystemText.Localize("Hi Jack, nice to meet you.", 1073), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("Fuck off! I'm outta here.", 1074), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Doing", SystemText.Localize("What are you doing here?", 1607), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Note", SystemText.Localize("I've read the note. What now?", 1608), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Now", SystemText.Localize("What am I supposed to do now?", 1609), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Vampires", SystemText.Localize("Tell me more about the vampires of Santa Monica.", 1610));
		D.Current.SetDialogOption("Delacroix", SystemText.Localize("Delacroix.", 1918));
		D.Current.SetDialogOption("Tess", SystemText.Localize("Tess.", 1919));
		D.Current.SetDialogOption("Juliette", SystemText.Localize("Juliette.", 1920));
		D.Current.SetDialogOption("Thung", SystemText.Localize("Thung.", 1921));
		D.Current.SetDialogOption("VampiresBack", SystemText.Localize("That's enough for now.", 1922), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Factions", SystemText.Localize("Tell me more about the factions.", 1611));
		D.Current.SetDialogOption("Logia", SystemText.Localize("The Logia of Traditions.", 1075), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("BloodCult", SystemText.Localize("The Blood Cult.", 1076), GlobalScript.TalkPrefix.Surprise.ToString());
		D.Current.SetDialogOption("Apostates", SystemText.Localize("The Apostates.", 1077), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("FactionsBack", SystemText.Localize("That's enough politics for now.", 1923), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Help", SystemText.Localize("Can I help you with something?", 1612), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Help1", SystemText.Localize("Can I bring you something to eat, maybe?", 1081), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Help2", SystemText.Localize("Do you have any errand I could run for you?", 1082), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Help3", SystemText.Localize("You're babysitting a vampire in a motel room. You REALLY need some help.", 1083), GlobalScript.TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Quest1", SystemText.Localize("Of course! I'll do my best.", 1090), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Quest2", SystemText.Localize("I'll see what I can do.", 1091), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Quest3", SystemText.Localize("Nah, it seems like a total waste of time.", 1092), GlobalScript.TalkPrefix.Angry.ToString());
		// The farewell text comes from Globals.GetRandomBye, not from a fixed localized string.
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

		// Only the Text of options already registered is replaced, so ids, visibility and handlers
		// stay the same for both characters. Options not listed here, such as the Vampires and
		// Factions sub-options, keep their default wording.
		if (Globals.Character == "Matt")
		{
			(D.Current.GetOption("Intro1") as DialogOption).Text = SystemText.Localize("Hello Jackal, it's nice that you have the ability to talk.", 1071);
			(D.Current.GetOption("Intro2") as DialogOption).Text = SystemText.Localize("What?! I'm no more!", 1072);
			(D.Current.GetOption("Doing") as DialogOption).Text = SystemText.Localize("What are you doing here, little Jackal?", 1600);
			(D.Current.GetOption("Note") as DialogOption).Text = SystemText.Localize("I've found the words of the Philosopher. Now what?", 1601);
			(D.Current.GetOption("Now") as DialogOption).Text = SystemText.Localize("Can you see my future as I see yours?", 1602);
			(D.Current.GetOption("Vampires") as DialogOption).Text = SystemText.Localize("Tell me about the saints in the city.", 1603);
			(D.Current.GetOption("Factions") as DialogOption).Text = SystemText.Localize("Tell me about politics.", 1604);
			(D.Current.GetOption("Help") as DialogOption).Text = SystemText.Localize("How can I summon the Jackals aid?", 1605);
			(D.Current.GetOption("Help1") as DialogOption).Text = SystemText.Localize("You belly is hungry maybe?", 1078);
			(D.Current.GetOption("Help2") as DialogOption).Text = SystemText.Localize("Are you running against my errand?", 1079);
			(D.Current.GetOption("Help3") as DialogOption).Text = SystemText.Localize("You're a vampire babysitter in a motel room. Are you crazier than me?", 1080);
			(D.Current.GetOption("Quest1") as DialogOption).Text = SystemText.Localize("You can bet on the 32.", 1087);
			(D.Current.GetOption("Quest2") as DialogOption).Text = SystemText.Localize("I can't say nothing more than a bark in the dark.", 1088);
			(D.Current.GetOption("Quest3") as DialogOption).Text = SystemText.Localize("All roads leading to hell say nay.", 1089);
			(D.Current.GetOption("Exit") as DialogOption).Text = SystemText.Localize("I am gone already.", 1606);
		}

		// On the first showing, Intro narrows the options to the two intro answers. On later
		// showings HelloAgain only greets, and the options stay as the last conversation left
		// them.
		if (D.Current.FirstTimeShown)
			yield return Intro();
		else
			yield return HelloAgain();

		// This runs after Intro or HelloAgain, so the HideAllOptions inside Intro cannot hide it
		// again. Because it is checked on every start, Note comes back while the hotspot's
		// UseCount stays above zero, even after OptionNote turned it off.
		if (R.Apartment101.GetHotspot("Note").UseCount > 0)
			OptionOn("Note");

		yield return E.Break;
	}

	/// <summary>
	/// Public, unlike the option handlers; OnStart calls it only on the first showing. The player
	/// must answer with Intro1 or Intro2 before any other option appears.
	/// </summary>
	public IEnumerator Intro()
	{
		// AnimPrefix is set before a line and cleared right after, so later lines play with the
		// default prefix.
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Hey kiddo, my name's Jack. Delacroix sent me to help you settle in your new apartment.", 2);

		C.Jack.AnimPrefix = "";
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		yield return E.Break;
	}

	public IEnumerator HelloAgain()
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("How you doin', kiddo?", 1);

		C.Jack.AnimPrefix = "";
	}

	/// <summary>
	/// The extra line plays only for the "Matt" character. Both characters then reach IntroChoice,
	/// and the conversation stays open.
	/// </summary>
	IEnumerator OptionIntro1(IDialogOption option)
	{
		if (Globals.Character == "Matt")
		{
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("Ha ha! You're a bit gaga, are you? That's gonna be fun...", 3);
			C.Jack.AnimPrefix = "";
		}

		yield return C.Jack.Say("Well, I'll be around if you need me, all right?", 4);
		IntroChoice();
		yield return E.Break;
	}

	/// <summary>
	/// Ends with the same line as Intro1, but Stop closes the conversation. IntroChoice has already
	/// run, so the next conversation opens with Doing, Now and Exit visible.
	/// </summary>
	IEnumerator OptionIntro2(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Ha ha! You have balls, that's for sure. I'll let you be.", 5);
		C.Jack.AnimPrefix = "";
		yield return C.Jack.Say("Well, I'll be around if you need me, all right?", 4);
		IntroChoice();
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Hides everything, including the intro answers, and leaves Doing, Now and Exit visible.
	/// </summary>
	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Doing");
		OptionOn("Now");
		OptionOn("Exit");
	}

	/// <summary>
	/// Removes itself and unlocks the Vampires and Factions branches.
	/// </summary>
	IEnumerator OptionDoing(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("I'm your vampire babysitter! Ha ha ha! Just kidding.", 6);

		C.Jack.AnimPrefix = "";
		yield return C.Jack.Say("Delacroix sent me to help you start off on your right foot in Santa Monica.", 7);

		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Jack.Say("Also you have to follow his direct orders so I can't let you out until you've read the note on your desk.", 8);

		C.Jack.AnimPrefix = "";
		OptionOff("Doing");
		OptionOn("Vampires");
		OptionOn("Factions");
		yield return E.Break;
	}

	IEnumerator OptionNote(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Ha ha! I dunno, kid. Go out a see the world for yourself! I'll be here if you need some advice later on.", 9);

		C.Jack.AnimPrefix = "";
		OptionOff("Note");
		yield return E.Break;
	}

	/// <summary>
	/// The "Matt" character gets an extra reply first. Choosing this option removes it and unlocks
	/// Help.
	/// </summary>
	IEnumerator OptionNow(IDialogOption option)
	{
		if (Globals.Character == "Matt")
			yield return C.Jack.Say("What? No, man. I can't see your future but I can give you some free advice.", 10);

		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Explore the city, meet the locals, learn your ropes. Have some fun, kiddo! I'm sure you'll find something to do.", 11);

		C.Jack.AnimPrefix = "";
		OptionOff("Now");
		OptionOn("Help");
		yield return E.Break;
	}

	/// <summary>
	/// Saves the current options before showing the sub-menu, so VampiresBack can restore them.
	/// Tess, Juliette and Thung appear only while the BernardThung quest is held; Delacroix and
	/// VampiresBack always appear.
	/// </summary>
	IEnumerator OptionVampires(IDialogOption option)
	{
		yield return C.Jack.Say("Who do you want to talk about?", 12);

		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Delacroix");

		if (Globals.HasQuest(GlobalScript.Quests.BernardThung))
		{
			OptionOn("Tess");
			OptionOn("Juliette");
			OptionOn("Thung");
		}
		OptionOn("VampiresBack");

		yield return E.Break;
	}

	/// <summary>
	/// Leaves the options unchanged, so any character entry can be asked again until VampiresBack
	/// is chosen.
	/// </summary>
	IEnumerator OptionDelacroix(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Ha ha! The all mighty king Delacroix. He's the vampire in charge of the city.", 13);

		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Jack.Say("Or at least he pretends to be. Delacroix is at the same time a tyrant and a puppet in the hands of the Logia.", 14);

		C.Jack.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OptionTess(IDialogOption option)
	{
		yield return C.Jack.Say("Tess Voermann is the owner of the Madhouse club and one of the most influential vampires in the city.", 15);

		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("She has her hands in almost every dirty business of Santa Monica.", 16);

		C.Jack.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OptionJuliette(IDialogOption option)
	{
		yield return C.Jack.Say("Juliette is Tess's twin sister and a hell of a character of her own.", 17);

		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Words don't do justice with Juliette so you better pay her a visit at the Madhouse club and see for yourself.", 18);

		C.Jack.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OptionThung(IDialogOption option)
	{
		yield return C.Jack.Say("Bernard Thung is a sneaky sewer rat. Never met the guy in person so I don't have much to say about him.", 19);
		yield return E.Break;
	}

	/// <summary>
	/// Restores the set saved in OptionVampires, which includes Vampires itself.
	/// </summary>
	IEnumerator OptionVampiresBack(IDialogOption option)
	{
		D.Current.LoadLastVisibleOptions();
		yield return E.Break;
	}

	/// <summary>
	/// Same save, hide and restore pattern as OptionVampires, but with four options that always
	/// appear.
	/// </summary>
	IEnumerator OptionFactions(IDialogOption option)
	{
		yield return C.Jack.Say("Sure. Politics. Ask away.", 20);

		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Logia");
		OptionOn("BloodCult");
		OptionOn("Apostates");
		OptionOn("FactionsBack");
		yield return E.Break;
	}

	IEnumerator OptionLogia(IDialogOption option)
	{
		yield return C.Jack.Say("The Logia is the rightious owner of the vampire traditions, the rules that govern all civilized vampires.", 21);

		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Jack.Say("They are obsessed with law and order, but often it's all just a cover for their absurd conspiracies.", 22);

		C.Jack.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OptionBloodCult(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Jack.Say("The Cult is like a sect of blood-thirsty vampires worshipping chaos, blood and destruction.", 23);

		C.Jack.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OptionApostates(IDialogOption option)
	{
		yield return C.Jack.Say("The Apostates are the misfits of the vampire society. They claim that all vampires are created equal.", 24);

		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Which makes a lot of sense when you're losing the war against the other two factions.", 25);

		C.Jack.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OptionFactionsBack(IDialogOption option)
	{
		D.Current.LoadLastVisibleOptions();
		yield return E.Break;
	}

	/// <summary>
	/// The saved set still includes Help, because it was visible when chosen. Help1–Help3 have no
	/// back option, so the only way out is through QuestExplain and QuestAccept.
	/// </summary>
	IEnumerator OptionHelp(IDialogOption option)
	{
		yield return C.Jack.Say("Whaddaya mean?", 26);

		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Help1");
		OptionOn("Help2");
		OptionOn("Help3");
		yield return E.Break;
	}

	/// <summary>
	/// Help1, Help2 and Help3 differ only in Jack's first line, and all three continue into
	/// QuestExplain.
	/// </summary>
	IEnumerator OptionHelp1(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Maybe not in a literal sense but... yeah, I could use some food for thought.", 27);

		C.Jack.AnimPrefix = "";
		yield return QuestExplain();
		yield return E.Break;
	}

	IEnumerator OptionHelp2(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Ha! Maybe you're right... and there's an errand you could do for me.", 28);

		C.Jack.AnimPrefix = "";
		yield return QuestExplain();
		yield return E.Break;
	}

	IEnumerator OptionHelp3(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Ha! You're right! I'm paying a high price for the mistakes I made in the past.", 29);

		C.Jack.AnimPrefix = "";
		yield return C.Jack.Say("But I can't complain. I'm as happy as a bloodsucker can be.", 30);
		yield return QuestExplain();
		yield return E.Break;
	}

	/// <summary>
	/// HideAllOptions runs here without another save. The snapshot taken in OptionHelp is therefore
	/// still the one QuestAccept restores.
	/// </summary>
	IEnumerator QuestExplain()
	{
		yield return C.Jack.Say("You know, I'm building a collection of self-improvement books.", 31);
		yield return C.Jack.Say("If you happen to stumble upon one of them, bring it to me and I'll be eternally grateful.", 32);

		D.Current.HideAllOptions();
		OptionOn("Quest1");
		OptionOn("Quest2");
		OptionOn("Quest3");
		yield return E.Break;
	}

	/// <summary>
	/// Quest1 and Quest2 play the same line, with id 33.
	/// </summary>
	IEnumerator OptionQuest1(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Great! Just bring me the books and I'll tell you if they're the ones I'm looking for.", 33);

		C.Jack.AnimPrefix = "";
		yield return QuestAccept();
		yield return E.Break;
	}

	IEnumerator OptionQuest2(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Great! Just bring me the books and I'll tell you if they're the ones I'm looking for.", 33);

		C.Jack.AnimPrefix = "";
		yield return QuestAccept();
		yield return E.Break;
	}

	/// <summary>
	/// LoadLastVisibleOptions brings back the pre-Help set, which contains Help. OptionOffForever
	/// is called after that restore so Help does not reappear. Stop then closes the conversation.
	/// </summary>
	IEnumerator QuestAccept()
	{
		Globals.AddQuest(GlobalScript.Quests.SkillBooks);
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Help");
		Stop();

		yield return E.Break;
	}

	/// <summary>
	/// Like the other two answers, this one ends in QuestAccept, so the quest is added and Help is
	/// removed here as well.
	/// </summary>
	IEnumerator OptionQuest3(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Jack.Say("All right. You brought it up in the first place, remember?", 34);

		C.Jack.AnimPrefix = "";
		yield return QuestAccept();
		yield return E.Break;
	}

	/// <summary>
	/// Resets the dialog zoom here; OnStop resets it as well.
	/// </summary>
	IEnumerator OptionExit(IDialogOption option)
	{
		C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Jack.Say("Alright! See you around.", 35);

		C.Jack.AnimPrefix = "";
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	/// <summary>
	/// Zoom is reset here too, so stops that do not go through OptionExit, such as in Intro2 or
	/// QuestAccept, also reset it.
	/// </summary>
	public IEnumerator OnStop()
	{
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

}
