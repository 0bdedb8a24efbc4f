/*
 * Runs the conversation with Officer Carter. His greeting depends on the IsHappy flag in his
 * character script, which is read on every start: smiling and gendered when set, otherwise a yawn
 * and a brush-off. The first showing reveals Intro1, Intro2, SantaMonica and Exit. Intro2 unlocks
 * Investigation, which unlocks Tired, and Tired adds the PoliceOfficers quest. Smile moods are set
 * on his AnimPrefix just before chosen lines and cleared right after, so each mood covers only
 * those lines.
 */
using System.Collections;
using PowerScript;
using PowerTools.Quest;

public class DialogTalkToOfficerCarter : DialogTreeScript<DialogTalkToOfficerCarter>
{
	public IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Intro1", SystemText.Localize("Good evening, officer.", 1773), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Intro2", SystemText.Localize("What is going on? I live in the next apartment.", 1774), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Investigation", SystemText.Localize("I understand. And how long is this investigation gonna take?", 1775));
		D.Current.SetDialogOption("Tired", SystemText.Localize("You seem tired, agent. Can I help you?", 1776), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me something about Santa Monica.", 1777));
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		// Checked on each start, so once IsHappy changes, the next conversation uses the other
		// greeting.
		if (C.OfficerCarter.GetScript<CharacterOfficerCarter>().IsHappy)
		{
			C.OfficerCarter.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			if (Globals.IsMale())
			{
				yield return C.OfficerCarter.Say("Good evening, sir.", 1);
			}
			else
			{
				yield return C.OfficerCarter.Say("Good evening, ma'am.", 2);
			}
			C.OfficerCarter.AnimPrefix = "";
		}
		else
		{
			// The sound starts just before the spoken line, so the yawn plays alongside it.
			SystemAudio.Play("Yawn");
			yield return C.OfficerCarter.Say("Move along, please. *YAWN* There's nothing to see here.", 18);
		}
		if (D.Current.FirstTimeShown) IntroChoice();
		yield return E.Break;
	}
	
	/// <summary>
	/// Visibility is reset only on the first showing; on later starts the options keep the state
	/// earlier choices left them in.
	/// </summary>
	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Intro1");
		OptionOn("Intro2");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}
	
	IEnumerator OptionIntro1(IDialogOption option)
	{
		C.OfficerCarter.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		if (Globals.IsMale())
		{
			yield return C.OfficerCarter.Say("Good evening, sir.", 3);
		}
		else
		{
			yield return C.OfficerCarter.Say("Good evening, madam.", 4);
		}
		C.OfficerCarter.AnimPrefix = "";
		SystemAudio.Play("Yawn");
		yield return C.OfficerCarter.Say("*YAAAAAWN*", 5);
		OptionOff("Intro1");
		yield return E.Break;
	}
	
	IEnumerator OptionIntro2(IDialogOption option)
	{
		SystemAudio.Play("Yawn");
		yield return C.OfficerCarter.Say("I'm not allowed to discuss the details of the ongoing *YAWN* investigation.", 6);
		OptionOff("Intro2");
		OptionOn("Investigation");
		yield return E.Break;
	}
	
	/// <summary>
	/// Reachable only after Intro2, and it unlocks Tired in turn.
	/// </summary>
	IEnumerator OptionInvestigation(IDialogOption option)
	{
		SystemAudio.Play("Yawn");
		if (Globals.IsMale())
		{
			yield return C.OfficerCarter.Say("Don't know. *YAWN* We're only following orders, sir.", 7);
		}
		else
		{
			yield return C.OfficerCarter.Say("Don't know. *YAWN* We're only following orders, madam.", 8);
		}
		OptionOff("Investigation");
		OptionOn("Tired");
		yield return E.Break;
	}
	
	/// <summary>
	/// Turns itself off after adding the quest, so this option gives the PoliceOfficers quest once.
	/// </summary>
	IEnumerator OptionTired(IDialogOption option)
	{
		SystemAudio.Play("Yawn");
		yield return C.OfficerCarter.Say("Yes. *YAWN* I must admit I'm a bit sleepy.", 9);
		C.OfficerCarter.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.OfficerCarter.Say("I could use something to keep me up all night.", 10);
		C.OfficerCarter.AnimPrefix = "";
		OptionOff("Tired");
		Globals.AddQuest(GlobalScript.Quests.PoliceOfficers);
		yield return E.Break;
	}
	
	/// <summary>
	/// Not turned off, so the player can hear it again. OfficerChunk answers in the middle, using
	/// his own line numbers.
	/// </summary>
	IEnumerator OptionSantaMonica(IDialogOption option)
	{
		C.OfficerCarter.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.OfficerCarter.Say("This city is amazing, everything is open all night.", 11);
		C.OfficerCarter.AnimPrefix = "";
		yield return C.OfficerCarter.Say("Hey Chunk, what was the name of the place with the awesome burgers?", 12);
		yield return C.OfficerChunk.Say("Mmmmmmm...", 3);
		yield return C.OfficerChunk.Say("Sunset Diner?", 4);
		C.OfficerCarter.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.OfficerCarter.Say("Yeah! That's the place!", 13);
		C.OfficerCarter.AnimPrefix = "";
		yield return C.OfficerCarter.Say("They have the best burgers in the whole bay area.", 14);
		yield return C.OfficerCarter.Say("You should pay them a visit. They're at the end of second street.", 15);
		yield return E.Break;
	}
	
	/// <summary>
	/// Clears the smile before the yawn so the yawn uses the default prefix, then stops the
	/// conversation and resets the zoom.
	/// </summary>
	IEnumerator OptionExit(IDialogOption option)
	{
		C.OfficerCarter.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.OfficerCarter.Say("See you later...", 16);
		C.OfficerCarter.AnimPrefix = "";
		SystemAudio.Play("Yawn");
		yield return C.OfficerCarter.Say("*YAAAAAWN*", 17);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
