/*
 * Runs the conversation with HomelessDoug. A first visit plays the begging line and offers three
 * intro replies, while later visits play a different greeting and change no options. Any intro
 * reply leads to HomelessDougDefaultDialog, which opens the main menu of Cart, Street and Exit.
 * Cart unlocks ArtProject, which grants the Vodka quest and unlocks Booze; Cart, ArtProject, Booze
 * and Street each turn themselves off once heard.
 */
using PowerScript;
using PowerTools.Quest;
using System.Collections;
using UnityEngine;

public class DialogTalkToHomelessDoug : DialogTreeScript<DialogTalkToHomelessDoug>
{
	public System.Collections.IEnumerator OnStart()
	{
		D.Current.SetDialogOption( "Intro1", SystemText.Localize( "Sure, let me see what I have.", 1593 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Intro2", SystemText.Localize( "Let me give you a piece of advice, instead. Winners don't use drugs.", 1594 )  );
		D.Current.SetDialogOption( "Intro3", SystemText.Localize( "Yikes! Don't get too close. You stink of rotten tuna.", 1595 ), GlobalScript.TalkPrefix.Angry.ToString() );
		D.Current.SetDialogOption( "Cart", SystemText.Localize( "There's a lot of stuff in your cart. Do you really need all those things?", 1596 ), GlobalScript.TalkPrefix.Confused.ToString() );
		D.Current.SetDialogOption( "ArtProject", SystemText.Localize( "Is there anything you need for your art project?", 1597 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Street", SystemText.Localize( "How did you end up living in the street?", 1598 )  );
		D.Current.SetDialogOption( "Booze", SystemText.Localize( "Your art project seems like a good excuse to get free booze.", 1599 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Exit", QuestScript.Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString() );
		// IntroChoice runs only on the first visit, after the greeting line.
		if ( D.Current.FirstTimeShown )
		{
			yield return C.HomelessDoug.Say( "Spare some change?", 3 );
			IntroChoice();
		}
		else
		{
			yield return C.HomelessDoug.Say( "Hey! How ya doing, friend?", 4 );
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// Hides everything, so the three intro replies are the only options this method turns on.
	/// </summary>
	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn( "Intro1" );
		OptionOn( "Intro2" );
		OptionOn( "Intro3" );
	}
	
	/// <summary>
	/// Unlike IntroChoice, this turns the intro replies off one by one instead of calling
	/// HideAllOptions, so any other option that is already on stays on.
	/// </summary>
	void HomelessDougDefaultDialog()
	{
		OptionOff( "Intro1" );
		OptionOff( "Intro2" );
		OptionOff( "Intro3" );
		OptionOn( "Cart" );
		OptionOn( "Street" );
		OptionOn( "Exit" );
	}

	/// <summary>
	/// The three intro replies differ only in Doug's reaction; each of them ends in
	/// HomelessDougDefaultDialog.
	/// </summary>
	IEnumerator OptionIntro1( IDialogOption option )
	{
		yield return C.HomelessDoug.Say( "No rush here. My name's Doug, by the way.", 5 );
		yield return C.HomelessDoug.Say( "But everyone calls me Homeless Doug because of apparent reasons.", 6 );
		HomelessDougDefaultDialog();
		yield return E.Break;
	}

	IEnumerator OptionIntro2( IDialogOption option )
	{
		yield return C.HomelessDoug.Say( "Ha! That's a good one. Winners don't use drugs. They sell them! And become filthy rich.", 7 );
		HomelessDougDefaultDialog();
		yield return E.Break;
	}
	
	IEnumerator OptionIntro3( IDialogOption option )
	{
		yield return C.HomelessDoug.Say( "I know. Actually there's a real tuna rotting in my cart.", 8 );
		HomelessDougDefaultDialog();
		yield return E.Break;
	}
	
	IEnumerator OptionCart( IDialogOption option )
	{
		yield return C.HomelessDoug.Say( "Look at me. I don't need much. But I enjoy art and I'm working on a new project for the Noir Gallery.", 9 );
		yield return C.HomelessDoug.Say( "It's called cumulative art. It represents the emptiness of the modern world.", 10 );
		OptionOff( "Cart" );
		OptionOn( "ArtProject" );
		yield return E.Break;
	}
	
	IEnumerator OptionArtProject( IDialogOption option )
	{
		yield return C.HomelessDoug.Say( "Now that you mention it, I've been looking for three particular pieces that I can't find.", 11 );
		yield return C.HomelessDoug.Say( "Russian vodka bottles. They represent the end of the cold war and the triumph of capitalism.", 12 );
		// ArtProject turns itself off right after granting Vodka, and OptionCart is the only
		// handler that turns it on.
		Globals.AddQuest( GlobalScript.Quests.Vodka );
		OptionOff( "ArtProject" );
		OptionOn( "Booze" );
		yield return E.Break;
	}
	
	IEnumerator OptionStreet( IDialogOption option )
	{
		yield return C.HomelessDoug.Say( "You know, there's always a tragic story. Mine involves hookers and casinos. Oh! I enjoyed my five seconds of fame.", 13 );
		OptionOff( "Street" );
		yield return E.Break;
	}
	
	IEnumerator OptionBooze( IDialogOption option )
	{
		yield return C.HomelessDoug.Say( "Free booze! You have no idea what you're talking about. It's a meaningful piece of art!", 14 );
		yield return C.HomelessDoug.Say( "And I'm a homeless person, I don't need excuses to drink vodka!", 15 );
		OptionOff( "Booze" );
		yield return E.Break;
	}

	/// <summary>
	/// Exit is the only handler here that stops the dialog or resets the zoom.
	/// </summary>
	IEnumerator OptionExit( IDialogOption option )
	{
		yield return C.HomelessDoug.Say( "See ya! I'll be right here.", 16 );
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
