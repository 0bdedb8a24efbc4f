/*
 * Runs the conversation with the security guard as a coroutine-driven dialog tree. OnStart
 * registers every option with its localized player line, then either plays a first greeting and
 * shows the opening menu or, on later visits, greets by the player's gender. Each Option handler
 * plays the guard's lines and then turns options on or off, so the Alpha questions unlock one
 * after another. Only OptionExit stops the dialog, and it also resets the dialog zoom.
 */
using System.Collections;
using System.Collections.Generic;
using PowerScript;
using PowerTools.Quest;

public class DialogTalkToSecurityGuard : DialogTreeScript<DialogTalkToSecurityGuard>
{
	private IEnumerator OnStart()
	{		
		// The third argument is a TalkPrefix name passed as a string, so the player speaks that
		// line with a mood animation; options without it use no prefix.
		D.Current.SetDialogOption("Intro", SystemText.Localize("What are you doing?", 1873), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Alpha1", SystemText.Localize("Do you know the big guy with the mohawk?", 1874));
		D.Current.SetDialogOption("Alpha2", SystemText.Localize("Do you work together?", 1875), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Alpha3", SystemText.Localize("I can't go to the beach because of the big guy with the mohawk!", 1876), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1877));
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

		// Only the first showing calls IntroChoice, which narrows the menu to three options; on
		// later visits the options keep whatever on/off state earlier choices left.
		if (D.Current.FirstTimeShown)
		{
			yield return C.SecurityGuard.Say("Good evening, what can I do for you?", 0);
			IntroChoice();
		}
		else
		{
	        if (Globals.IsMale()) yield return C.SecurityGuard.Say("Good evening, sir.", 1);
	        else yield return C.SecurityGuard.Say("Good evening, madam.", 2);
        }
        
        // The mohawk question is offered only once the player has already interacted with Alpha
        // (use count above zero), and this check runs on every start.
        if (C.Alpha.UseCount > 0) D.Current.OptionOn("Alpha1");
		yield return E.Break;
	}

	/// <summary>
	/// Hides every option first, so Alpha questions and anything else registered above stay hidden
	/// until something turns them on.
	/// </summary>
	private void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Intro");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}
	
	private IEnumerator OptionIntro(IDialogOption option)
	{
		yield return C.SecurityGuard.Say("Well, I'm doing the night shift. Safeguard your vehicles with a vigilant eye.", 3);		
		yield return E.Break;
	}	
	
	/// <summary>
	/// Alpha1, Alpha2 and Alpha3 form a chain: each handler retires its own option with
	/// OptionOffForever and switches on the next one, and Alpha3 ends the chain.
	/// </summary>
	private IEnumerator OptionAlpha1(IDialogOption option)
	{
		yield return C.SecurityGuard.Say("Yeah, of course. These punks spend all day and night here at the parking lot.", 4);	
		yield return C.SecurityGuard.Say("Drinking beer and sit on their asses. That's all they do.", 5);	
		OptionOffForever("Alpha1");
		OptionOn("Alpha2");
		yield return E.Break;
	}	
	
	private IEnumerator OptionAlpha2(IDialogOption option)
	{
		yield return C.SecurityGuard.Say("What?! No, that punk has never worked a single day of his entire life.", 6);	
		yield return C.SecurityGuard.Say("They must be playing some kind of joke on you.", 7);	
		OptionOffForever("Alpha2");
		OptionOn("Alpha3");
		yield return E.Break;
	}	
	
	private IEnumerator OptionAlpha3(IDialogOption option)
	{
		yield return C.SecurityGuard.Say("I wish I could help you, but they only pay me to watch over the cars.", 8);	
		OptionOffForever("Alpha3");
		yield return E.Break;
	}	
	
	private IEnumerator OptionSantaMonica(IDialogOption option)
	{
		yield return C.SecurityGuard.Say("I'm not much of a swimmer but you have to see the beach of Santa Monica.", 9);	
		yield return C.SecurityGuard.Say("It's just through the stairs on the left. You can't miss it.", 10);	
		yield return E.Break;
	}	
	
	private IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.SecurityGuard.Say("Bye.", 11);
		// Stop comes before ResetDialogZoom, so the zoom is restored after the dialog has been
		// told to end.
		Stop();
	    Globals.ResetDialogZoom();		
		yield return E.Break;
	}	

}
