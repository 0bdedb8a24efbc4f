/*
 * Runs the conversation with Tess, which moves through three menus in a fixed order. The first
 * showing plays Intro, which adds the BernardThung_1 quest and offers four excuses. Any excuse
 * leads to the same IntroAnswer speech and a menu of three replies. Any reply leads to
 * QuestAccept, which adds the Tess quest, sets up the regular menu and stops the dialog. Later
 * visits greet with "Yes?" and show whatever options are still on. Tess's lines switch AnimPrefix
 * to pick an angry or smiling talk animation and clear it afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using PowerScript;
using PowerTools.Quest;

public class DialogTalkToTess : DialogTreeScript<DialogTalkToTess>
{
	private IEnumerator OnStart()
	{		
		D.Current.SetDialogOption("Intro1", SystemText.Localize("It wasn't me!", 1159), GlobalScript.TalkPrefix.Surprise.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("Let me tell you the whole story.", 1160), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intro3", SystemText.Localize("I can explain!", 1161), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intro4", SystemText.Localize("...", 1162));		
		D.Current.SetDialogOption("Quest1", SystemText.Localize("Sure thing. It's the least I can do.", 1163), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Quest2", SystemText.Localize("Let me see what I can do.", 1164));		
		D.Current.SetDialogOption("Quest3", SystemText.Localize("Whatever.", 1165), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Club", SystemText.Localize("Somebody told me your sister is in charge of the Madhouse Club.", 1880), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Thung", SystemText.Localize("Do you know where is Bernard Thung?", 982), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me something about Santa Monica.", 1933));
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		
		// This runs before the first-visit branch, so on a first showing the HideAllOptions inside
		// IntroChoice hides Thung again; it stays visible only on later visits.
		if (Globals.HasQuest(GlobalScript.Quests.BernardThung_2)) OptionOn("Thung");
		
		if (D.Current.FirstTimeShown)
		{
			yield return Intro();
		}
		else
		{
			yield return C.Tess.Say("Yes?", 1);
		}
	    yield return E.Break;
	}

	private void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		OptionOn("Intro3");
		OptionOn("Intro4");
	}	

	private void QuestChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Quest1");
		OptionOn("Quest2");
		OptionOn("Quest3");
	}		
	
	private void TessChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Club");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}		
	
	/// <summary>
	/// Sets an angry prefix only for the first line and clears it before the quest is added, so
	/// later lines use the default animation.
	/// </summary>
	public IEnumerator Intro()
	{
        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
        yield return C.Tess.Say("What have you done?! It was my event at the Noir Gallery!", 2);
        C.Tess.AnimPrefix = "";
        
        Globals.AddQuest(GlobalScript.Quests.BernardThung_1);

		IntroChoice();
	    yield return E.Break;
	}

	/// <summary>
	/// The four intro options differ only in the player's line; all of them defer to IntroAnswer,
	/// so a change to the story belongs there.
	/// </summary>
	public IEnumerator OptionIntro1(DialogOption option)
	{
        yield return IntroAnswer();
	    yield return E.Break;
	}

	public IEnumerator OptionIntro2(DialogOption option)
	{
        yield return IntroAnswer();
	    yield return E.Break;
	}
	
	public IEnumerator OptionIntro3(DialogOption option)
	{
        yield return IntroAnswer();
	    yield return E.Break;
	}
	
	public IEnumerator OptionIntro4(DialogOption option)
	{
        yield return IntroAnswer();
	    yield return E.Break;
	}	
	
	private IEnumerator IntroAnswer()
	{
        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
        yield return C.Tess.Say("I already know what happened, don't waste my precious time with your futile excuses, fledgeling.", 3);        
        C.Tess.AnimPrefix = "";
        yield return C.Tess.Say("Juliette told me everything that there is to know. You have ruined years of careful preparations.", 4);        
		
        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
        yield return C.Tess.Say("And still you want me to call off the feud with Thung!", 5);
        C.Tess.AnimPrefix = "";

        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
        yield return C.Tess.Say("But of course, I'm well aware of the fact that Juliette played you just like she plays with everyone else.", 6);
        yield return C.Tess.Say("I am magnanimous. Let us forgive and forget... but first, there's a small favor a have to ask of you.", 7);

        C.Tess.AnimPrefix = "";
		yield return C.Tess.Say("There's a police investigation at the apartment 102 of the Lodgings. A very unclean affair, I must add.", 8);
		yield return C.Tess.Say("A young vampire who goes by the name of Marian was turned into ashes at her apartment. ", 9);
		yield return C.Tess.Say("Apparently some vampire hunters took care of her during her sleep. The hunters left some leads at the crime scene that you must remove.", 10);
        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Tess.Say("You have to go and investigate the crime scene. We don't want the police to find any supernatural evidence, right?", 11);        
        C.Tess.AnimPrefix = "";
		
		// Only if the player holds the charity box is it removed and Juliette_4 added; a player
		// without it gets the same speech with no inventory or quest change.
		if (I.CharityBox.Owned == true)
		{
			I.CharityBox.Remove();
			Globals.AddQuest(GlobalScript.Quests.Juliette_4);
		}
				
		// QuestChoice replaces the excuse menu with the three replies, all of which end in
		// QuestAccept.
		QuestChoice();
		yield return E.Break;
    }
	
	private IEnumerator OptionQuest1(IDialogOption option)
	{
		yield return QuestAccept();
		yield return E.Break;
	}	
	
	private IEnumerator OptionQuest2(IDialogOption option)
	{
		yield return QuestAccept();
		yield return E.Break;
	}	
	
	private IEnumerator OptionQuest3(IDialogOption option)
	{
		yield return QuestAccept();
		yield return E.Break;
	}		
	
	/// <summary>
	/// TessChoice is set up before Stop, so the next visit, which skips the intro, opens on Club,
	/// SantaMonica and Exit, plus Thung when OnStart turns it on.
	/// </summary>
	private IEnumerator QuestAccept()
	{
        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
        yield return C.Tess.Say("Excellent! Come back when it's done.", 12);
        C.Tess.AnimPrefix = "";

    	Globals.AddQuest(GlobalScript.Quests.Tess);
		TessChoice();					
		Stop();
		yield return E.Break;
	}
	
	private IEnumerator OptionClub(IDialogOption option)
	{
        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
        yield return C.Tess.Say("Nonsense! My sister is just the pretty face behind the counter giving free shots of Tequila on the house.", 13);        
        C.Tess.AnimPrefix = "";
        yield return C.Tess.Say("I'm the one doing all the hard work behind the curtains. The meetings, the management and the finances.", 14);

        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
        yield return C.Tess.Say("I understand your misunderstanding but in fact I am the only proprietor of the Madhouse Club.", 15);
        C.Tess.AnimPrefix = "";

        // Uses OptionOff rather than OptionOffForever, unlike the one-time options in the other
        // dialogs.
        OptionOff("Club");
		yield return E.Break;
	}	
	

	private IEnumerator OptionThung(IDialogOption option)
	{
        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Tess.Say("What?! Of course not! If I knew where that filthy sewer rat was hiding I would have killed him sooner.", 34);
        C.Tess.AnimPrefix = "";
		yield return C.Tess.Say("However, I've heard rumors about his whereabouts.", 35);
		yield return C.Tess.Say("The word on the street is that he is hiding in an abandoned property in second street.", 36);
	    yield return E.Break;
	}		
	
	private IEnumerator OptionSantaMonica(IDialogOption option)
	{
        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
        yield return C.Tess.Say("What can I tell you, fledgeling! Santa Monica is a ripe apple ready to be picked and enjoyed.", 27);
        C.Tess.AnimPrefix = "";
        yield return C.Tess.Say("Most people see the city as a beautiful place where the sun sets over the bay. But they don't see the potential, the endless possibilities.", 28);
		yield return E.Break;
	}	

	
	private IEnumerator OptionExit(IDialogOption option)
	{
        C.Tess.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
        yield return C.Tess.Say("Okay.", 16);
        C.Tess.AnimPrefix = "";
		Stop();
	    Globals.ResetDialogZoom();		
		yield return E.Break;
	}	
	
	/// <summary>
	/// Resets the dialog zoom when the dialog stops, which also covers QuestAccept, since it calls
	/// Stop without passing through OptionExit.
	/// </summary>
	public IEnumerator OnStop()
	{
	    Globals.ResetDialogZoom();
	    yield return E.Break;
	}

}
