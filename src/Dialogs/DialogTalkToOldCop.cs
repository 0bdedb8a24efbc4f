/*
 * Runs the conversation with the retired cop at the bar. OnStart registers all option texts, plays
 * the introduction on the first showing or a short greeting otherwise, and then offers VampireKiss
 * if the Barman quest is held. The introduction shows three replies that all lead to
 * IntroResponse, which replaces them with the regular topics Doing, Club, Drink and Exit. Each
 * regular topic turns itself off after use, while Exit stays available.
 */
using System.Collections;
using PowerTools.Quest;
using static GlobalScript;

public class DialogTalkToOldCop : DialogTreeScript<DialogTalkToOldCop>
{		
	public IEnumerator OnStart ()
	{
		D.Current.SetDialogOption ("Intro1", SystemText.Localize ("Nice to meet you, James. Need some help?", 992), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption ("Intro2", SystemText.Localize ("It's not so bad. Now you have some company.", 993));
		D.Current.SetDialogOption ("Intro3", SystemText.Localize ("Don't you cops always end like this?", 994), TalkPrefix.Angry.ToString());   
		D.Current.SetDialogOption ("Doing", SystemText.Localize ("How you doing?", 1815), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption ("Club", SystemText.Localize ("What's your opinion about the Madhouse Club?", 1816));
		D.Current.SetDialogOption ("Drink", SystemText.Localize ("What are you drinking?", 1817), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption ("VampireKiss", SystemText.Localize ("Have you heard about the Vampire's Kiss?", 1818));
		D.Current.SetDialogOption ("Exit", Globals.GetRandomBye(), TalkPrefix.Smile.ToString());  

		if (D.Current.FirstTimeShown) 
		{
			// Intro hides every option and shows the three intro replies, so it must run before
			// VampireKiss is switched on below; otherwise that option would be hidden again.
			yield return D.TalkToOldCop.GetScript<DialogTalkToOldCop>().Intro();
		}
		else 
		{ 
			yield return D.TalkToOldCop.GetScript<DialogTalkToOldCop>().HiAgain();
		}

		// On a first showing, VampireKiss appears next to the three intro replies, and the
		// HideAllOptions in OldCopChoices hides it once any reply is picked. From the second
		// opening on there is no intro, so it sits beside the regular topics.
		if (Globals.HasQuest (GlobalScript.Quests.Barman)) 
		{
			OptionOn ("VampireKiss");
		}

		yield return E.Break;
	}
	
	public IEnumerator Intro ()
	{
		yield return C.OldCop.Say ("Hi, my name's James. I used to be a cop, and now look at me.", 0);
		yield return C.OldCop.Say ("Drinking Scotch, by myself, in a filthy bar...", 1);
		IntroChoices();
		yield return E.Break;
	}

	public void IntroChoices ()
	{
		D.Current.HideAllOptions();
		OptionOn ("Intro1");
		OptionOn ("Intro2");
		OptionOn ("Intro3");
	}
	
	public void OldCopChoices ()
	{
		D.Current.HideAllOptions();
		OptionOn ("Doing");
		OptionOn ("Club");
		OptionOn ("Drink");
		OptionOn ("Exit");
	}

	public IEnumerator HiAgain ()
	{
		yield return C.OldCop.Say ("Good evening, friend.", 5);
		yield return E.Break;
	}
	
	/// <summary>
	/// Intro1, Intro2 and Intro3 differ only in the player's line; each runs the same IntroResponse
	/// and so ends in the same menu.
	/// </summary>
	IEnumerator OptionIntro1 (IDialogOption option) 
	{
		yield return IntroResponse();
		yield return E.Break;
	}
	
	IEnumerator OptionIntro2 (IDialogOption option) 
	{
		yield return IntroResponse();
		yield return E.Break;
	}	
	
	IEnumerator OptionIntro3 (IDialogOption option) 
	{
		yield return IntroResponse();
		yield return E.Break;
	}

	IEnumerator IntroResponse ()
	{
		yield return C.OldCop.Say ("Oh god! You're right! Sorry about that, I didn't mean it to sound so depressive.", 2);
		yield return C.OldCop.Say ("It's just the booze talking. And the retirement. My back's giving me some pains lately.", 3);
		yield return C.OldCop.Say ("But enough about me. How can I help you, friend?", 4);

		// Swapping in the regular topics here moves the player past the introduction; this call
		// hides the three intro replies instead of turning them off one by one.
		OldCopChoices();
		yield return E.Break;
	}	
	
	IEnumerator OptionDoing (IDialogOption option) 
	{
		yield return C.OldCop.Say ("There are some good days, and some bad days. But mostly I hang out here, by myself.", 6);
		yield return C.OldCop.Say ("I'd kill to get a case again...", 7);
		yield return C.OldCop.Say ("Not literally! I'm still a cop in my heart...", 8);
		OptionOff ("Doing");
		yield return E.Break;
	}
	
	IEnumerator OptionClub (IDialogOption option) 
	{
		yield return C.OldCop.Say ("It's not the best bar in town, but the booze is cheap and the music is so loud you can barely think.", 9);
		yield return C.OldCop.Say ("It's a shame the rest of the clientele is around thirteen years old.", 10);
		yield return C.OldCop.Say ("Just kidding. I'm the one who's outta place here... but this Scotch is really good.", 11);
		OptionOff ("Club");
		yield return E.Break;
	}
	
	IEnumerator OptionDrink (IDialogOption option) 
	{
		yield return C.OldCop.Say ("I'm not giving trademarks, but it's from Scotland and my name is James...", 12);
		OptionOff ("Drink");
		yield return E.Break;
	}	

	IEnumerator OptionVampireKiss (IDialogOption option) 
	{
		yield return C.OldCop.Say ("Is that a new videogame or something?", 13);
		yield return C.OldCop.Say ("I'm sorry kid, I'm a bit outta fashion with these things...", 14);
		// Removed for good after one answer, unlike Doing, Club and Drink, which use OptionOff.
		OptionOffForever ("VampireKiss");
		yield return E.Break;
	}	

	IEnumerator OptionExit (IDialogOption option)
	{
		yield return C.OldCop.Say ("See you around.", 15);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}	
	
}
