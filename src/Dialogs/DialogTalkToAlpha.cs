/*
 * Runs the conversation with Alpha at the beach toll. OnStart registers every option with its
 * localized text and an optional talk-expression prefix, swaps in alternate wording when the
 * current character is "Matt", and opens with either an intro or a greeting. Each Option method is
 * named after an option id; it plays Alpha's lines and turns options on or off to move the talk
 * from the Beach answers to the toll questions and then to the bribe or persuade sub-menus. Both
 * sub-menus save the visible options before replacing them, restore them on success, stop the
 * dialog and open beach access in the parking room. OnStop resets the dialog zoom.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;
	
public class DialogTalkToAlpha: DialogTreeScript<DialogTalkToAlpha>
{
	/// <summary>
	/// Runs each time the dialog starts. The third argument of SetDialogOption is the name of a
	/// TalkPrefix value, and options registered without it get no expression prefix.
	/// </summary>
	IEnumerator OnStart()
	{
		// These ids are the keys that GetOption, OptionOn and OptionOff use below, so renaming one
		// means changing every string that refers to it.
		D.Current.SetDialogOption("Beach1", "I'd like to go to the beach.".Localize(1322), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Beach2", "I'm going to the beach.".Localize(1323));
		D.Current.SetDialogOption("Beach3", "It's none of your freaking business.".Localize(1324), GlobalScript.TalkPrefix.Angry.ToString());
		
		D.Current.SetDialogOption("Toll1", "Isn't 200 bucks a bit too much?".Localize(1325), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Toll2", "Is there anything I can do to enter?".Localize(1326), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Toll3", "I'm not technically a citizen of Santa Monica, am I exempt from paying the toll?".Localize(1327));
		D.Current.SetDialogOption("Toll4", "You're not taking advantage of the situation to steal $200 from me?".Localize(1328), GlobalScript.TalkPrefix.Confused.ToString());
		
		D.Current.SetDialogOption("Bribe1", "Quid pro quo, my friend. Have a little tip. You deserve it.".Localize(999), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Bribe2", "You've worked hard, and now you deserve a token of my appreciation.".Localize(1000));
		D.Current.SetDialogOption("Bribe3", "Here's a gift for you. In cash.".Localize(1001), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Bribe4", "Merry Christmas! I have a gift for you!".Localize(1002), GlobalScript.TalkPrefix.Surprise.ToString());
		
		D.Current.SetDialogOption("Persuade", "(Persuade) I'm sure we can sort this misunderstanding with a little talk.".Localize(1330), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Persuade1", "Isn't your toll policy a bit unfair?".Localize(1007), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Persuade2", "I've seen some people get to the beach without paying.".Localize(1008));
		D.Current.SetDialogOption("Persuade3", "You're abusing your position as toll manager!".Localize(1009), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Persuade4", "I'm exempt to pay the toll policy.".Localize(1010), GlobalScript.TalkPrefix.Smile.ToString());
		
		D.Current.SetDialogOption("Noir", "Can you help me enter the Noir Gallery?".Localize(1331));
		D.Current.SetDialogOption("MrD", "Hey! They didn't let me in the Noir Gallery!".Localize(1332), GlobalScript.TalkPrefix.Angry.ToString());
		
		D.Current.SetDialogOption("SantaMonica", "Tell me about Santa Monica.".Localize(1333));
		
		// GetRandomBye is called here and again in the else branch below, so for characters other
		// than Matt the Exit text ends up as the second random pick.
		D.Current.SetDialogOption("Exit", QuestScript.Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		
		// For Matt, every option registered above gets new text with its own localization number.
		// The ids and the talk prefixes stay as set, so the handlers and the menu logic work the
		// same for both characters.
		if (QuestScript.Globals.Character == "Matt")
		{
			(D.Current.GetOption("Beach1") as DialogOption).Text = "My path drives me to the sea.".Localize(1309);
			(D.Current.GetOption("Beach2") as DialogOption).Text = "Bach. I'm tuning my steps towards the B word.".Localize(1310);
			(D.Current.GetOption("Beach3") as DialogOption).Text = "I hear your voice but I can't see your real purpose.".Localize(1311);
			
			(D.Current.GetOption("Toll1") as DialogOption).Text = "Hundreds may be a bit too much for my taste.".Localize(1312);
			(D.Current.GetOption("Toll2") as DialogOption).Text = "How can I pierce through this conundrum?".Localize(1313);

			(D.Current.GetOption("Toll3") as DialogOption).Text = "We're outsiders of this city of Saints. Your tolls don't apply.".Localize(1314);
			(D.Current.GetOption("Toll4") as DialogOption).Text = "Aren't you tickling my wallet like a professional jester?".Localize(1315);

			(D.Current.GetOption("Bribe1") as DialogOption).Text = "Carpe diem, quo vadis. Share this glitter from the ancient Greeks. So be it.".Localize(995);
			(D.Current.GetOption("Bribe2") as DialogOption).Text = "Labor shapes your soul, now take this gold that you deserve.".Localize(996);
			(D.Current.GetOption("Bribe3") as DialogOption).Text = "Happy birthday, alphabetic friend! It's all cash, by the way.".Localize(997);
			(D.Current.GetOption("Bribe4") as DialogOption).Text = "Open your Christmas wrapped box! Ho ho ho!".Localize(998);

			(D.Current.GetOption("Persuade") as DialogOption).Text = "(Persuade) Let's play the greasing game with the cosmic pieces of our human valves.".Localize(1317);
			(D.Current.GetOption("Persuade1") as DialogOption).Text = "The balance of your toll hangs upon your head.".Localize(1003);
			(D.Current.GetOption("Persuade2") as DialogOption).Text = "Others have soiled the sands of the B word without payment.".Localize(1004);
			(D.Current.GetOption("Persuade3") as DialogOption).Text = "You're intoxicated with your managing position in the toll factory!".Localize(1005);
			(D.Current.GetOption("Persuade4") as DialogOption).Text = "Your policies don't apply in my toll town.".Localize(1006);
			
			(D.Current.GetOption("Noir") as DialogOption).Text = "Are you willing to push me through the gallery of nocturnal delusions?".Localize(1318);
			(D.Current.GetOption("MrD") as DialogOption).Text = "Yo! I'm not allowed to visit the gallery of nocturnal delusions!".Localize(1319);

			(D.Current.GetOption("SantaMonica") as DialogOption).Text = "Speak me truths about the city of Saints.".Localize(1320);

			(D.Current.GetOption("Exit") as DialogOption).Text = "Begone.".Localize(1321);
		}
		else
		{
			(D.Current.GetOption("Exit") as DialogOption).Text = QuestScript.Globals.GetRandomBye();
		}
		
		// Persuade is shown only when the SkillPersuade flag is set. AlphaChoice makes the same
		// check because it hides all options before it rebuilds the menu.
		if (QuestScript.Globals.SkillPersuade) OptionOn("Persuade");
		
		// On the first showing, Intro leaves only the three Beach answers visible. Later, when the
		// SkillBribe item is active, the dialog opens with no greeting and the current options
		// unchanged; otherwise HiAgain greets the player without touching the options.
		if (D.Current.FirstTimeShown) yield return Intro();
		else if (I.SkillBribe.Active) yield return E.Break;
		else yield return HiAgain();
		
		yield return E.Break;
	}
	
	/// <summary>
	/// HideAllOptions comes first, so only the three answers to Alpha's opening question remain,
	/// whatever was visible before.
	/// </summary>
	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Beach1");
		OptionOn("Beach2");
		OptionOn("Beach3");
	}
	
	/// <summary>
	/// Builds the main menu that follows the toll explanation. Toll1 starts a chain in which each
	/// toll answer unlocks the next one, and SantaMonica and Exit stay available throughout.
	/// </summary>
	void AlphaChoice()
	{
		D.Current.HideAllOptions();
		if (QuestScript.Globals.SkillPersuade) OptionOn("Persuade");
		OptionOn("Toll1");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}
	
	/// <summary>
	/// Saving before hiding is what lets BribeSuccess bring the previous menu back with
	/// LoadLastVisibleOptions. If the two calls were swapped, the saved set would be empty.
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
	/// Each Alpha line follows the same pattern: set AnimPrefix to an expression before Say, then
	/// reset it to "" afterwards so that later lines use the default expression.
	/// </summary>
	IEnumerator BribeSuccess()
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("Now we're talking. Enjoy the beach!", 19);
		C.Alpha.AnimPrefix = "";
		
		// Restores the menu saved by BribeChoice before stopping, so the four bribe answers are
		// not left as the visible set.
		D.Current.LoadLastVisibleOptions();
		Stop();
		
		// Beach access opens only after Stop, using the RoomParking script fetched from the
		// Parking room.
		R.Parking.GetScript<RoomParking>().OpenAccessToBeach();

		yield return E.Break;
	}
	
	/// <summary>
	/// Mirrors BribeChoice: it saves the current options, then shows only the four persuade
	/// answers, which PersuadeSuccess later restores.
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
	/// The player's argument depends on the character and ends with Alpha agreeing. After that, the
	/// ending is the same as in BribeSuccess: restore the saved options, stop, and open the beach.
	/// </summary>
	IEnumerator PersuadeSuccess()
	{
		yield return C.Alpha.Say("I'm not so sure about that...", 22);
		if (QuestScript.Globals.Character == "Matt")
		{
			yield return C.Player.Say("Please, allow me to elaborate the juices of my mind.", 317);
			yield return C.Player.Say("The toll that lives in your mouth speaks only to those who sleep in the city of Saints.", 318);
			yield return C.Player.Say("We don't sleep in this world nor speak your tiny tongues about the toll.", 319);
		}
		else
		{
			yield return C.Player.Say("Please, allow me to elaborate on my position.", 321);
			yield return C.Player.Say("The toll policies that you describe might be subject to the common Santa Monica citizen, such as yourself.", 322);
			yield return C.Player.Say("But since I'm not a common Santa Monica citizen, these toll policies must not be applied in my particular case.", 323);
		}
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("Well... I guess you're right...", 23);
		C.Alpha.AnimPrefix = "";
		
		D.Current.LoadLastVisibleOptions();
		Stop();
		
		R.Parking.GetScript<RoomParking>().OpenAccessToBeach();

		yield return E.Break;
	}

	/// <summary>
	/// Called from OnStart only on the first showing. It sets the options by calling IntroChoice
	/// after Alpha's question.
	/// </summary>
	IEnumerator Intro()
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Alpha.Say("Where do you think you're going?", 1);
		C.Alpha.AnimPrefix = "";
		IntroChoice();
		yield return E.Break;
	}

	/// <summary>
	/// Greets a returning player and leaves whatever options were last visible, since it does not
	/// change any.
	/// </summary>
	IEnumerator HiAgain()
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("Hey, pal! How ya doin'?", 2);
		C.Alpha.AnimPrefix = "";
		yield return E.Break;
	}

	/// <summary>
	/// Shared by Beach1 and Beach2, whose handlers then call AlphaChoice. Beach3 plays its own
	/// wording of the same toll explanation before calling AlphaChoice.
	/// </summary>
	IEnumerator AlphaExplainsToll()
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Alpha.Say("Not so fast, knucklehead.", 3);
		C.Alpha.AnimPrefix = "";
		yield return C.Alpha.Say("I can't let you in.", 4);
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("The parking garage has imposed a $200 toll on Santa Monicans who want to access the beach.", 5);
		C.Alpha.AnimPrefix = "";
		yield return E.Break;
	}

	IEnumerator OptionBeach1 (IDialogOption option)
	{
		yield return AlphaExplainsToll();
		AlphaChoice();
		yield return E.Break;
	}

	IEnumerator OptionBeach2 (IDialogOption option)
	{
		yield return AlphaExplainsToll();
		AlphaChoice();
		yield return E.Break;
	}

	IEnumerator OptionBeach3 (IDialogOption option)
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Alpha.Say("Actually, it is of my freaking business.", 6);
		C.Alpha.AnimPrefix = "";
		yield return C.Alpha.Say("No one can access the beach without my permission.", 7);
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("The parking garage has imposed a $200 toll on Santa Monicans who want to access the beach.", 8);
		C.Alpha.AnimPrefix = "";
		AlphaChoice();
		yield return E.Break;
	}

	/// <summary>
	/// Toll chain: Toll1 turns itself off and shows Toll2. Toll2 stays and adds Toll3, Toll3 swaps
	/// itself for Toll4, and Toll4 removes itself. After the whole chain, only Toll2 remains from
	/// this group.
	/// </summary>
	IEnumerator OptionToll1 (IDialogOption option)
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("Yeah, I've heard some complaints about that.", 9);
		C.Alpha.AnimPrefix = "";
		yield return C.Alpha.Say("But I'm not the one making the rules.", 10);
		yield return C.Alpha.Say("Orders are orders.", 11);
		OptionOff("Toll1");
		OptionOn("Toll2");
		yield return E.Break;
	}

	/// <summary>
	/// Toll2 is not turned off here, so it can be asked again; picking it again only turns on
	/// Toll3, which is already visible or already used.
	/// </summary>
	IEnumerator OptionToll2 (IDialogOption option)
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("Of course, you can pay the toll as everyone else.", 12);
		C.Alpha.AnimPrefix = "";
		yield return C.Alpha.Say("I'm sorry, that's your only option.", 13);
		OptionOn("Toll3");
		yield return E.Break;
	}

	IEnumerator OptionToll3 (IDialogOption option)
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("HA HA HA!", 14);
		C.Alpha.AnimPrefix = "";
		yield return C.Alpha.Say("The toll is mandatory for anyone who wants to access Santa Monica beach.", 15);
		OptionOff("Toll3");
		OptionOn("Toll4");
		yield return E.Break;
	}

	IEnumerator OptionToll4 (IDialogOption option)
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Alpha.Say("WHAT?!", 16);
		yield return C.Alpha.Say("No. Not at all.", 17);
		C.Alpha.AnimPrefix = "";
		OptionOff("Toll4");
		yield return E.Break;
	}
	
	/// <summary>
	/// Chooses the player's line by character, then replaces the menu with the four bribe answers
	/// through BribeChoice.
	/// </summary>
	IEnumerator OptionBribe (IDialogOption option)
	{
		if (QuestScript.Globals.Character == "Matt")
		{
			yield return C.Player.Say("Let's share winks and handshakes.", 314);
		}
		else
		{
			yield return C.Player.Say("Okay, let me bribe you a little.", 315);
		}
		BribeChoice();
		yield return E.Break;
	}
	
	/// <summary>
	/// All four bribe answers lead to the same BribeSuccess, so the choice only changes what the
	/// player says.
	/// </summary>
	IEnumerator OptionBribe1 (IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionBribe2 (IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionBribe3 (IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionBribe4 (IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}
	
	/// <summary>
	/// Uses the same character check as OptionBribe, then opens the persuade sub-menu through
	/// PersuadeChoice.
	/// </summary>
	IEnumerator OptionPersuade(IDialogOption option)
	{
		if (QuestScript.Globals.Character == "Matt")
		{
			yield return C.Player.Say("Let's play the greasing game with the cosmic pieces of our human valves.", 316);
		}
		else
		{
			yield return C.Player.Say("I'm sure we can sort this misunderstanding with a little talk.", 320);
		}
		PersuadeChoice();
		yield return E.Break;
	}
	
	/// <summary>
	/// All four persuade answers lead to the same PersuadeSuccess; only the option text differs
	/// between them.
	/// </summary>
	IEnumerator OptionPersuade1 (IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionPersuade2 (IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionPersuade3 (IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionPersuade4 (IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	/// <summary>
	/// Noir and MrD each turn themselves off after one use. Nothing in this class turns either of
	/// them on.
	/// </summary>
	IEnumerator OptionNoir (IDialogOption option)
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("Of course! I've been there a million times and I'm a good friend of the doorman.", 24);
		yield return C.Alpha.Say("Just tell him you're on behalf of Alpha and he'll let you in.", 25);
		C.Alpha.AnimPrefix = "";
		OptionOff("Noir");
		yield return E.Break;
	}

	IEnumerator OptionMrD (IDialogOption option)
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("HA HA HA! Did you really believe it?", 26);
		C.Alpha.AnimPrefix = "";
		yield return C.Alpha.Say("Aw man! Noir Gallery is a very exclusive place for the most rich and famous.", 27);
		yield return C.Alpha.Say("You can't just walk in there without a millionaire dress, a nice diamond ring or a fancy golden watch.", 28);
		OptionOff("MrD");
		yield return E.Break;
	}

	/// <summary>
	/// Santa Monica is never turned off, so the player can replay this description; it also points
	/// toward the Noir Gallery.
	/// </summary>
	IEnumerator OptionSantaMonica (IDialogOption option)
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("This city is awesome.", 29);
		C.Alpha.AnimPrefix = "";
		yield return C.Alpha.Say("Beach, clubs and everything is open all night.", 30);
		yield return C.Alpha.Say("Even the art galleries!", 31);
		yield return C.Alpha.Say("Have you been to the Noir Gallery?", 32);
		yield return C.Alpha.Say("It's at the start of main street and it's absolutely awesome, you should pay them a visit.", 33);
		yield return E.Break;
	}

	/// <summary>
	/// Ends the conversation directly, without LoadLastVisibleOptions, so the menu that was visible
	/// stays as it is for the next showing.
	/// </summary>
	IEnumerator OptionExit (IDialogOption option)
	{
		C.Alpha.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Alpha.Say("See you around, pal.", 34);
		C.Alpha.AnimPrefix = "";
		Stop();
		yield return E.Break;
	}
	
	/// <summary>
	/// Runs when the dialog stops, whether through Exit or after a bribe or persuade success, and
	/// resets the dialog zoom kept in Globals.
	/// </summary>
	public IEnumerator OnStop()
	{
		QuestScript.Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
