/*
 * Runs the conversation with the hungry officer guarding the scene. OnStart registers every option
 * text, unlocks the seduction branch when its quest and skill are both met, and greets the player
 * according to the officer's happy flag. Each Option handler speaks, then switches options off and
 * on so the topics unlock in a chain: Intro2, then Investigation, then Sound, then Hungry. Hungry
 * grants the PoliceOfficers quest, which a later OnStart needs before it offers Seduce. Every
 * seduction reply ends in SeduceSuccess, which marks the officer happy and restores the menu saved
 * before the seduction choices.
 */
using System.Collections;
using PowerTools.Quest;
using PowerTools;
using static GlobalScript;

public class DialogTalkToOfficerChunk : DialogTreeScript<DialogTalkToOfficerChunk>
{		
	public IEnumerator OnStart ()
	{
		// Options are only registered here with their text and talk prefix; which ones the player
		// sees is set by the OptionOn and HideAllOptions calls that follow and by the handlers.
		D.Current.SetDialogOption ("Intro1", SystemText.Localize ("Good evening, officer.", 1786), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption ("Intro2", SystemText.Localize ("May I ask what is going on? I live in the next apartment.", 1787), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption ("Investigation", SystemText.Localize ("I understand. And how long is this investigation gonna take?", 1788), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption ("Sound", SystemText.Localize ("What was that sound?", 1789), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption ("Hungry", SystemText.Localize ("Maybe I can bring you something to eat?", 1790), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption ("Seduce", SystemText.Localize ("(Seduction) Love your uniform, officer. Can I give you a kiss?", 1791), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption ("Seduce1", SystemText.Localize ("You heard me already. Wanna give me a kiss, big boy?", 1140), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption ("Seduce2", SystemText.Localize ("Come closer, sweetheart. Let me show you something...", 1141), TalkPrefix.Blood.ToString());
		D.Current.SetDialogOption ("Seduce3", SystemText.Localize ("I've been so naughty, officer. Will you arrest me? And hold me real tight.", 1142), TalkPrefix.Confused.ToString());
		D.Current.SetDialogOption ("Seduce4", SystemText.Localize ("You know what I mean, handsome. *WINK*", 1143), TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption ("SantaMonica", SystemText.Localize ("Tell me about Santa Monica.", 1792), TalkPrefix.Smile.ToString());	
		D.Current.SetDialogOption ("Exit", Globals.GetRandomBye(), TalkPrefix.Smile.ToString());  

		// Both conditions must hold. The quest comes from OptionHungry, so on the first visit
		// Seduce stays hidden even with the skill, and it appears on a later opening once Hungry
		// was picked.
		if (Globals.HasQuest (GlobalScript.Quests.PoliceOfficers) && Globals.SkillSeduce) 
		{
			OptionOn ("Seduce");
		}
		
		// IsHappy stays false until SeduceSuccess sets it, so the growling brush-off plays on
		// every opening before then and the polite greeting plays afterwards.
		if (C.OfficerChunk.GetScript<CharacterOfficerChunk>().IsHappy) 
		{
			if (Globals.IsMale()) 
			{
				yield return C.OfficerChunk.Say ("Good evening, sir.", 5);
			}
			else 
			{ 
				yield return C.OfficerChunk.Say ("Good evening, ma'am.", 6);
			}
		}
		else 
		{
			SystemAudio.Play("StomachGrowl");
			if (Globals.IsMale()) 
			{
				yield return C.OfficerChunk.Say ("Move along, sir. *GROWL* There's nothing to see here.", 7);	
			}
			else 
			{ 
				yield return C.OfficerChunk.Say ("Move along, ma'am. *GROWL* There's nothing to see here.", 8);
			}
		}

		// The starting menu is built only on the first showing; this method does not reset option
		// visibility on later openings.
		if (D.Current.FirstTimeShown) 
		{
			ChunkChoices();
		}
		
		yield return E.Break;
	}

	void ChunkChoices ()
	{
		D.Current.HideAllOptions();
		OptionOn ("Intro1");
		OptionOn ("Intro2");
		OptionOn ("SantaMonica");
		OptionOn ("Exit");
	}

	void SeduceChoices ()
	{
		// The visible set is saved before everything is hidden, so SeduceSuccess can bring back
		// the menu the player had; swapping these two calls would save an empty menu.
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn ("Seduce1");
		OptionOn ("Seduce2");
		OptionOn ("Seduce3");
		OptionOn ("Seduce4");
	}
	
	IEnumerator OptionIntro1 (IDialogOption option) 
	{
		if (Globals.IsMale()) 
		{
			yield return C.OfficerChunk.Say ("Good evening, sir.", 9);
		}
		else 
		{ 
			yield return C.OfficerChunk.Say ("Good evening, ma'am.", 10);
		}
		
		yield return C.OfficerChunk.Say ("How may I help you?", 11);
		OptionOff ("Intro1");
		yield return E.Break;
	}
	
	IEnumerator OptionIntro2 (IDialogOption option) 
	{
		SystemAudio.Play("StomachGrowl");
		if (Globals.IsMale()) 
		{
			yield return C.OfficerChunk.Say ("I'm sorry, sir, but I'm not allowed to discuss the details of the ongoing investigation. *GROWL*", 12);
		}
		else 
		{ 
			yield return C.OfficerChunk.Say ("I'm sorry, ma'am, but I'm not allowed to discuss the details of the ongoing investigation. *GROWL*", 13);
		}
		
		// Swaps this topic for the next in the chain: Intro2 opens Investigation, which opens
		// Sound, which opens Hungry, so each question is offered once and in that order.
		OptionOff ("Intro2");
		OptionOn ("Investigation");
	}
	
	IEnumerator OptionInvestigation (IDialogOption option) 
	{
		yield return C.OfficerChunk.Say ("I don't really know, we're only following orders.", 14);
		yield return C.OfficerChunk.Say ("But we've been here since lunchtime and my belly is beginning to growl.", 15);
		
		OptionOff ("Investigation");
		OptionOn ("Sound");
		yield return E.Break;
	}
	
	IEnumerator OptionSound (IDialogOption option) 
	{
		SystemAudio.Play("StomachGrowl");
		yield return C.OfficerChunk.Say ("What sound? *GROWL* I didn't hear anything.", 16);
		yield return C.Player.Say ("Didn't you hear it? It sounded just like a stomach growl.", 364);
		yield return C.OfficerChunk.Say ("Maybe it was an EVP.", 17);
		
		OptionOff ("Sound");
		OptionOn ("Hungry");
		yield return E.Break;
	}
	
	IEnumerator OptionHungry (IDialogOption option) 
	{
		SystemAudio.Play("StomachGrowl");
		yield return C.OfficerChunk.Say ("Oh! That would be delightful. *GROWL*", 18);

		OptionOff ("Hungry");
		// Granting this quest is what lets OnStart offer Seduce the next time the dialog opens,
		// provided the player also has the seduce skill.
		Globals.AddQuest (GlobalScript.Quests.PoliceOfficers);
		yield return E.Break;
	}

	IEnumerator OptionSeduce (IDialogOption option) 
	{
		yield return C.Player.Say ("Love your uniform, officer. Can I give you a kiss?", 365);
		SeduceChoices();
		yield return E.Break;
	}

	/// <summary>
	/// All four seduction replies lead to the same outcome; only the player's chosen line differs.
	/// </summary>
	IEnumerator OptionSeduce1 (IDialogOption option) 
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionSeduce2 (IDialogOption option) 
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionSeduce3 (IDialogOption option) 
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}
	
	IEnumerator OptionSeduce4 (IDialogOption option) 
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	IEnumerator SeduceSuccess ()
	{
		yield return C.OfficerChunk.Say ("Uh! That tickles! *CHUCKLE*", 19);
		yield return C.Player.Say ("I knew you'd like it... come closer...", 366);
		if (Globals.IsMale()) 
		{
			yield return C.OfficerChunk.Say ("Whoa! Whoa! Slow down, sir!", 20);
		}
		else 
		{ 
			yield return C.OfficerChunk.Say ("Whoa! Whoa! Slow down, ma'am!", 21);
		}
		
		yield return C.OfficerChunk.Say ("I knew the uniform had its own appeal but this is too much...", 22);
		yield return C.OfficerChunk.Say ("I'll let you in as long as we keep this little incident to ourselves, okay?", 23);
		// The flag is set before CheckBothOfficersAreHappy is called, so that check sees this
		// officer as happy; the flag also switches the next OnStart to the polite greeting.
		C.OfficerChunk.GetScript<CharacterOfficerChunk>().IsHappy = true;
		Globals.AddQuest (GlobalScript.Quests.PoliceOfficers_2);
		R.ApartmentsHallway.GetScript<RoomApartmentsHallway>().CheckBothOfficersAreHappy();
		// The menu saved in SeduceChoices is restored first and Seduce is removed for good
		// afterwards, because the restored set still contains Seduce.
		D.Current.LoadLastVisibleOptions();
		OptionOffForever("Seduce");
		yield return E.Break;
	}
	
	IEnumerator OptionSantaMonica (IDialogOption option) 
	{
		yield return C.OfficerChunk.Say ("What can I tell you about this beautiful city?", 24);
		yield return C.OfficerChunk.Say ("There's so much to do. Have you been to Santa Monica beach yet?", 25);
		yield return C.OfficerChunk.Say ("You can get through the stairs of the parking garage. It's so romantic.", 26);
		yield return E.Break;
	}	
	
	IEnumerator OptionExit (IDialogOption option)
	{
		if (Globals.IsMale()) 
		{
			yield return C.OfficerChunk.Say ("See you later, sir.", 27);
		}
		else 
		{ 
			yield return C.OfficerChunk.Say ("See you later, ma'am.", 28);
		}
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}	

}
