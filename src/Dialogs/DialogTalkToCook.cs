/*
 * Runs a conversation with the cook. OnStart registers each option's text and talk mood, greets,
 * and on the first showing narrows the menu to four openers. Picking an option runs the matching
 * Option method, which speaks lines and switches other options on or off, so the visible menu
 * carries over between conversations. Doing leads to Onions, then to Onions2, which opens Knife
 * once the Juliette quest is held. Knife swaps in a four-choice submenu; its third and fourth
 * choices hand over the knife, restore the earlier menu and end the talk.
 */
using System.Collections;
using PowerTools.Quest;
using PowerScript;
using UnityEngine;
using System.Runtime.CompilerServices;

public class DialogTalkToCook : DialogTreeScript<DialogTalkToCook>
{
	IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Doing", SystemText.Localize("What are you doing?", 1417), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Onions", SystemText.Localize("With all these onions, don't you think it's enough?", 1418));
		D.Current.SetDialogOption("Onions2", SystemText.Localize("Why aren't you crying with all these onions?", 1419), GlobalScript.TalkPrefix.Surprise.ToString());
		D.Current.SetDialogOption("Knife", SystemText.Localize("I need to borrow a knife.", 1420), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Knife1", SystemText.Localize("I think you have more than enough onions.", 1028));
		D.Current.SetDialogOption("Knife2", SystemText.Localize("Don't you have more knives to use?", 1029), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Knife3", SystemText.Localize("Maybe you can cut some lettuce instead.", 1030));
		D.Current.SetDialogOption("Knife4", SystemText.Localize("Maybe you can do some burgers instead.", 1031), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Diner", SystemText.Localize("Tell me about your job here at the Sunset Diner.", 1422));
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1421));
		D.Current.SetDialogOption("Exit", QuestScript.Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

		// Covers a player who asked Onions2 before taking the Juliette quest. OptionOnions2 only
		// turns Knife on if the quest is already held, so this check at a later start picks it up.
		if (D.Current.GetOptionUsed("Onions2") && QuestScript.Globals.HasQuest(GlobalScript.Quests.Juliette))
		{
			OptionOn("Knife");
		}
		yield return C.Cook.Say( "O sole mio! What can I do for you?", 0);

		// Only the first showing resets the menu; on later starts the options left visible by
		// earlier choices stay as they were.
		if (D.Current.FirstTimeShown)
		{
			CookChoice();
		}
		yield return QuestScript.E.Break;
	}

	void CookChoice()
	{
		// Hides everything first so that exactly these four options show.
		D.Current.HideAllOptions();
		OptionOn("Doing");
		OptionOn("Diner");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}

	void KnifeChoice()
	{
		// Stores the current menu so that CookGivesKnife can bring it back with
		// LoadLastVisibleOptions once the knife is handed over.
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn("Knife1");
		OptionOn("Knife2");
		OptionOn("Knife3");
		OptionOn("Knife4");
	}

	IEnumerator OptionDoing(IDialogOption option)
	{
		yield return C.Cook.Say("Mamma mia! What do you think I'm doing? Cutting onions for the burgers.", 1);
		yield return C.Cook.Say( "Lots of burgers mean a lot of onions.", 2);
		// Each step of the onion chain turns itself off and the next one on: Doing, then Onions,
		// then Onions2.
		OptionOff("Doing");
		OptionOn( "Onions");
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionOnions(IDialogOption option)
	{
		yield return C.Cook.Say( "Ha! Enough onions! There is no such a thing.", 3);
		yield return C.Cook.Say( "They always want more burgers. And more burgers mean more onions!", 4);
		OptionOff( "Onions");
		OptionOn( "Onions2");
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionOnions2(IDialogOption option)
	{
		yield return C.Cook.Say( "I'm not crying because of the magic trick with onions. Singing!", 5);
		yield return C.Cook.Say( "The joy of singing alliviates the effect of the onions.", 6);
		yield return C.Cook.Say( "O sole mio! You see?", 7);
		OptionOff("Onions2");
		
		// Knife only appears while the Juliette quest is held; without it, Onions2 simply ends the
		// chain here.
		if (QuestScript.Globals.HasQuest(GlobalScript.Quests.Juliette))
		{
			OptionOn("Knife");
		}
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionKnife(IDialogOption option)
	{
		yield return C.Cook.Say("Borrow the knife? And what I am supposed to do with all these onions?", 8);
		KnifeChoice();
		yield return QuestScript.E.Break;
	}

	/// <summary>
	/// Knife1 and Knife2 only reply and change no options, so the knife submenu stays up until
	/// Knife3 or Knife4 is chosen.
	/// </summary>
	IEnumerator OptionKnife1(IDialogOption option)
	{
		yield return C.Cook.Say("Ha! Enough onions... You are funny!", 9);
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionKnife2(IDialogOption option)
	{
		yield return C.Cook.Say("Of course I have more knives! I have many things to cut!", 10);
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionKnife3(IDialogOption option)
	{
		yield return C.Cook.Say("Mmmh... You might be right...", 11);
		yield return C.Cook.Say("Onions are starting to pile up and there's no lettuce for the burgers...", 12);
		yield return C.Cook.Say("Maybe I can cut more lettuce!", 13);
		yield return CookGivesKnife();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionKnife4(IDialogOption option)
	{
		yield return C.Cook.Say("Mmmh... You might be right...", 14);
		yield return C.Cook.Say("Onions are starting to pile up and there's no burgers for the burgers...", 15);
		yield return C.Cook.Say("Maybe I can cut more lettuce!", 16);
		yield return CookGivesKnife();
		yield return QuestScript.E.Break;
	}

	IEnumerator CookGivesKnife()
	{
		yield return C.Cook.Say("Here, bring it back when you're done. There's still a lot of things to cut!", 17);
		yield return C.Player.PlayAnimation("Use");
		// Adds one Knife item to the inventory after the player's Use animation has finished.
		I.Knife.Add(1);
		// Restores the menu saved in KnifeChoice. That menu still holds Knife, so Knife is
		// switched off permanently right after the restore rather than before it.
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Knife");
		Stop();
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionSantaMonica(IDialogOption option)
	{
		yield return C.Cook.Say("What can I tell you? I love this city! There's food everywhere.", 18);
		yield return C.Cook.Say("Have you been to the Madhouse Club? Even they had some great sandwiches!", 19);
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionDiner(IDialogOption option)
	{
		yield return C.Cook.Say("I like it here at the Diner. Lots of onions to cut, but the job is still OK.", 20);
		// Diner can be asked only once, while SantaMonica has no OptionOff and can be asked
		// repeatedly.
		OptionOff("Diner");
		yield return QuestScript.E.Break;
	}

	IEnumerator OptionExit(IDialogOption option)
	{
		yield return C.Cook.Say("Good bye!", 21);
		Stop();
		QuestScript.Globals.ResetDialogZoom();
		yield return QuestScript.E.Break;
	}

	public IEnumerator OnStop()
	{
		// Stop paths such as CookGivesKnife don't reset the zoom themselves, so this handler
		// covers them.
		QuestScript.Globals.ResetDialogZoom();
		yield return QuestScript.E.Break;
	}
}
