/*
 * Runs the conversation with Jimmy Johnson as a branching menu of options. OnStart registers every
 * option with its localized text and a talk prefix, and only on the first showing limits the menu
 * to three intro replies. Any intro reply leads through JimmyIntro to the main menu. From there,
 * Intimidate or Seduce saves the visible options and swaps in a four-line submenu. Every line in
 * either submenu ends the same way: the player gets the golden watch, the saved menu is restored
 * with both routes removed for good, and the dialog stops.
 */
using System.Collections;
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using TalkPrefix = GlobalScript.TalkPrefix;

public class DialogTalkToJimmyJohnson : DialogTreeScript<DialogTalkToJimmyJohnson>
{
	IEnumerator OnStart()
	{
		// Every option is registered here with its text and an optional talk prefix, whether or
		// not it is shown yet; the Option<Id> handlers below follow these ids by name.
		D.Current.SetDialogOption("Intro1", SystemText.Localize("Do I look like a drug dealer?", 1639), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("Yes, I can sell you anything you need.", 1640), TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Intro3", SystemText.Localize("No, I'm afraid I'm not your black-market peddler.", 1641), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Drugs", SystemText.Localize("Let's get down to business. What can I hit you with, my friend?", 1642), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intimidate", SystemText.Localize("(Intimidate) I like your watch. Give it to me!", 1643), TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate1", SystemText.Localize("You heard me, muffin-sucker! Gimme that watch!", 1093), TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate2", SystemText.Localize("I don't have time to waste on you, mortal. Give it to me! Now!", 1094), TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Intimidate3", SystemText.Localize("The watch or your life. The choice is yours.", 1095));
		D.Current.SetDialogOption("Intimidate4", SystemText.Localize("I'll crush your skull and drink all of your blood. The watch! Now!", 1096), TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Seduce", SystemText.Localize("(Seduction) I love your watch. Trade it for a kiss?", 1644), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Seduce1", SystemText.Localize("Yeah! A sweet, long and wet kiss that you'll never forget.", 1097), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Seduce2", SystemText.Localize("Come closer, big boy. I'm gonna give you unspeakable pleasure!", 1098), TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Seduce3", SystemText.Localize("A kiss means rough sex. *WINK*", 1099), TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Seduce4", SystemText.Localize("I've never kissed a lawyer before. I wonder how it tastes.", 1100), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("About", SystemText.Localize("Tell me about yourself.", 1645), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1646));
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), TalkPrefix.Smile.ToString());

		// The two skill routes are offered only when the matching global skill flag is set.
		if (Globals.SkillIntimidate)
			OptionOn("Intimidate");
		if (Globals.SkillSeduce)
			OptionOn("Seduce");

		if (D.Current.FirstTimeShown)
		{
			yield return C.JimmyJohnson.Say("Excuse me, are you the so-called black-market peddler?", 0);
			IntroChoice();
		}
		else
		{
			yield return C.JimmyJohnson.Say("What can I do for you?", 1);
		}

		yield return E.Break;
	}

	void IntroChoice()
	{
		// Hiding first clears the Intimidate and Seduce options just turned on, so a first meeting
		// shows only the three intro replies.
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		OptionOn("Intro3");
	}

	/// <summary>
	/// Builds the main menu. It repeats the skill checks from OnStart because the hide at its start
	/// also removes those options.
	/// </summary>
	void JimmyChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("About");
		OptionOn("SantaMonica");
		OptionOn("Exit");
		if (Globals.SkillIntimidate)
			OptionOn("Intimidate");
		if (Globals.SkillSeduce)
			OptionOn("Seduce");
	}

	void IntimidateChoice()
	{
		// The save must come before the hide; otherwise the stored set would be empty and
		// LoadLastVisibleOptions would bring back no main menu.
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Intimidate1");
		OptionOn("Intimidate2");
		OptionOn("Intimidate3");
		OptionOn("Intimidate4");
	}

	IEnumerator IntimidateSuccess()
	{
		yield return C.JimmyJohnson.Say("But that's my father's watch!", 13);
		// The prefix is set for one line and then cleared to an empty string, so later player
		// lines use the default animation.
		C.Player.AnimPrefix = TalkPrefix.Angry.ToString();
		yield return C.Player.Say("Don't make me ask twice.", 354);
		C.Player.AnimPrefix = "";
		yield return C.JimmyJohnson.Say("All right, all right... here you go.", 14);
		yield return C.Player.PlayAnimation("Use");
		I.GoldenWatch.Add();
		// The restore runs before the two OptionOffForever calls, so the restored menu cannot
		// bring Intimidate or Seduce back.
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Intimidate");
		OptionOffForever("Seduce");
		// Stop ends the dialog and ResetDialogZoom follows it, in the same order as OptionExit.
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	void SeduceChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Seduce1");
		OptionOn("Seduce2");
		OptionOn("Seduce3");
		OptionOn("Seduce4");
	}

	IEnumerator SeduceSuccess()
	{
		yield return C.JimmyJohnson.Say("Mmmm... That tickles! *CHUCKLE*", 15);
		yield return C.Player.PlayAnimation("Use");
		I.GoldenWatch.Add();
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Intimidate");
		OptionOffForever("Seduce");
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	/// <summary>
	/// Shared by all three intro replies; it speaks Jimmy's introduction and then swaps in the main
	/// menu.
	/// </summary>
	public IEnumerator JimmyIntro()
	{
		yield return C.JimmyJohnson.Say("My name's Jimmy. Jimmy Johnson, attorney-at-law.", 2);
		JimmyChoice();
		yield return E.Break;
	}

	IEnumerator OptionIntro1(IDialogOption option)
	{
		yield return C.JimmyJohnson.Say("Well, yes, in a certain way, I suppose. I've been waiting here for hours and the so-called peddler is not showing up.", 3);
		yield return JimmyIntro();
		yield return E.Break;
	}

	IEnumerator OptionIntro2(IDialogOption option)
	{
		yield return C.JimmyJohnson.Say("Excellent!", 4);
		yield return JimmyIntro();
		// Drugs is turned on after JimmyIntro, because JimmyChoice hides all options and would
		// hide it if it were turned on earlier.
		OptionOn("Drugs");
		yield return E.Break;
	}

	IEnumerator OptionIntro3(IDialogOption option)
	{
		yield return C.JimmyJohnson.Say("I know, I've been waiting here for hours and the so-called peddler is not showing up.", 5);
		yield return JimmyIntro();
		yield return E.Break;
	}

	IEnumerator OptionDrugs(IDialogOption option)
	{
		yield return C.JimmyJohnson.Say("Uh! I like it when they go straight down to business.", 6);
		yield return C.JimmyJohnson.Say("Powder, I'm looking for some nose candy, if you know what I mean.", 7);
		yield return C.Player.Say("Yeah, but I'm pretty sure it's illegal to buy drugs in the middle of the street.", 351);
		yield return C.JimmyJohnson.Say("How come?", 8);
		yield return C.Player.Say("Winners don't use drugs.", 352);
		// Turned off after one use; About does the same, while SantaMonica stays on and can be
		// asked again.
		OptionOff("Drugs");
		yield return E.Break;
	}

	IEnumerator OptionAbout(IDialogOption option)
	{
		yield return C.JimmyJohnson.Say("We're in the middle of the night. Maybe it's not a good time to trade life stories.", 9);
		OptionOff("About");
		yield return E.Break;
	}

	IEnumerator OptionSantaMonica(IDialogOption option)
	{
		yield return C.JimmyJohnson.Say("This city is amazing. Everything is open all night long. Even the bailbonds!", 10);
		yield return C.JimmyJohnson.Say("You should pay them a visit. They're at the start of second street. Say hi to Arthur Killpatrick on my behalf.", 11);
		yield return E.Break;
	}

	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.JimmyJohnson.Say("Bye.", 12);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	IEnumerator OptionIntimidate(IDialogOption option)
	{
		// The Horror prefix applies only to the "What?!" line and is cleared before the submenu
		// opens.
		C.JimmyJohnson.AnimPrefix = TalkPrefix.Horror.ToString();
		yield return C.JimmyJohnson.Say("What?!", 353);
		C.JimmyJohnson.AnimPrefix = "";
		IntimidateChoice();
		yield return E.Break;
	}

	/// <summary>
	/// All four intimidate lines give the same result, so only the player's wording differs.
	/// </summary>
	IEnumerator OptionIntimidate1(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}

	IEnumerator OptionIntimidate2(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}

	IEnumerator OptionIntimidate3(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}

	IEnumerator OptionIntimidate4(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}

	IEnumerator OptionSeduce(IDialogOption option)
	{
		yield return C.Player.Say("What do you say, honey?", 355);
		SeduceChoice();
		yield return E.Break;
	}

	/// <summary>
	/// Like the intimidate lines, every seduce line leads to the same SeduceSuccess.
	/// </summary>
	IEnumerator OptionSeduce1(IDialogOption option)
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	IEnumerator OptionSeduce2(IDialogOption option)
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	IEnumerator OptionSeduce3(IDialogOption option)
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	IEnumerator OptionSeduce4(IDialogOption option)
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	IEnumerator Option2(IDialogOption option)
	{
		yield return E.Break;
	}
}
