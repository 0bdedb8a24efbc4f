/*
 * Runs the conversation with the officer at the investigation. OnStart registers all option texts
 * and, on the first showing only, narrows the menu to Investigation, SantaMonica and Exit.
 * Investigation, Death and Supernatural form a chain in which each handler hides its own option
 * and shows the next, so they are asked once and in order. The four Victim options are removed
 * with OptionOffForever after one use, while SantaMonica and Exit are never switched off and can
 * be picked again.
 */
using System.Collections;
using PowerTools.Quest;
using PowerTools;
using static GlobalScript;

public class DialogTalkToOfficerJohnson : DialogTreeScript<DialogTalkToOfficerJohnson>
{		
	public IEnumerator OnStart ()
	{
		// Options registered without a talk prefix argument get only their text.
		D.Current.SetDialogOption ("Investigation", SystemText.Localize ("What's the current state of the investigation?", 1802));
		D.Current.SetDialogOption ("Death", SystemText.Localize ("Which is the cause of death?", 1803), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption ("Supernatural", SystemText.Localize ("Why are you so sure it's supernatural?", 1804));
		D.Current.SetDialogOption ("VictimName", SystemText.Localize ("I think I've found the victim's name.", 1805), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption ("VictimOrigin", SystemText.Localize ("I think I've found the victim's origin.", 1806), TalkPrefix.Confused.ToString()); 
		D.Current.SetDialogOption ("VictimDeath", SystemText.Localize ("I think I've found the cause of death.", 1807), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption ("VictimMurderer", SystemText.Localize ("I think I've found who were the murderers.", 1808), TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption ("SantaMonica", SystemText.Localize ("Tell me about Santa Monica.", 1809));
		D.Current.SetDialogOption ("Exit", Globals.GetRandomBye(), TalkPrefix.Smile.ToString());  

		// Only the first showing sets up the menu; this method does not reset visibility on later
		// openings.
		if (D.Current.FirstTimeShown) 
		{
			IntroChoice();
		}
		
		yield return E.Break;
	}

	void IntroChoice ()
	{
		D.Current.HideAllOptions();
		OptionOn ("Investigation");
		OptionOn ("SantaMonica");
		OptionOn ("Exit");
	}

	IEnumerator OptionInvestigation (IDialogOption option) 
	{
		// Turning Investigation off and Death on moves the player one step down the chain.
		yield return C.OfficerJohnson.Say ("Not so good. The detective is having some problems with... the cause of death.", 1);

		OptionOff ("Investigation");
		OptionOn ("Death");
		yield return E.Break;
	}
	
	IEnumerator OptionDeath (IDialogOption option) 
	{
		yield return C.OfficerJohnson.Say ("I'd say it's obviously supernatural but the detective thinks otherwise.", 2);
		
		OptionOff ("Death");
		OptionOn ("Supernatural");
		yield return E.Break;
	}
	
	IEnumerator OptionSupernatural (IDialogOption option) 
	{
		yield return C.OfficerJohnson.Say ("Well, there's a wooden stake in the victim's heart... and the body is reduced to ashes...", 3);
		yield return C.OfficerJohnson.Say ("The signals could not be any stronger.", 4);
		// Supernatural ends the chain and turns on no further option.
		OptionOff ("Supernatural");

		yield return E.Break;
	}
	
	IEnumerator OptionVictimName (IDialogOption option) 
	{
		yield return C.OfficerJohnson.Say ("Oh! You mean the vampire's name?", 5);
		yield return C.Player.Say ("Errr... The name of the victim is Marian.", 367);
		yield return C.OfficerJohnson.Say ("Uh! Marian the Vampire, that makes a lot of sense.", 6);

		// OptionOffForever is used here instead of OptionOff, so this report can't be offered
		// again once it has been given.
		OptionOffForever ("VictimName");
		yield return E.Break;
	}

	IEnumerator OptionVictimOrigin (IDialogOption option) 
	{
		yield return C.OfficerJohnson.Say ("Do you mean her supernatural origin?", 7);
		yield return C.Player.Say ("Not exactly. The victim is a just regular human. She had food in her fridge, instead of blood. ", 368);
		yield return C.OfficerJohnson.Say ("Mmmh! Maybe it was a food-eating vampire or a vampire with a very peculiar diet...", 8);

		OptionOffForever ("VictimOrigin");
		yield return E.Break;
	}
	
	IEnumerator OptionVictimDeath (IDialogOption option) 
	{
		yield return C.OfficerJohnson.Say ("Oh! Really?", 9);
		yield return C.Player.Say ("The victim was burned with gasoline while sleeping.", 369);
		yield return C.OfficerJohnson.Say ("Are you sure it wasn't supernatural fire?", 10);
		yield return C.Player.Say ("Nah, I'm pretty sure it was gasoline.", 370);
			
		OptionOffForever ("VictimDeath");
		yield return E.Break;
	}
	
	IEnumerator OptionVictimMurderer (IDialogOption option) 
	{
		yield return C.OfficerJohnson.Say ("Ah! Who is the vampire slayer? Is it a secret society? A teenage girl?", 11);
		yield return C.Player.Say ("...", 371);
		yield return C.Player.Say ("You know what? Never mind.", 372);

		OptionOffForever ("VictimMurderer");
		yield return E.Break;
	}

	/// <summary>
	/// There is no OptionOff here, so this topic stays in the menu and can be repeated.
	/// </summary>
	IEnumerator OptionSantaMonica (IDialogOption option) 
	{
		yield return C.OfficerJohnson.Say ("You been to Trip's Pawnshop? It's at the end of main street.", 12);
		yield return C.OfficerJohnson.Say ("There you can find a lot of useful items for a reasonable price.", 13);
		yield return E.Break;
	}	
	
	IEnumerator OptionExit (IDialogOption option)
	{
		yield return C.OfficerJohnson.Say ("See you around.", 14);
		// Stop is called only after the farewell line has finished, and the dialog zoom is reset
		// after that.
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}	

}
