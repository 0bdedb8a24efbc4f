/*
 * Runs the hospital receptionist conversation as a dialog tree script. OnStart registers every
 * option text and then picks which ones are visible. The Intimidate, Seduce and Bribe entries each
 * open a submenu of interchangeable replies. Any reply leads to a shared success coroutine that
 * sets RoomHospital.IsOfficeDoorOpen, restores the saved menu and stops the dialog.
 * GiveIntoxicatedBirthdayCake is a separate public coroutine that sets the same door flag by
 * another route.
 */
using System.Collections;
using PowerScript;
using PowerTools.Quest;
using UnityEngine;

public class DialogTalkToReceptionist : DialogTreeScript<DialogTalkToReceptionist>
{
	/// <summary>
	/// Every option is registered on each start, but registering does not decide visibility. The
	/// OptionOn and OptionOff calls below and in the handlers choose what is shown, and that state
	/// carries over between showings.
	/// </summary>
	public IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Doctor", SystemText.Localize("I need to see the doctor.", 1826));
		D.Current.SetDialogOption("Intimidate", SystemText.Localize("(Intimidate) Doctor! Now! Or I'll break some bones.", 1827), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate1", SystemText.Localize("Don't make me lose my temper. Open the door. Now!", 1144), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Intimidate2", SystemText.Localize("I said: Let. Me. In.", 1145));
		D.Current.SetDialogOption("Intimidate3", SystemText.Localize("It's your last chance. Buzz me in and I'll spare your miserable life.", 1146), GlobalScript.TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Intimidate4", SystemText.Localize("You have three seconds to let me in. Three... Two... One...", 1147), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Seduce", SystemText.Localize("(Seduction) I love your smile. Can I see the doctor, honey?", 1828), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Seduce1", SystemText.Localize("I said you have a very beautiful smile. Would you let me see the doctor?", 1148), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Seduce2", SystemText.Localize("I'm sorry, I can't repress the urge to admire your beauty.", 1149), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Seduce3", SystemText.Localize("You have a lovely smile, honey. You know it, right? *WINK*", 1150), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Seduce4", SystemText.Localize("I'm in love with your smile. Please, let me in.", 1151), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Bribe1", SystemText.Localize("Let's say I give you some money for moving my name up in the waiting list.", 1152), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Bribe2", SystemText.Localize("Consider it a gift for your invaluable services to the community.", 1153));
		D.Current.SetDialogOption("Bribe3", SystemText.Localize("I'm gonna leave some cash in your desk. Who knows what will happen next?", 1154), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Bribe4", SystemText.Localize("Everybody has a price, dear. Let's see which is yours.", 1155), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Night", SystemText.Localize("How's the night going?", 1830), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1831));
		// The farewell text is drawn again through GetRandomBye on every start, so the Exit
		// wording can change between conversations.
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		// On the first showing the receptionist greets the player and ReceptionistChoice reduces
		// the menu to four entries. On later showings she only greets, and visibility stays as the
		// earlier visits left it.
		if (D.Current.FirstTimeShown)
		{
			yield return C.Receptionist.Say("Welcome to Santa Monica Hospital Clinic. How may I help you?", 4);
			ReceptionistChoice();
		}
		else
		{
			yield return C.Receptionist.Say("Hello, how are you?", 0);
		}
		// These skill checks come after ReceptionistChoice, so its HideAllOptions cannot hide
		// them. They run on every start, which can turn an entry on again after OptionOff but not
		// after the OptionOffForever calls in the success coroutines.
		if (Globals.SkillIntimidate)
		{
			OptionOn("Intimidate");
		}
		if (Globals.SkillSeduce)
		{
			OptionOn("Seduce");
		}
		yield return E.Break;
	}

	/// <summary>
	/// Base menu: HideAllOptions clears everything, then exactly Doctor, Night, SantaMonica and
	/// Exit are shown.
	/// </summary>
	private void ReceptionistChoice()
	{
		D.Current.HideAllOptions();
		OptionOn("Doctor");
		OptionOn("Night");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}

	/// <summary>
	/// The visible set is saved before anything is hidden, so IntimidateSuccess can bring it back
	/// with LoadLastVisibleOptions. If the two calls were swapped, the saved set would be empty.
	/// </summary>
	private void IntimidateChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Intimidate1");
		OptionOn("Intimidate2");
		OptionOn("Intimidate3");
		OptionOn("Intimidate4");
	}

	/// <summary>
	/// All four Intimidate replies lead here, so every reply succeeds and the wording picked has no
	/// effect on the outcome.
	/// </summary>
	private IEnumerator IntimidateSuccess()
	{
		yield return C.Receptionist.Say("Okay, okay... please, don't make a scene. I'll let you in the doctor's office.", 8);
		SystemAudio.Play("Buzzer");
		// The only effect on the world is this flag on the Hospital room's RoomHospital script.
		// The buzzer sound plays just before it.
		R.Hospital.GetScript<RoomHospital>().IsOfficeDoorOpen = true;
		// The saved menu is restored first, and only then are both skill entries switched off.
		// Doing it in this order keeps the restored set from showing Intimidate or Seduce again.
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Intimidate");
		OptionOffForever("Seduce");
		// The conversation ends as soon as the door flag is set, with no return to the restored
		// menu.
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Same save-then-hide pattern as IntimidateChoice, showing the four Seduce replies instead.
	/// </summary>
	private void SeduceChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Seduce1");
		OptionOn("Seduce2");
		OptionOn("Seduce3");
		OptionOn("Seduce4");
	}

	/// <summary>
	/// Ends in the same state as IntimidateSuccess: the door flag is set, the menu is restored,
	/// Intimidate and Seduce are turned off, and the dialog stops. Only the receptionist's three
	/// lines differ.
	/// </summary>
	private IEnumerator SeduceSuccess()
	{
		yield return C.Receptionist.Say("Oh Gosh! You're gonna make me blush! *CHUCKLE*", 10);
		yield return C.Receptionist.Say("You know I can't let you in but... maybe we can make an exception.", 11);
		yield return C.Receptionist.Say("It'll be our little secret. *CHUCKLE*", 12);
		SystemAudio.Play("Buzzer");
		R.Hospital.GetScript<RoomHospital>().IsOfficeDoorOpen = true;
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Intimidate");
		OptionOffForever("Seduce");
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Same save-then-hide pattern, but this method is public, unlike the other two submenu
	/// builders.
	/// </summary>
	public void BribeChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Bribe1");
		OptionOn("Bribe2");
		OptionOn("Bribe3");
		OptionOn("Bribe4");
	}

	/// <summary>
	/// This coroutine turns off Intimidate and Seduce, not any Bribe entry. The outcome matches the
	/// other two success paths.
	/// </summary>
	private IEnumerator BribeSuccess()
	{
		yield return C.Receptionist.Say("We don't accept bribes! How dare you!", 14);
		yield return C.Receptionist.Say("*WHISPERING* Leave your tip on the counter and I'll buzz you in. *WINK*", 15);
		SystemAudio.Play("Buzzer");
		R.Hospital.GetScript<RoomHospital>().IsOfficeDoorOpen = true;
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Intimidate");
		OptionOffForever("Seduce");
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// The receptionist's refusal depends on Globals.IsMale. Afterwards Doctor is turned off with
	/// plain OptionOff rather than OptionOffForever.
	/// </summary>
	private IEnumerator OptionDoctor(IDialogOption option)
	{
		if (Globals.IsMale())
		{
			yield return C.Receptionist.Say("I'm sorry, sir. You'll have to wait your turn to enter the doctor's office.", 5);
		}
		else
		{
			yield return C.Receptionist.Say("I'm sorry, madam. You'll have to wait your turn to enter the doctor's office.", 6);
		}
		OptionOff("Doctor");
		yield return E.Break;
	}

	/// <summary>
	/// Each skill entry answers with the same "Excuse me?" line and then swaps the menu for its
	/// submenu. The receptionist's line is spoken before the options change.
	/// </summary>
	private IEnumerator OptionIntimidate(IDialogOption option)
	{
		yield return C.Receptionist.Say("Excuse me?", 7);
		IntimidateChoice();
		yield return E.Break;
	}

	/// <summary>
	/// The four Intimidate handlers are identical: each one waits on IntimidateSuccess and adds
	/// nothing else.
	/// </summary>
	private IEnumerator OptionIntimidate1(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionIntimidate2(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionIntimidate3(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionIntimidate4(IDialogOption option)
	{
		yield return IntimidateSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionSeduce(IDialogOption option)
	{
		yield return C.Receptionist.Say("Excuse me?", 9);
		SeduceChoice();
		yield return E.Break;
	}

	/// <summary>
	/// The Seduce replies are identical and each defers entirely to SeduceSuccess.
	/// </summary>
	private IEnumerator OptionSeduce1(IDialogOption option)
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionSeduce2(IDialogOption option)
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionSeduce3(IDialogOption option)
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionSeduce4(IDialogOption option)
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionBribe(IDialogOption option)
	{
		yield return C.Receptionist.Say("Excuse me?", 13);
		BribeChoice();
		yield return E.Break;
	}

	/// <summary>
	/// The Bribe replies are identical and each defers entirely to BribeSuccess.
	/// </summary>
	private IEnumerator OptionBribe1(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionBribe2(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionBribe3(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionBribe4(IDialogOption option)
	{
		yield return BribeSuccess();
		yield return E.Break;
	}

	/// <summary>
	/// After one use, Night is removed with OptionOff.
	/// </summary>
	private IEnumerator OptionNight(IDialogOption option)
	{
		yield return C.Receptionist.Say("Well, nothing out of the ordinary.", 16);
		yield return C.Receptionist.Say("There's some stabbing, major injuries, and house accidents but mostly we deal with old people.", 17);
		yield return C.Receptionist.Say("They feel pretty lonely and watching TV in here is their only social activity.", 18);
		OptionOff("Night");
		yield return E.Break;
	}

	/// <summary>
	/// Unlike Night and Doctor, this option is never turned off, so the player can ask it again.
	/// </summary>
	private IEnumerator OptionSantaMonica(IDialogOption option)
	{
		yield return C.Receptionist.Say("You been to the Santa Monica suites? It's a luxury hotel in the middle of main street.", 19);
		yield return C.Receptionist.Say("It's so classy and romantic! I wish I could afford a single night in there.", 20);
		yield return E.Break;
	}

	/// <summary>
	/// This public coroutine is not wired to any option. It takes one IntoxicatedBirthdayCake from
	/// the inventory, disables the receptionist character and sets the office door flag, but it
	/// never calls Stop.
	/// </summary>
	public IEnumerator GiveIntoxicatedBirthdayCake()
	{
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("Happy birthday, dear receptionist! With all my poisonous love.", 466);
		// The player's AnimPrefix is reset to empty after the one smiling line, so later lines and
		// the "Use" animation do not keep the Smile prefix.
		C.Player.AnimPrefix = "";
		C.Player.PlayAnimation("Use");
		I.IntoxicatedBirthdayCake.Remove(1);
		yield return C.Receptionist.Say("Oh my! Thank you! *CHUCKLE*", 23);
		yield return C.Receptionist.Say("I'm so glad somebody remembered my birthday!", 24);
		yield return C.Receptionist.Say("*YUMMY* *YUMMY*", 25);
		SystemAudio.Play("StomachGrowl");
		yield return C.Receptionist.Say("Oh! I think... I'm gonna be... sick...", 26);
		C.Receptionist.Disable();
		R.Hospital.GetScript<RoomHospital>().IsOfficeDoorOpen = true;
		yield return E.Break;
	}

	/// <summary>
	/// Exit stops the dialog and then resets the zoom. OnStop calls ResetDialogZoom as well.
	/// </summary>
	private IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Receptionist.Say("Later.", 21);
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	public IEnumerator OnStop()
	{
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	private IEnumerator Option8(IDialogOption option)
	{
		yield return E.Break;
	}
}
