/*
 * Runs the conversation with Trip at the pawnshop. OnStart registers every option, opens with
 * either a welcome and the TripChoice menu or a return greeting, and then switches on options
 * whose conditions are met by game state: a used scissors hotspot, a red herring in hand, earlier
 * talks with Trip or Miss Webster, or the Miss Webster quest being done. Two sub-menus, the
 * pawnshop and junk replies, save the visible options, show three answers and then restore the
 * saved set. Reward handlers give items, change pawnshop props and hotspots, and stop the dialog.
 */
using System.Collections;
using System.Collections.Generic;
using PowerScript;
using PowerTools.Quest;

public class DialogTalkToTrip : DialogTreeScript<DialogTalkToTrip>
{
	public IEnumerator OnStart()
	{		
		D.Current.SetDialogOption("Pawnshop", SystemText.Localize("What is this place?", 1892), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Pawnshop1", SystemText.Localize("Yeah, sort of.", 1166), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Pawnshop2", SystemText.Localize("It's my first time in Santa Monica.", 1167));		
		D.Current.SetDialogOption("Pawnshop3", SystemText.Localize("Something like that.", 1168), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Buy", SystemText.Localize("I'm here to buy things. What do you have for sale?", 1893), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Sell", SystemText.Localize("I want to sell some of my junk.", 1894));		
		D.Current.SetDialogOption("BigScissors", SystemText.Localize("Gimme these big scissors.", 1895), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Junk", SystemText.Localize("What was that about the special junk?", 1896), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Junk1", SystemText.Localize("Okay. I'll see what I can do.", 1169), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Junk2", SystemText.Localize("I'll keep an eye open in case I stumble upon one of those.", 1170), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Junk3", SystemText.Localize("Noted.", 1171));
		D.Current.SetDialogOption("RedHerring", SystemText.Localize("I've found your red herring.", 1934), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Bored", SystemText.Localize("Trip, you seem rather bored.", 1897));
		D.Current.SetDialogOption("Help", SystemText.Localize("Is there anything I can do to help you with the boredom?", 1898), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("OldLady", SystemText.Localize("Who's that old lady? Looks like your only customer.", 1899));		
		D.Current.SetDialogOption("Quest", SystemText.Localize("I solved your problem with the old lady.", 1900), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1901));		
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

		// Only the first showing builds the TripChoice menu; later visits start from the options
		// left on before, and then the checks below add to them.
		if (D.Current.FirstTimeShown)
		{
			yield return C.Trip.Say("Welcome to Trip's Pawnshop. My name is Trip. You buying or selling?", 0);
			TripChoice();
		}
		else
		{
			yield return C.Trip.Say("Hey. Thanks for coming back. Waddaya need?", 1);
		}	
		
		// These checks run on every start, after the greeting. BigScissors needs the pawnshop's
		// BigScissors hotspot to have been used, RedHerring needs both the Junk option already
		// chosen and the item owned, and Bored needs Trip's use count above one.
		if (R.Pawnshop.GetHotspot("BigScissors").UseCount > 0) OptionOn("BigScissors");
		if (D.Current.GetOptionUsed("Junk") && I.RedHerring.Owned) OptionOn("RedHerring");
		if (C.Trip.UseCount > 1) OptionOn("Bored");
		if (C.MissWebster.UseCount > 0) OptionOn("OldLady");
		
		// Quest is offered only while the MissWebster quest is held and Miss Webster is no longer
		// visible in the room.
		if (Globals.HasQuest(GlobalScript.Quests.MissWebster) && !C.MissWebster.Visible) OptionOn("Quest");
	    yield return E.Break;
	}

	private void TripChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Pawnshop");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}
	
	/// <summary>
	/// The save must come before HideAllOptions, or the later LoadLastVisibleOptions would bring
	/// back an empty menu.
	/// </summary>
	private void PawnshopChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Pawnshop1");
		OptionOn("Pawnshop2");
		OptionOn("Pawnshop3");
	}		
	
	private void JunkChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Junk1");
		OptionOn("Junk2");
		OptionOn("Junk3");
	}				
	
	private IEnumerator OptionPawnshop(IDialogOption option)
	{		
		yield return C.Trip.Say("This is Trip's Pawnshop. A place to trade things for cash. Are you new in town or something?", 2);
		PawnshopChoice();		
		yield return E.Break;
	}

	/// <summary>
	/// LoadLastVisibleOptions restores the menu saved by PawnshopChoice, which still includes
	/// Pawnshop; the OptionOff after it removes that entry. Reversing the two calls would let the
	/// restore bring Pawnshop back.
	/// </summary>
	private IEnumerator TripWelcome()
	{
		yield return C.Trip.Say("Welcome to Santa Monica then.", 3);
		D.Current.LoadLastVisibleOptions();
		
		OptionOff("Pawnshop");
		OptionOn("Buy");
		OptionOn("Sell");
		yield return E.Break;
	}	
	
	private IEnumerator OptionPawnshop1(IDialogOption option)
	{
		yield return TripWelcome();
		yield return E.Break;
	}	
	
	private IEnumerator OptionPawnshop2(IDialogOption option)
	{
		yield return TripWelcome();
		yield return E.Break;
	}	
	
	private IEnumerator OptionPawnshop3(IDialogOption option)
	{
		yield return TripWelcome();
		yield return E.Break;
	}		
	
	private IEnumerator OptionBuy(IDialogOption option)
	{
		yield return C.Trip.Say("We have a fine selection of useless crap. But feel free to look around.", 4);
		OptionOff("Buy");
		yield return E.Break;
	}	

	private IEnumerator OptionSell(IDialogOption option)
	{
		// Selling only unlocks the Junk question; no item changes hands here.
		yield return C.Trip.Say("More crap? Nah, I already have the counter full of worthless garbage.", 5);		
		yield return C.Trip.Say("However, there's a very specific piece of junk that I'm looking for.", 6);
		OptionOff("Sell");
		OptionOn("Junk");
		yield return E.Break;
	}	
	
	private IEnumerator OptionJunk(IDialogOption option)
	{
		yield return C.Trip.Say("It's called 'red herring'. I'm not entirely sure what it looks like but there's some folks asking for them lately.", 7);
		JunkChoice();
		yield return E.Break;
	}	
	
	/// <summary>
	/// The same restore-then-remove order as TripWelcome: the saved menu is loaded first, then Junk
	/// is turned off so it does not reappear. The RedHerring quest is added whichever of the three
	/// replies is picked.
	/// </summary>
	private IEnumerator JunkAnswer()
	{
		yield return C.Trip.Say("Great. Thanks a lot.", 8);
		Globals.AddQuest(GlobalScript.Quests.RedHerring);
		D.Current.LoadLastVisibleOptions();
		OptionOff("Junk");
	}
	
	private IEnumerator OptionJunk1(IDialogOption option)
	{
		yield return JunkAnswer();
		yield return E.Break;
	}	
	
	private IEnumerator OptionJunk2(IDialogOption option)
	{
		yield return JunkAnswer();
		yield return E.Break;
	}		

	private IEnumerator OptionJunk3(IDialogOption option)
	{
		yield return JunkAnswer();
	    yield return E.Break;
	}
	
	/// <summary>
	/// Swaps the red herring for the incognito glasses after the player's Use animation, marks
	/// RedHerring_2 and stops the dialog; OptionOffForever keeps the option from returning even if
	/// OnStart's check would pass again.
	/// </summary>
	public IEnumerator OptionRedHerring(IDialogOption option)
	{
		yield return C.Trip.Say("Wow! I can't believe you found it. Thanks a lot!", 23);
		Globals.AddQuest(GlobalScript.Quests.RedHerring_2);		
		yield return C.Trip.Say("Here, let me give you my cheapest product as a reward.", 28);
		yield return C.Player.PlayAnimation("Use");
		I.RedHerring.Remove();
		I.IncognitoGlasses.Add();		
		OptionOffForever("RedHerring");
		Stop();
	    yield return E.Break;
	}	

	/// <summary>
	/// The item, the shop prop and its hotspot are changed together: hiding the prop and disabling
	/// the hotspot keep the scissors from being picked up again.
	/// </summary>
	private IEnumerator OptionBigScissors(IDialogOption option)
	{
		yield return C.Trip.Say("Yeah, sure. The first is on the house. They are a bit rusty but they are still great for cutting your toenails.", 9);		
		yield return C.Player.PlayAnimation("Use");
		I.BigScissors.Add();
		OptionOffForever("BigScissors");
		R.Pawnshop.GetProp("BigScissors").Visible = false;
		R.Pawnshop.GetHotspot("BigScissors").Disable();
		Stop();
	    yield return E.Break;
	}	
	
	private IEnumerator OptionBored(IDialogOption option)
	{
		yield return C.Trip.Say("Yeah, it's mostly the same thing night after night. And I'm always stuck in this side of the bulletproof glass, you know.", 10);
		OptionOffForever("Bored");
		OptionOn("Help");
	    yield return E.Break;
	}	
	
	private IEnumerator OptionHelp(IDialogOption option)
	{
		yield return C.Trip.Say("Well, maybe you could bring me something to smoke.", 11);
		yield return C.Player.Say("You mean a pack of cigarettes?", 374);
		yield return C.Trip.Say("I was thinking of another kind of cigarettes. You know, something more... happy.", 12);
		Globals.AddQuest(GlobalScript.Quests.DrugTrip);
		OptionOff("Help");
	    yield return E.Break;
	}		
	
	/// <summary>
	/// Besides adding the MissWebster quest, this reaches into Miss Webster's dialog and turns on
	/// its Leave option, so the two conversations depend on each other.
	/// </summary>
	private IEnumerator OptionOldLady(IDialogOption option)
	{
		yield return C.Trip.Say("Oh! Don't talk me about it!", 13);
		yield return C.Trip.Say("She's just standing there... aging... and she's scaring the shit out of me...", 14);
		yield return C.Trip.Say("What does she want?! Why is she staring at my stuff?! I can't stand it anymore...", 15);
		yield return C.Trip.Say("Can you make the old geezer leave? I'll give you my best product if you get rid of her.", 16);		
		Globals.AddQuest(GlobalScript.Quests.MissWebster);
		OptionOffForever("OldLady");
		D.TalkToMissWebster.OptionOn("Leave");
	    yield return E.Break;
	}	
	
	/// <summary>
	/// Completes the Miss Webster chain: adds MissWebster_3, gives the top hat, hides the Dress
	/// prop and disables its hotspot, then stops.
	/// </summary>
	private IEnumerator OptionQuest(IDialogOption option)
	{
		yield return C.Trip.Say("Uh! You've done it!", 17);
		yield return C.Trip.Say("A promise, a promise. Lemme see... here's my best product.", 18);
		Globals.AddQuest(GlobalScript.Quests.MissWebster_3);
		yield return C.Player.PlayAnimation("Use");
		I.TopHat.Add();
		R.Pawnshop.GetProp("Dress").Visible = false;
		R.Pawnshop.GetHotspot("Dress").Disable();
		OptionOffForever("Quest");
		Stop();
	    yield return E.Break;
	}		

	private IEnumerator OptionSantaMonica(IDialogOption option)
	{
		yield return C.Trip.Say("Have you been to the beach? It's absolutely amazing at night! You can get there through the stairs in the parking garage.", 19);
		yield return E.Break;
	}	
	
	private IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Trip.Say("See ya.", 20);
		Stop();
	    Globals.ResetDialogZoom();
		yield return E.Break;
	}	
	
	/// <summary>
	/// Resets the dialog zoom when the dialog stops, which also covers the reward handlers that
	/// call Stop without going through OptionExit.
	/// </summary>
	public IEnumerator OnStop()
	{
	    Globals.ResetDialogZoom();
	    yield return E.Break;
	}
}
