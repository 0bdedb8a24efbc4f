/*
 * Runs the conversation with Jules. OnStart registers five options and, on the first showing only,
 * reduces the menu to Beach, Scared and Exit. Two follow-up options are unlocked by earlier
 * answers: Beach leads to HalfBloods and Scared leads to Help. Each topic option turns itself off
 * after one use, and Help also adds the Jules quest.
 */
using System.Collections;
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using TalkPrefix = GlobalScript.TalkPrefix;

public class DialogTalkToJules : DialogTreeScript<DialogTalkToJules>
{
	public IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Beach", SystemText.Localize("Is this some kind of beach party?", 1652), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("HalfBloods", SystemText.Localize("Tell me more about the half-bloods.", 1653));
		D.Current.SetDialogOption("Scared", SystemText.Localize("Are you okay? You look scared.", 1654), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Help", SystemText.Localize("Do you need some help?", 1655), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), TalkPrefix.Smile.ToString());

		if (D.Current.FirstTimeShown)
		{
			// Later showings change no visibility here, so options switched on or off in earlier
			// talks keep that state.
			IntroChoice();
		}

		yield return E.Break;
	}

	void IntroChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Beach");
		OptionOn("Scared");
		OptionOn("Exit");
	}

	IEnumerator OptionBeach(IDialogOption option)
	{
		yield return C.Jules.Say("A p-p-p-p-arty? I wish it was a p-p-p-party. We are a-a-a-all half-bloods.", 3);
		yield return C.Jules.Say("This b-b-b-beach is the only place where we can h-h-h-hang out.", 4);
		// Beach is replaced by HalfBloods, which is reachable only by this path.
		OptionOff("Beach");
		OptionOn("HalfBloods");
		yield return E.Break;
	}

	IEnumerator OptionHalfBloods(IDialogOption option)
	{
		yield return C.Jules.Say("T-t-t-they call us half-bloods since our b-b-b-blood is too weak.", 5);
		OptionOff("HalfBloods");
		yield return E.Break;
	}

	IEnumerator OptionScared(IDialogOption option)
	{
		yield return C.Jules.Say("M-m-m-maybe.", 6);
		OptionOff("Scared");
		OptionOn("Help");
		yield return E.Break;
	}

	IEnumerator OptionHelp(IDialogOption option)
	{
		yield return C.Jules.Say("Y-y-y-yeah, maybe you could bring me s-s-s-something to eat.", 7);
		yield return C.Jules.Say("I'm s-s-s-starving but I'm afraid of leaving the safety of the b-b-b-beach.", 8);
		yield return C.Jules.Say("A-a-a-also I could use something to defend myself from other vampires.", 9);
		yield return C.Jules.Say("A s-s-s-stake or something like that...", 10);
		// The quest is added just before Help is switched off, so this option can add it only
		// once.
		Globals.AddQuest(GlobalScript.Quests.Jules);
		OptionOff("Help");
		yield return E.Break;
	}

	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Jules.Say("B-b-b-bye.", 11);
		// Stop ends the dialog before the zoom is reset, in the same order as Jimmy's exit.
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
