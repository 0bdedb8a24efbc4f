/*
 * Runs the conversation with the Exorcist as a set of string-keyed options whose visibility each
 * handler switches on and off. OnStart registers every option, then branches on FirstTimeShown:
 * the first visit plays Intro and offers only the three intro replies, while later visits play
 * HiAgain without changing any option. Every intro reply leads to IntroAnswer, which grants the
 * Rose_1 quest and opens the main menu. From there, Confession opens a saved-and-restored submenu,
 * and the Priest and Exorcist topics unlock further options one step at a time until Exit stops
 * the dialog.
 */
using PowerScript;
using PowerTools.Quest;
using System.Collections;
using UnityEngine;

public class DialogTalkToExorcist : DialogTreeScript<DialogTalkToExorcist>
{
	/// <summary>
	/// The handlers below refer to options only by these id strings, so renaming an id here means
	/// renaming it in every OptionOn and OptionOff call too. Why, Exorcist3, Exorcist4, Exorcist5
	/// and SantaMonica are registered without a TalkPrefix mood. Exit gets its text from
	/// GetRandomBye instead of a localized literal.
	/// </summary>
	public System.Collections.IEnumerator OnStart()
	{
		D.Current.SetDialogOption( "Intro1", SystemText.Localize( "Nice to meet you... father.", 1056 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Intro2", SystemText.Localize( "Nice collar. May I call you father Joachim?", 1057 ), GlobalScript.TalkPrefix.Confused.ToString() );
		D.Current.SetDialogOption( "Intro3", SystemText.Localize( "Are you some kind of priest?", 1058 ), GlobalScript.TalkPrefix.Angry.ToString() );
		D.Current.SetDialogOption( "Confession", SystemText.Localize( "I want to make a confession.", 1562 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Confession1", SystemText.Localize( "I'm no longer mortal and I feel above all humans.", 1059 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Confession2", SystemText.Localize( "I feel an uncontrollable hunger of human blood.", 1060 ), GlobalScript.TalkPrefix.Blood.ToString() );
		D.Current.SetDialogOption( "Confession3", SystemText.Localize( "I may have probably killed some innocents in the last nights.", 1061 ), GlobalScript.TalkPrefix.Confused.ToString() );
		D.Current.SetDialogOption( "Confession4", SystemText.Localize( "I'm cursed and I cannot walk the earth on the face of the sun.", 1062 ), GlobalScript.TalkPrefix.Angry.ToString() );
		D.Current.SetDialogOption( "Confession5", SystemText.Localize( "Lately I have been very proud of myself. Does it count as a sin?", 1063 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Priest", SystemText.Localize( "What kind of priest are you?", 1563 ), GlobalScript.TalkPrefix.Confused.ToString() );
		D.Current.SetDialogOption( "Why", SystemText.Localize( "What brings you to Santa Monica?", 1564 )  );
		D.Current.SetDialogOption( "Exorcist", SystemText.Localize( "Have you exorcised any little girls, lately?", 1565 ), GlobalScript.TalkPrefix.Confused.ToString() );
		D.Current.SetDialogOption( "Exorcist2", SystemText.Localize( "How is the battle against evil?", 1566 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Exorcist3", SystemText.Localize( "What do you think about vampires?", 1567 )  );
		D.Current.SetDialogOption( "Exorcist4", SystemText.Localize( "How long are you planning on staying in Santa Monica?", 1568 )  );
		D.Current.SetDialogOption( "Exorcist5", SystemText.Localize( "What do you consider signs of demonic activity?", 627 )  );
		D.Current.SetDialogOption( "SantaMonica", SystemText.Localize( "Tell me about Santa Monica.", 1569 )  );
		D.Current.SetDialogOption( "Exit", QuestScript.Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString() );
		// Only the Intro path calls IntroChoice; HiAgain sets no options, so on a repeat visit
		// this script changes no visibility before the player picks.
		if ( D.Current.FirstTimeShown )
		{
			yield return Intro();
		}
		else
		{
			yield return HiAgain();
		}
		yield return E.Break;
	}

	/// <summary>
	/// Hides everything first, so the three intro replies are the only options this method leaves
	/// on.
	/// </summary>
	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn( "Intro1" );
		OptionOn( "Intro2" );
		OptionOn( "Intro3" );
	}
	
	/// <summary>
	/// Why and Exorcist are not part of this menu; they appear only after OptionPriest. Confession
	/// stays here until a confession answer turns it off.
	/// </summary>
	void ExorcistChoice()
	{
		D.Current.HideAllOptions();
		OptionOn( "Confession" );
		OptionOn( "Priest" );
		OptionOn( "SantaMonica" ); 
		OptionOn( "Exit" );
	}
	
	/// <summary>
	/// The visible menu is saved before it is hidden, so that ConfessionAnswer can bring it back
	/// after any of the five confessions.
	/// </summary>
	void ConfessionChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn( "Confession1" );
		OptionOn( "Confession2" );
		OptionOn( "Confession3" );
		OptionOn( "Confession4" );
		OptionOn( "Confession5" );
	}

	public IEnumerator Intro()
	{
		yield return C.Exorcist.Say( "Good evening, my child. My name is Joachim. How may I help you?", 7 );
		IntroChoice();
		yield return E.Break;
	}
	
	public IEnumerator HiAgain()
	{
		yield return C.Exorcist.Say( "Good evening, my child. What can I do for you?", 6 );
		yield return E.Break;
	}

	/// <summary>
	/// Intro1, Intro2 and Intro3 differ only in the player's line and mood; all three get the same
	/// reply through IntroAnswer.
	/// </summary>
	IEnumerator OptionIntro1( IDialogOption option )
	{
		yield return IntroAnswer();
		yield return E.Break;
	}

	IEnumerator OptionIntro2( IDialogOption option )
	{
		yield return IntroAnswer();
		yield return E.Break;
	}

	IEnumerator OptionIntro3( IDialogOption option )
	{
		yield return IntroAnswer();
		yield return E.Break;
	}
	
	IEnumerator IntroAnswer()
	{
		yield return C.Exorcist.Say( "Ja! You can call me father Joachim, my child.", 8 );
		yield return C.Exorcist.Say( "I've just landed in Santa Monica and I'm still getting used to the American habits.", 9 );
		// Rose_1 is granted here after both lines are spoken, whichever intro reply was chosen.
		Globals.AddQuest( GlobalScript.Quests.Rose_1 );
		// ExorcistChoice hides everything first, so none of the intro replies stays visible.
		ExorcistChoice();
		yield return E.Break;
	}

	IEnumerator OptionConfession( IDialogOption option )
	{
		yield return C.Exorcist.Say( "Nein. I'm afraid it's not the proper place to take a confession.", 10 );
		yield return C.Exorcist.Say( "But of course we can have a friendly talk. I'm a good listener.", 11 );
		// The main menu, which still contains Confession at this point, is saved inside
		// ConfessionChoice before the five confession lines replace it.
		ConfessionChoice();
		yield return E.Break;
	}

	/// <summary>
	/// As with the intro replies, all five confession options share one answer, ConfessionAnswer.
	/// </summary>
	IEnumerator OptionConfession1( IDialogOption option )
	{
		yield return ConfessionAnswer();
		yield return E.Break;
	}

	IEnumerator OptionConfession2( IDialogOption option )
	{
		yield return ConfessionAnswer();
		yield return E.Break;
	}

	IEnumerator OptionConfession3( IDialogOption option )
	{
		yield return ConfessionAnswer();
		yield return E.Break;
	}

	IEnumerator OptionConfession4( IDialogOption option )
	{
		yield return ConfessionAnswer();
		yield return E.Break;
	}

	IEnumerator OptionConfession5( IDialogOption option )
	{
		yield return ConfessionAnswer();
		yield return E.Break;
	}
	
	IEnumerator ConfessionAnswer()
	{
		yield return C.Exorcist.Say( "Well, nobody's perfect. Ja? Don't you worry, it's not a sin if you're really committed to improve yourself.", 12 );
		// The restored set still contains Confession, because it was visible when ConfessionChoice
		// saved the menu. It therefore has to be turned off after the load, not before, or the
		// confession branch would come back.
		D.Current.LoadLastVisibleOptions();
		OptionOff( "Confession" );
		yield return E.Break;
	}

	IEnumerator OptionPriest( IDialogOption option )
	{
		yield return C.Exorcist.Say( "I'm just a regular priest. Nothing more than a humble servant to God.", 13 );
		yield return C.Exorcist.Say( "I have been recently promoted to master exorcist so now I have the priviledge to serve God in this beautiful city.", 14 );
		// Priest can be chosen once: it removes itself and unlocks Why and the first step of the
		// Exorcist chain.
		OptionOff( "Priest" );
		OptionOn( "Why" );
		OptionOn( "Exorcist" );
		yield return E.Break;
	}
	
	IEnumerator OptionWhy( IDialogOption option )
	{
		yield return C.Exorcist.Say( "I have been asigned to Santa Monica as my first destination.", 15 );
		yield return C.Exorcist.Say( "The Church has detected some unusual spiritual activities in the Ocean House Hotel, at the outskirts of Santa Monica.", 16 );
		yield return C.Exorcist.Say( "My duty is to investigate the place and proceed with any exorcisms that may be necessary.", 17 );
		OptionOff( "Why" );
		yield return E.Break;
	}
	
	/// <summary>
	/// Exorcist, Exorcist2 and Exorcist3 each turn themselves off and the next step on, so only one
	/// step of the chain is offered at a time.
	/// </summary>
	IEnumerator OptionExorcist( IDialogOption option )
	{
		yield return C.Exorcist.Say( "Ha ha ha! Meine mutter! Exorcisms are not as they show in the movies, with the spinning heads and the green vomit.", 18 );
		yield return C.Exorcist.Say( "You can find some broken bones and nonsensical talking. But usually it's all tears and suffering.", 19 );
		yield return C.Exorcist.Say( "I'm sorry to disappoint you. No spinning heads lately.", 20 );
		OptionOff( "Exorcist" );
		OptionOn( "Exorcist2" );
		yield return E.Break;
	}
	
	IEnumerator OptionExorcist2( IDialogOption option )
	{
		yield return C.Exorcist.Say( "Being an exorcist is mostly an intellectual endeavor.", 21 );
		yield return C.Exorcist.Say( "The old writings are filled with demonic entities that we need to research before doing the actual exorcisms.", 22 );
		OptionOff( "Exorcist2" );
		OptionOn( "Exorcist3" );
		yield return E.Break;
	}
	
	IEnumerator OptionExorcist3( IDialogOption option )
	{
		yield return C.Exorcist.Say( "I'm not sure if they even exist. But if I ever find one, I'd use my holy water as with the other creatures of evil.", 23 );
		OptionOff( "Exorcist3" );
		OptionOn( "Exorcist4" );
		yield return E.Break;
	}
	
	IEnumerator OptionExorcist4( IDialogOption option )
	{
		yield return C.Exorcist.Say( "My orders are clear: unless I find other signs of demonic activity, I must remain focused on Santa Monica.", 24 );
		// Unlike the earlier steps, Exorcist4 stays on after it is chosen and only adds Exorcist5;
		// choosing it again turns on an option that is already on.
		OptionOn( "Exorcist5" );
		yield return E.Break;
	}
	
	/// <summary>
	/// Exorcist5 and SantaMonica change no options, so they stay available and can be asked again.
	/// </summary>
	IEnumerator OptionExorcist5( IDialogOption option )
	{
		yield return C.Exorcist.Say( "Signs of demonic activity are physical proof of the powers of evil, like a photo of a ghost or a cult worshipping Satan.", 29 );
		yield return C.Exorcist.Say( "In order to avoid modern misconceptions, we prefer demonic activity with a solid historial background.", 30 );
		yield return E.Break;
	}
	
	IEnumerator OptionSantaMonica( IDialogOption option )
	{
		yield return C.Exorcist.Say( "Oh! I wish I had more time to do some tourism. I have barely left this diner.", 25 );
		yield return E.Break;	
	}

	IEnumerator OptionExit( IDialogOption option )
	{
		yield return C.Exorcist.Say( "Good bye!", 26 );
		// This class has no OnStop, so this is the only place here where ResetDialogZoom is
		// called.
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
