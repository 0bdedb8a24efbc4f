/*
 * Runs the conversation tree with Juliette and, in its later part, with both Juliette and Tess.
 * OnStart registers every option with its localized text and talk expression, then plays either
 * the intro or a short greeting. The small Choice helpers each hide the whole menu and show one
 * fixed set, so each step swaps the visible options wholesale. Each OptionX coroutine answers the
 * option whose ID follows the prefix, and quest progress is recorded through AddQuest.
 * StartVoermannDilemma is a second entry point: once both sisters have been heard, three
 * resolutions appear, and each ends in CallOffTheFeud, which retires the dilemma options and stops
 * the dialog.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;

public class DialogTalkToJuliette : DialogTreeScript<DialogTalkToJuliette>
{
	/// <summary>
	/// Every option is registered here on each start, including ones that only become visible much
	/// later. The third argument is the talk prefix the player uses for that line; Quest2, Juliette
	/// and Tess get none, so they use the default animation.
	/// </summary>
	public IEnumerator OnStart() 
	{
		D.Current.SetDialogOption("Intro1", SystemText.Localize("Who are you?", 1101), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("Frightening me? I love it!", 1102), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intro3", SystemText.Localize("What is your problem?", 1103), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Who1", SystemText.Localize("And who are you?", 1104), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Who2", SystemText.Localize("You must be Juliette.", 1105), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Who3", SystemText.Localize("I don't have time for this.", 1106), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Feud", SystemText.Localize("I need you to call off the feud with Bernard Thung.", 1659), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Quest1", SystemText.Localize("Consider it done.", 1107), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Quest2", SystemText.Localize("Ok, I'll do it.", 1108));
		D.Current.SetDialogOption("Quest3", SystemText.Localize("Yeah, whatever.", 1109), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Club", SystemText.Localize("Somebody told me your sister is in charge of the Madhouse Club.", 1660), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Dilemma", SystemText.Localize("What's going on here?", 1924), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Juliette", SystemText.Localize("Juliette, tell me your side of things.", 1925));
		D.Current.SetDialogOption("Tess", SystemText.Localize("Tess, tell me your side of things.", 1926));
		D.Current.SetDialogOption("TessWin", SystemText.Localize("Juliette, your sister's right. You have to go.", 1927), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("JulietteWin", SystemText.Localize("Tess, your sister's right. You have to go.", 1928), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("BothWin", SystemText.Localize("You're both right. You're stronger together.", 1929), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Thung", SystemText.Localize("Do you know where is Bernard Thung?", 965), GlobalScript.TalkPrefix.Confused.ToString()); 
		// The goodbye text comes from GetRandomBye, so it can differ between starts.
		D.Current.SetDialogOption("Exit", QuestScript.Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

		// Thung is only offered once BernardThung_2 is active, and CallOffTheFeud is what adds
		// that quest in this tree.
		if(QuestScript.Globals.HasQuest(GlobalScript.Quests.BernardThung_2)) {
			OptionOn("Thung");
		}

		// On the first showing the intro leaves the three Intro options on screen. On later
		// showings only the greeting plays, and no menu helper is called here.
		if (D.Current.FirstTimeShown) 
		{
			yield return Intro();
		}
		else 
		{
			yield return C.Juliette.Say("How you doin', sweety?", 1);
		}

		yield return E.Break;
	}

	/// <summary>
	/// All three Intro options lead to the same IntroAnswer, so the choice only changes the
	/// player's line and expression.
	/// </summary>
	void IntroChoice() 
	{
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		OptionOn("Intro3");
	}

	void WhoChoice() 
	{
		D.Current.HideAllOptions();
		OptionOn("Who1");
		OptionOn("Who2");
		OptionOn("Who3");
	}

	/// <summary>
	/// The visible options are saved before the menu is hidden, so QuestAccepted can restore them
	/// with LoadLastVisibleOptions. Saving after HideAllOptions would record an empty menu.
	/// </summary>
	void QuestChoice() 
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Quest1"); OptionOn("Quest2"); OptionOn("Quest3");
	}
	

	/// <summary>
	/// Main topic menu. OptionFeud and OptionClub each turn their own option off after use, so Exit
	/// is the one option that stays.
	/// </summary>
	void JulietteChoice() 
	{
		D.Current.HideAllOptions();
		OptionOn("Feud");
		OptionOn("Club");
		OptionOn("Exit");
	}

	/// <summary>
	/// Shown only by StartVoermannDilemma. Juliette and Tess feed CheckVoermannSolution, while
	/// Dilemma is flavour and does not count toward it.
	/// </summary>
	void DilemmaChoice() 
	{
		D.Current.HideAllOptions();
		OptionOn("Dilemma");
		OptionOn("Juliette");
		OptionOn("Tess");
	}

	/// <summary>
	/// Reached only through CheckVoermannSolution, after both sides have been heard.
	/// </summary>
	void DilemmaSolutionChoice() 
	{
		D.Current.HideAllOptions();
		OptionOn("JulietteWin");
		OptionOn("TessWin");
		OptionOn("BothWin");
	}

	public IEnumerator Intro() 
	{
		// The prefix is set before a line and cleared after it, so the following lines fall back
		// to the default talk animation. This pattern repeats throughout the file.
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("Oooh! what do we have here? Another young plaything lured into my club?", 2);
		// Picks the gendered variant of the same line, each with its own line number.
		if(QuestScript.Globals.IsMale()) {
			yield return C.Juliette.Say("Mmmm... you smell fresh and new, little boy. Straight outta the coffin, right?", 3);
		} else {
			yield return C.Juliette.Say("Mmmm... you smell fresh and new, little girl. Straight outta the coffin, right?", 4);
		}
		C.Juliette.AnimPrefix = "";

		yield return C.Juliette.Say("Oh! I'm not frightening you, am I?", 5);
		
		// Shows the Intro options for the player's reply.
		IntroChoice();
	
		yield return E.Break;
	}

	IEnumerator IntroAnswer()
	{
		// Shared reply for the three Intro options; it ends by switching the menu to the Who
		// options.
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("I'm the finger down your spine when all the lights are out. I'm the name on all the men's room walls.", 6);
		C.Juliette.AnimPrefix = "";
		yield return C.Juliette.Say("When I smile, the whole world turns it neck. And everyone always wants to know, who... is...that...girl?", 7);
		
		yield return E.Break;
		WhoChoice();
	}
	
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
	/// Leads to the Feud/Club/Exit menu, as do Who2 and Who3.
	/// </summary>
	IEnumerator OptionWho1(IDialogOption option) 
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("I... am... Juliette. And this beautiful bit of chaos is my club. Welcome to the Madhouse Club.", 8);
		C.Juliette.AnimPrefix = "";

		JulietteChoice();
		yield return E.Break;
	}

	IEnumerator OptionWho2(IDialogOption option) 
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("I am, indeed! And I'm glad that my reputation precedes me.", 9);
		C.Juliette.AnimPrefix = "";

		yield return C.Juliette.Say("I hope that the stories you've heard about me were not... disappointing.", 10);

		JulietteChoice();
		yield return E.Break;
	}

	/// <summary>
	/// Prepares the Feud/Club/Exit menu and then ends the conversation straight away, without any
	/// reply from Juliette.
	/// </summary>
	IEnumerator OptionWho3(IDialogOption option) 
	{
		JulietteChoice();
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// This is where the gallery task is given.
	/// </summary>
	IEnumerator OptionFeud(IDialogOption option) 
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Juliette.Say("That's my sister's feud, not mine!", 11);
		C.Juliette.AnimPrefix = "";
		yield return C.Juliette.Say("But I can talk to her in your behalf. If you help me with a tiny little favor.", 12);
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("Do you know Noir Gallery, in main street? I happen to know there's a charity event being organized there.", 13);
		C.Juliette.AnimPrefix = "";
		yield return C.Juliette.Say("Lots of rich and famous Santa Monicans will gather there, sipping drinks and eating expensive sandwhiches.", 14);
		yield return C.Juliette.Say("But there's a thing they don't know... The whole event is setup by a vampire trying to move up in Santa Monica's social ladder.", 15);
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("And we can't let that happen, can we? So I need you to step in and bring the party to the next level.", 16);
		C.Juliette.AnimPrefix = "";
		yield return C.Juliette.Say("Give the paintings in the gallery a good slashing. Don't get caught and don't turn it into a massacre.", 17);
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("Let the slashing speak for itself. And steal the charity box, would you? Buy yourself something velvet.", 18);
		C.Juliette.AnimPrefix = "";

		// Feud is turned off before QuestChoice saves the visible options. Because of that order,
		// restoring the saved menu after acceptance does not bring Feud back.
		OptionOff("Feud");
		QuestChoice();
		yield return E.Break;
	}

	/// <summary>
	/// Each of the three Quest options ends here. The Juliette quest is added, the menu saved in
	/// QuestChoice is restored (Club and Exit if they were still on), and Stop closes the
	/// conversation.
	/// </summary>
	IEnumerator QuestAccepted()
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("Splendid! Hurry up, I can only amuse myslef for so long.", 19);
		C.Juliette.AnimPrefix = "";

		Globals.AddQuest(GlobalScript.Quests.Juliette);

		D.Current.LoadLastVisibleOptions();
		Stop();
		
		yield return E.Break;
	}

	IEnumerator OptionQuest1(IDialogOption option) 
	{
		yield return QuestAccepted();
		yield return E.Break;
	}
	
	IEnumerator OptionQuest2(IDialogOption option)
	{
		yield return QuestAccepted();
		yield return E.Break;
	}

	IEnumerator OptionQuest3(IDialogOption option)
	{
		yield return QuestAccepted();
		yield return E.Break;
	}

	/// <summary>
	/// One-time topic: Club removes itself after Juliette answers.
	/// </summary>
	IEnumerator OptionClub(IDialogOption option) 
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("And did you just swallowed it all? Oh baby, you're so sweet and tender!", 20);
		C.Juliette.AnimPrefix = "";

		yield return C.Juliette.Say("My sister likes to pretend she owns the club all by herself, but we're both in the contract.", 21);
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("I'm in charge of the social aspects of the business while she takes care of the numbers.", 22);
		C.Juliette.AnimPrefix = "";

		OptionOff("Club");
		yield return E.Break;
	}

	/// <summary>
	/// Stop is followed by ResetDialogZoom here. OnStop also resets the zoom, so the paths that
	/// call Stop without resetting it get the same cleanup.
	/// </summary>
	IEnumerator OptionExit(IDialogOption option) 
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("Bye, sweety.", 23);
		C.Juliette.AnimPrefix = "";

		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	public IEnumerator OnStop()
	{
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	/// <summary>
	/// Public entry for the confrontation scene. Both characters are disabled first, the diary item
	/// is removed, and the Tess_4 and Dilemma quests are added before anyone speaks. It ends on the
	/// DilemmaChoice menu.
	/// </summary>
	public IEnumerator StartVoermannDilemma() 
	{
		C.Juliette.Disable();
		C.Tess.Disable();

		I.MariansDiary.Remove(1);
		QuestScript.Globals.AddQuest(GlobalScript.Quests.Tess_4);
		QuestScript.Globals.AddQuest(GlobalScript.Quests.Dilemma);

		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Juliette.Say("You! What have you done?!", 24);
		C.Juliette.AnimPrefix = "";

		C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		// Tess's line numbers form their own sequence, separate from Juliette's, so 17 and 18 here
		// are not the Juliette lines of the same number.
		if(Globals.IsMale()) {
			yield return C.Tess.Say("It's not his fault!", 17);
		} else {
			yield return C.Tess.Say("It's not her fault!", 18);
		}

		C.Tess.AnimPrefix = "";

		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Juliette.Say("You've help us both! And you've ruined our plans!", 25);
		C.Juliette.AnimPrefix = "";

		DilemmaChoice();

		yield return E.Break;
	}

	/// <summary>
	/// Checks the Used flag of both side options. For example, if Juliette is picked first,
	/// Tess.Used is still false and nothing changes. Once Tess is picked afterwards, both are true
	/// and the menu is replaced by the three resolutions.
	/// </summary>
	void CheckVoermannSolution() 
	{
		if(D.Current.GetOption("Juliette").Used && D.Current.GetOption("Tess").Used) {
			DilemmaSolutionChoice();
		}
	}

	/// <summary>
	/// Can be picked without affecting the resolution check.
	/// </summary>
	IEnumerator OptionDilemma(IDialogOption option) 
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();

		yield return C.Juliette.Say("I'll tell you what's going on! My sisters is a monster. She even tried to kill me!", 26);
		yield return C.Tess.Say("Don't you dare try to fool me, little sister! You're the one plotting against me. You know you have it coming!", 19);
		
		C.Juliette.AnimPrefix = "";
		C.Tess.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OptionJuliette(IDialogOption option) 
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		
		yield return C.Juliette.Say("My sister is a control freak. And I'm the only factor that she can't control.", 27);
		yield return C.Tess.Say("Juliette, you're a danger to the business. You fornicate with mortals!", 20);

		C.Juliette.AnimPrefix = "";
		C.Tess.AnimPrefix = "";

		yield return C.Juliette.Say("All I do is for you and for the Madhouse. Without my touch, the club would be just another dull discotheque.", 28);
		
		CheckVoermannSolution();
		yield return E.Break;
	}

	IEnumerator OptionTess(IDialogOption option) 
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		
		yield return C.Tess.Say("My sister is a danger to the business. She's plotting against me, first with Thung and now with you.", 21);
		yield return C.Juliette.Say("Tess, you're a control freak! I wasn't plotting against you! Thung was dancing on my hand. I mean you no harm!", 29);

		C.Juliette.AnimPrefix = "";
		C.Tess.AnimPrefix = "";

		yield return C.Tess.Say("I've worked my way up to the top. Now half of Santa Monica is ours. The last thing I need is my sister trying to sink us both.", 22);

		CheckVoermannSolution();
		yield return E.Break;
	}

	/// <summary>
	/// Permanently removes all six dilemma options through OptionOffForever, then brings back Thung
	/// and Exit for later conversations.
	/// </summary>
	void RevertDilemmaDialog() 
	{
		D.TalkToJuliette.OptionOffForever("Dilemma");
		D.TalkToJuliette.OptionOffForever("Juliette");
		D.TalkToJuliette.OptionOffForever("Tess");
		D.TalkToJuliette.OptionOffForever("TessWin");
		D.TalkToJuliette.OptionOffForever("JulietteWin");
		D.TalkToJuliette.OptionOffForever("BothWin");

		D.TalkToJuliette.OptionOn("Thung");
		D.TalkToJuliette.OptionOn("Exit");
	}

	/// <summary>
	/// Juliette stays: Dilemma_1 is added, the office room shows her, and she is made visible again
	/// after StartVoermannDilemma disabled her.
	/// </summary>
	IEnumerator OptionJulietteWin(IDialogOption option) 
	{
		yield return C.Tess.Say("Maybe you're right. I never gave you credit for anything. And you've proven yourself worthy more than enough times.", 23);
		yield return C.Juliette.Say("We made it to the top together, sister. But now it's time for me to take the lead and rule with an iron fist.", 30);

		C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Tess.Say("I will miss you, little sister. But you're right. It's time for me to go.", 24);
		C.Tess.AnimPrefix = "";

		Globals.AddQuest(GlobalScript.Quests.Dilemma_1);
		R.MadhouseOffice.GetScript<RoomMadhouseOffice>().ShowJuliette();
		C.Juliette.Visible = true;

		yield return CallOffTheFeud();

		yield return E.Break;
	}

	/// <summary>
	/// Tess stays: Dilemma_2 is added and the office room shows Tess.
	/// </summary>
	IEnumerator OptionTessWin(IDialogOption option) 
	{
		yield return C.Juliette.Say("Maybe you're right. Santa Monica is ours, after all. What's the point in fighting?", 31);
		yield return C.Tess.Say("We made it to the top together, little sister. But now it's time to settle down and rule with an iron fist.", 25);

		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("I will miss you, sister. But you're right. It's time for me to go.", 32);
		C.Juliette.AnimPrefix = "";

		Globals.AddQuest(GlobalScript.Quests.Dilemma_2);
		R.MadhouseOffice.GetScript<RoomMadhouseOffice>().ShowTess();

		yield return CallOffTheFeud();

		yield return E.Break;
	}

	/// <summary>
	/// Both stay: Dilemma_1 and Dilemma_2 are both added, and the shared JulietteTess hotspot is
	/// disabled.
	/// </summary>
	IEnumerator OptionBothWin(IDialogOption option) 
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("You're right! With your business skills and my contacts, we will be invincible!", 37);

		C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("Thank you! You've taught us a very important lesson.", 33);
		
		C.Juliette.AnimPrefix = "";
		C.Tess.AnimPrefix = "";

		Hotspot("JulietteTess").Disable();
		QuestScript.Globals.AddQuest(GlobalScript.Quests.Dilemma_1);
		QuestScript.Globals.AddQuest(GlobalScript.Quests.Dilemma_2);

		yield return CallOffTheFeud();

		yield return E.Break;
	}

	/// <summary>
	/// Common ending for all three resolutions. Adding BernardThung_2 also makes OnStart offer
	/// Thung on later starts, and RevertDilemmaDialog clears the dilemma menu before Stop.
	/// </summary>
	IEnumerator CallOffTheFeud()
	{
		yield return C.Tess.Say("I'll call off the feud with Bernard Thung.", 26);

		Globals.AddQuest(GlobalScript.Quests.Dilemma_3);
		Globals.AddQuest(GlobalScript.Quests.BernardThung_2);

		RevertDilemmaDialog();
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Thung never turns itself off, so this answer can be heard again.
	/// </summary>
	IEnumerator OptionThung(IDialogOption option) 
	{
		C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Juliette.Say("Oh, no! That would be so lame and boring, don't you think?", 41);
		C.Juliette.AnimPrefix = "";

		yield return C.Juliette.Say("I've heard some juicy rumors about his whereabouts, though.", 42);
		yield return C.Juliette.Say("They say Thung's hiding in an abandoned property in second street.", 43);
		yield return E.Break;
	}
}
