/*
 * Runs the doomsayer conversation as a dialog tree of coroutines. OnStart registers every option
 * with its localized text and talk prefix, shows a starting menu on the first visit, and unlocks
 * the persuasion, drug-pusher and quest turn-in options from quest state and from another dialog's
 * history. Each Option coroutine plays lines and then switches options on or off, so the menu
 * grows in a chain: About opens three follow-ups, About3 opens Crap and Pamphlet, and Pusher opens
 * Quest. The persuasion branch swaps the whole menu for four answers and later restores it from
 * the dialog's saved visible set. Progress is written back through Globals.AddQuest, inventory
 * adds and room hotspots.
 */
using System.Collections;
using PowerTools.Quest;
using PowerTools;
using UnityEngine;
using PowerScript;

public class DialogTalkToDoomsayer : DialogTreeScript<DialogTalkToDoomsayer>
{
	public IEnumerator OnStart()
	{
		// All options are registered again on every start. Which of them are visible is decided
		// separately, by the FirstTimeShown branch and the OptionOn/OptionOff calls.
		D.Current.SetDialogOption("About", SystemText.Localize("What are you talking about?", 1521), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("About1", SystemText.Localize("Who is the Demon Father?", 1522), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("About2", SystemText.Localize("You're not making any sense.", 1523), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("About3", SystemText.Localize("Do you really believe in the stuff that you're saying?", 1524), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Crap", SystemText.Localize("You're full of crap.", 1525), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Pamphlet", SystemText.Localize("That sounds hideously reassuring. Give me a pamphlet.", 1526), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Persuade", SystemText.Localize("(Persuasion) Let's have a little talk about your propaganda.", 1527), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Persuade1", SystemText.Localize("You know that all you say is bullshit, right? *WINK*", 1046), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Persuade2", SystemText.Localize("I'm a secret agent from the Ancient Illuminati from the Outer Space.", 1047));
		D.Current.SetDialogOption("Persuade3", SystemText.Localize("Aren't all apocalyptic conspiracies just another tool of the oligarchies?", 1048), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Persuade4", SystemText.Localize("Satan is my master! I'm here on behalf of the Demon Father himself!", 1049), GlobalScript.TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("Pusher", SystemText.Localize("I know you're the pusher of the Vampire's Kiss.", 1528));
		D.Current.SetDialogOption("Quest", SystemText.Localize("Maybe I can help you with that.", -1));
		D.Current.SetDialogOption("QuestComplete", SystemText.Localize("It's done.", -1));
		D.Current.SetDialogOption("Busted", SystemText.Localize("Cut the crap! I know what you're selling.", 1529), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Busted1", SystemText.Localize("What would the Demon Father think about selling drugs?", 1050), GlobalScript.TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption("Busted2", SystemText.Localize("You know, winners don't use drugs!", 1051), GlobalScript.TalkPrefix.Angry.ToString());
		D.Current.SetDialogOption("Busted3", SystemText.Localize("You better stop selling drugs or I'll have to come and teach you lesson.", 1052), GlobalScript.TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1530));
		// The Exit text comes from Globals.GetRandomBye and is set again on each start, so its
		// wording can change between talks.
		D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
		
		// Only the first showing hides everything and leaves About, SantaMonica and Exit. Later
		// starts skip this reset, so options switched on in earlier talks are not hidden here.
		if (D.Current.FirstTimeShown)
		{
			DoomsayerChoice();
		}
		
		// These checks run on every start, not only the first. Persuade and Pusher therefore
		// reappear whenever their conditions hold, unless they have been switched off for good.
		if (Globals.HasQuest(GlobalScript.Quests.Barman))
		{
			if (Globals.SkillPersuade) OptionOn("Persuade");
			// The && short-circuits, so GetOption runs only after HasDialogOption confirms that
			// the other dialog has that option. Pusher appears once the player has used
			// VampireKiss4 with the metal girl.
			if (D.TalkToMetalGirl.HasDialogOption("VampireKiss4") && D.TalkToMetalGirl.GetOption("VampireKiss4").Used)
			{
				OptionOn("Pusher");
			}
		}
		
		// The turn-in option needs both the Doomsayer quest, given by OptionQuest, and
		// Doomsayer_2.
		if (Globals.HasQuest(GlobalScript.Quests.Doomsayer)
			&& Globals.HasQuest(GlobalScript.Quests.Doomsayer_2))
		{
			OptionOn("QuestComplete");
		}
		
		// The opening line is the same rotating rant that About2, About3, Crap and Exit use.
		yield return SayRandomPhrase();
		
		yield return E.Break;
	}
	
	void DoomsayerChoice()
	{
		// Hiding all options first makes these three the only visible ones, whatever was
		// registered above.
		D.Current.HideAllOptions();
		OptionOn("About");
		OptionOn("SantaMonica");
		OptionOn("Exit");
	}
	
	void PersuadeChoice()
	{
		// The save must come before the hide. Otherwise the saved set would be empty, and
		// LoadLastVisibleOptions in PersuadeSuccess would have no menu to bring back.
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		
		OptionOn("Persuade1");
		OptionOn("Persuade2");
		OptionOn("Persuade3");
		OptionOn("Persuade4");
	}
	
	IEnumerator PersuadeSuccess()
	{
		// The horror prefix covers only the first line and is cleared before the second, so "But
		// maybe you're right..." uses the default animation.
		C.Doomsayer.AnimPrefix = GlobalScript.TalkPrefix.Horror.ToString();
		yield return C.Doomsayer.Say("Unholy heavens! You're even crazier than me...", 13);
		C.Doomsayer.AnimPrefix = "";
		yield return C.Doomsayer.Say("But maybe you're right...", 14);
		
		yield return C.Player.PlayAnimation("Use");
		// The player receives the same item that OptionPamphlet hands out, so either route yields
		// the propaganda.
		I.DiabolicPropaganda.Add(1);
		
		// The menu saved by PersuadeChoice is restored first. Persuade is then removed for good,
		// because the restored set would otherwise still contain it.
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Persuade");
		yield return E.Break;
	}
	
	IEnumerator SayRandomPhrase()
	{
		C.Doomsayer.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		// The occurrence count picks one of nine lines by its remainder. For example, a count of
		// 10 gives 10 % 9 = 1, the "corruption of the soul" line, and a count of 9 wraps back to
		// case 0. Any non-negative count hits one of the nine cases.
		switch (E.Occurrence("unhandledInteract") % 9)
		{
		case 0: yield return C.Doomsayer.Say("Every second takes us closer to final judgment before the Demon Father!", 0); break;
		case 1: yield return C.Doomsayer.Say("The corruption of the soul is pandemic!", 1); break;
		case 2: yield return C.Doomsayer.Say("The worms are stripping the foulness from the skull of the Earth!", 2); break;
		case 3: yield return C.Doomsayer.Say("There is no hiding for the true face of the Demon Father!", 3); break;
		case 4: yield return C.Doomsayer.Say("I have seen the face of the Demon Father, and it is excited!", 4); break;
		case 5: yield return C.Doomsayer.Say("The damned laugh loudest before they lose their heads!", 5); break;
		case 6: yield return C.Doomsayer.Say("Hurry on your way to Apocalypse!", 6); break;
		case 7: yield return C.Doomsayer.Say("The bones of your unholy ancestors will rise up and reclaim the flesh that they lent their sorry progeny!", 7); break;
		case 8: yield return C.Doomsayer.Say("Repent on your sins! The end is near! The Demon Father is hungry for your blood!", 8); break;
		}
		// The prefix is cleared so that whoever speaks the doomsayer's next line starts from the
		// default animation.
		C.Doomsayer.AnimPrefix = "";
		
		yield return E.Break;
	}
	IEnumerator OptionAbout(IDialogOption option)
	{
		C.Doomsayer.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Doomsayer.Say("We are nothing but unholy worms in the rotten corpse of mankind!", 9);
		yield return C.Doomsayer.Say("The Demon Father will devour our souls and cleanse all of our sins!", 10);
		C.Doomsayer.AnimPrefix = "";
		// About is retired and replaced by its three follow-up questions.
		OptionOff("About");
		OptionOn("About1");
		OptionOn("About2");
		OptionOn("About3");
		yield return E.Break;
	}

	IEnumerator OptionAbout1(IDialogOption option)
	{
		C.Doomsayer.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Doomsayer.Say("The cursed one with many names! The whore and the unborned childe, bearer of the Apocalypse!", 11);
		C.Doomsayer.AnimPrefix = "";
		OptionOff("About1");
		yield return E.Break;
	}

	IEnumerator OptionAbout2(IDialogOption option)
	{
		// About2 has no reply of its own and reuses the rotating rant.
		yield return SayRandomPhrase();
		OptionOff("About2");
		yield return E.Break;
	}

	IEnumerator OptionAbout3(IDialogOption option)
	{
		yield return SayRandomPhrase();
		OptionOff("About3");
		// Only About3 leads further, opening the Crap and Pamphlet replies.
		OptionOn("Crap");
		OptionOn("Pamphlet");
		yield return E.Break;
	}

	IEnumerator OptionCrap(IDialogOption option)
	{
		yield return SayRandomPhrase();
		OptionOff("Crap");
		yield return E.Break;
	}

	IEnumerator OptionPamphlet(IDialogOption option)
	{
		yield return C.Doomsayer.Say("Feel free to pass it on your group of unholy friends and sinners!", 12);
		yield return C.Player.PlayAnimation("Use");
		I.DiabolicPropaganda.Add(1);
		// The pamphlet is switched off for good, so this option hands out the item only once.
		OptionOffForever("Pamphlet");
		yield return E.Break;
	}

	IEnumerator OptionPersuade(IDialogOption option)
	{
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("Let's have a little talk about your propaganda.", 347);
		C.Player.AnimPrefix = "";
		// The player speaks the persuasion line first, and then the menu is swapped for the four
		// persuasion answers.
		PersuadeChoice();
		yield return E.Break;
	}

	IEnumerator OptionPersuade1(IDialogOption option)
	{
		// All four persuasion answers lead to the same success. The choice changes only the line
		// the player picked.
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionPersuade2(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionPersuade3(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}

	IEnumerator OptionPersuade4(IDialogOption option)
	{
		yield return PersuadeSuccess();
		yield return E.Break;
	}
	IEnumerator OptionPusher(IDialogOption option)
	{
		yield return C.Doomsayer.Say("Errr...", 15);
		yield return C.Doomsayer.Say("All right, all right. You got me. I'm selling the devil's blood to the kids in the Madhouse.", 16);
		yield return C.Doomsayer.Say("What can I say? Spreading the word of the Demon Father is not very lucrative.", -1);
		
		// Admitting the drug sales advances the barman quest to Barman_2 and unlocks the offer of
		// help.
		Globals.AddQuest(GlobalScript.Quests.Barman_2);
		OptionOffForever("Pusher");
		OptionOn("Quest");
		yield break;
	}
	
	IEnumerator OptionQuest(IDialogOption option)
	{
		yield return C.Doomsayer.Say("Now that you mention it, I have some Demon Father posters that may need some spreading.", -1);
		yield return C.Doomsayer.Say("Here, have this stack of posters. Now go find five perfect demonic spots to summon the Demon Father.", -1);
		// The quest hands over the posters and enables one PosterSpot hotspot in each of five
		// rooms: SecondStreet, MadhouseClub, Parking, MainStreet and Beach.
		I.SatanicPosters.Add(1);
		
		Globals.AddQuest(GlobalScript.Quests.Doomsayer);
		R.SecondStreet.GetHotspot("PosterSpot").Enable();
		R.MadhouseClub.GetHotspot("PosterSpot").Enable();
		R.Parking.GetHotspot("PosterSpot").Enable();
		R.MainStreet.GetHotspot("PosterSpot").Enable();
		R.Beach.GetHotspot("PosterSpot").Enable();
		OptionOffForever("Quest");
		yield return E.Break;
	}
	
	IEnumerator OptionQuestComplete(IDialogOption option)
	{
		yield return C.Doomsayer.Say("You're right! You've done it. The Demon Father is very pleased.", -1);
		yield return C.Doomsayer.Say("I'll stop selling the devil's blood.", -1);
		
		// Turning in the quest completes both this quest line (Doomsayer_3) and the barman's
		// (Barman_3).
		Globals.AddQuest(GlobalScript.Quests.Doomsayer_3);
		Globals.AddQuest(GlobalScript.Quests.Barman_3);
		OptionOffForever("QuestComplete");
		yield return E.Break;
	}
	
	IEnumerator OptionSantaMonica(IDialogOption option)
	{
		C.Doomsayer.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Doomsayer.Say("This city is a rotten corpse of depraved corruption!", 18);
		C.Doomsayer.AnimPrefix = "";
		yield return C.Doomsayer.Say("Have you been to the beach? You can get there through the stairs in the parking garage.", 19);
		yield return E.Break;
	}
	
	IEnumerator OptionExit(IDialogOption option)
	{
		yield return SayRandomPhrase();
		// The farewell rant plays before Stop, then the dialog zoom is reset.
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
