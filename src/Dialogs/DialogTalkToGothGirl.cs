/*
 * Drives the conversation with the GothGirl, in which the player works toward a vial of blood and
 * the Barman_1 quest. OnStart registers every option and shows the opening menu only on the first
 * visit. On each visit it also adds Seduce when both the Barman quest and the seduce skill are
 * held. The Drink chain moves past Drink1 and Drink3 only while the Barman quest is held; it leads
 * to a saved-and-restored VampireKiss submenu and then to Sample, while Seduce opens its own
 * submenu. Both Sample and SeduceSuccess add a vial, grant Barman_1, switch off options forever
 * and stop the dialog.
 */
using PowerScript;
using PowerTools.Quest;
using System.Collections;
using UnityEngine;

public class DialogTalkToGothGirl : DialogTreeScript<DialogTalkToGothGirl>
{
	public System.Collections.IEnumerator OnStart()
	{
		D.Current.SetDialogOption( "Doing", SystemText.Localize( "How you doing?", 1578 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Club", SystemText.Localize( "What's your opinion about the Madhouse Club?", 1579 )  );
		D.Current.SetDialogOption( "Drink", SystemText.Localize( "What are you drinking?", 1580 ), GlobalScript.TalkPrefix.Confused.ToString() );
		D.Current.SetDialogOption( "Drink1", SystemText.Localize( "Why is it special?", 1581 )  );
		D.Current.SetDialogOption( "Drink2", SystemText.Localize( "Is your special cocktail a Vampire's Kiss, by any chance?", 1582 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Drink3", SystemText.Localize( "Where can I get some of your special cocktail?", 1583 ), GlobalScript.TalkPrefix.Confused.ToString() );
		D.Current.SetDialogOption( "VampireKiss1", SystemText.Localize( "Can you get me some Vampire's Kiss?", 1064 ), GlobalScript.TalkPrefix.Confused.ToString() );
		D.Current.SetDialogOption( "VampireKiss2", SystemText.Localize( "The barman has told me that there's a new drug in town.", 1065 )  );
		D.Current.SetDialogOption( "VampireKiss3", SystemText.Localize( "I can give you a real Vampire's Kiss.", 1066 ), GlobalScript.TalkPrefix.Blood.ToString() );
		D.Current.SetDialogOption( "Sample", SystemText.Localize( "What if you give me a little sip of your Vampire's Kiss?", 634 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Seduce", SystemText.Localize( "(Seduction) Tell me, beautiful. What if we trade some vampire kisses?", 1584 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Seduce1", SystemText.Localize( "You know what I mean, darling. *WINK*", 1067 ), GlobalScript.TalkPrefix.Smile.ToString() );
		D.Current.SetDialogOption( "Seduce2", SystemText.Localize( "Can't you see it, dear? I'm an undead trading kisses for a blood vial.", 1068 )  );
		D.Current.SetDialogOption( "Seduce3", SystemText.Localize( "I mean sweet kisses and dirty games in the dark.", 1069 ), GlobalScript.TalkPrefix.Confused.ToString() );
		D.Current.SetDialogOption( "Seduce4", SystemText.Localize( "Wanna trade kisses for blood, honey?", 1070 ), GlobalScript.TalkPrefix.Blood.ToString() );
		D.Current.SetDialogOption( "Exit", QuestScript.Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString() );
		
		// GothGirlChoice hides all options, so it must run before the Seduce check; in the reverse
		// order, the skill option would be hidden again.
		if ( D.Current.FirstTimeShown )
			GothGirlChoice();
			
		// This check runs on every visit, not only the first, so Seduce can appear on a later
		// visit once the Barman quest is held and SkillSeduce is true.
		if ( Globals.HasQuest( GlobalScript.Quests.Barman ) && Globals.SkillSeduce )
			OptionOn( "Seduce" ); // the + Skill Option
		
		yield return C.GothGirl.Say( "Hey!", 0 );
		yield return E.Break;
	}

	void GothGirlChoice()
	{
		D.Current.HideAllOptions();
		OptionOn( "Doing" );
		OptionOn( "Club" );
		OptionOn( "Drink" );
		OptionOn( "Exit" );
	}
	
	/// <summary>
	/// Each VampireKiss handler restores this saved menu and then adds Sample. OptionDrink3 turns
	/// Drink3 off before calling this method, so Drink3 is left out of the saved set.
	/// </summary>
	void VampireKissChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn( "VampireKiss1" );
		OptionOn( "VampireKiss2" );
		OptionOn( "VampireKiss3" );
	}

	void SeduceChoice()
	{
		D.Current.SaveAllVisibleOptions();
		D.Current.HideAllOptions();
		OptionOn( "Seduce1" );
		OptionOn( "Seduce2" );
		OptionOn( "Seduce3" );
		OptionOn( "Seduce4" );
	}
	
	/// <summary>
	/// Shared by all four seduce replies. The saved menu was taken while Seduce was visible, so the
	/// restore comes first and the OptionOffForever calls afterwards remove Seduce, Sample and the
	/// Drink steps from what was just restored.
	/// </summary>
	IEnumerator SeduceSuccess()
	{
		yield return C.GothGirl.Say( "Uh! That sounds really... amusing! *CHUCKLE* Show me what you have, babe.", 12 );
		yield return C.Player.Say( "All right!", 350 );
		yield return C.Player.PlayAnimation( "Use" );
		I.VialOfBlood.Add( 1 );
		Globals.AddQuest( GlobalScript.Quests.Barman_1 );
		D.Current.LoadLastVisibleOptions();
		OptionOffForever( "Seduce" );
		OptionOffForever( "Sample" );
		OptionOffForever( "Drink1" );
		OptionOffForever( "Drink2" );
		OptionOffForever( "Drink3" );
		Stop();
		yield return E.Break;
	}

	IEnumerator OptionDoing( IDialogOption option )
	{
		yield return C.GothGirl.Say( "The night's coming along pretty nicely. Thanks for asking.", 1 );
		OptionOff( "Doing" );
		yield return E.Break;
	}
	
	IEnumerator OptionClub( IDialogOption option )
	{
		yield return C.GothGirl.Say( "It's the real deal in Santa Monica. Great music, cheap drinks and it's open all night long.", 2 );
		OptionOff( "Club" );
		yield return E.Break;
	}
	
	IEnumerator OptionDrink( IDialogOption option )
	{
		yield return C.GothGirl.Say( "Uhm, it's a... special cocktail.", 3 );
		OptionOff( "Drink" );
		OptionOn( "Drink1" );
		yield return E.Break;
	}
	
	/// <summary>
	/// Without the Barman quest, Drink1 stays on and only repeats this line; with the quest, the
	/// chain moves on to Drink2.
	/// </summary>
	IEnumerator OptionDrink1( IDialogOption option )
	{
		yield return C.GothGirl.Say( "It tastes like blood.", 4 );
		if ( Globals.HasQuest( GlobalScript.Quests.Barman ) )
		{
			OptionOff( "Drink1" );
			OptionOn( "Drink2" );
		}
		yield return E.Break;
	}
	
	IEnumerator OptionDrink2( IDialogOption option )
	{
		yield return C.GothGirl.Say( "Uhm... maybe?", 5 );
		OptionOff( "Drink2" );
		OptionOn( "Drink3" );
		yield return E.Break;
	}
	
	/// <summary>
	/// Same Barman gate as Drink1: without the quest, Drink3 stays on and the VampireKiss submenu
	/// does not open.
	/// </summary>
	IEnumerator OptionDrink3( IDialogOption option )
	{
		yield return C.GothGirl.Say( "Yeah, everybody is talking about it. It's the new shit. And it's pretty wild.", 6 );
		yield return C.GothGirl.Say( "I mean, I've heard it's pretty wild.", 7 );
		if ( Globals.HasQuest( GlobalScript.Quests.Barman ) )
		{
			OptionOff( "Drink3" );
			VampireKissChoice();
		}
		yield return E.Break;
	}

	/// <summary>
	/// All three VampireKiss replies end the same way, by restoring the saved menu and adding
	/// Sample; VampireKiss3 only adds extra lines first.
	/// </summary>
	IEnumerator OptionVampireKiss1( IDialogOption option )
	{
		yield return C.GothGirl.Say( "I'm not supposed to...", 8 );
		D.Current.LoadLastVisibleOptions();
		OptionOn( "Sample" );
		yield return E.Break;
	}
	
	IEnumerator OptionVampireKiss2( IDialogOption option )
	{
		yield return C.GothGirl.Say( "I'm not supposed to...", 8 );
		D.Current.LoadLastVisibleOptions();
		OptionOn( "Sample" );
		yield return E.Break;
	}

	IEnumerator OptionVampireKiss3( IDialogOption option )
	{
		yield return C.GothGirl.Say( "Ha ha ha! You're so funny.", 9 );
		yield return C.Player.Say( "It's not a joke.", 349 );
		yield return C.GothGirl.Say( "Nice make up! You gotta tell me where did you buy those fangs. They're so cool!", 10 );
		D.Current.LoadLastVisibleOptions();
		OptionOn( "Sample" );
		yield return E.Break;
	}
	
	/// <summary>
	/// Sample switches off Sample and Seduce forever but leaves Drink1 to Drink3 alone, whereas
	/// SeduceSuccess also switches those off forever.
	/// </summary>
	IEnumerator OptionSample( IDialogOption option )
	{
		yield return C.GothGirl.Say( "Mmmm... All right, how about a little sample?", 14 );
		yield return C.Player.PlayAnimation( "Use" );
		I.VialOfBlood.Add( 1 );
		Globals.AddQuest( GlobalScript.Quests.Barman_1 );
		OptionOffForever( "Sample" );
		OptionOffForever( "Seduce" );
		Stop();
		yield return E.Break;
	}

	/// <summary>
	/// Each of the four seduce replies leads to SeduceSuccess, so the wording the player picks does
	/// not change the outcome.
	/// </summary>
	IEnumerator OptionSeduce( IDialogOption option )
	{
		yield return C.GothGirl.Say( "Tell me, beautiful. What if we trade some vampire kisses?", 11 );
		SeduceChoice();
		yield return E.Break;
	}

	IEnumerator OptionSeduce1( IDialogOption option )
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	IEnumerator OptionSeduce2( IDialogOption option )
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	IEnumerator OptionSeduce3( IDialogOption option )
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}

	IEnumerator OptionSeduce4( IDialogOption option )
	{
		yield return SeduceSuccess();
		yield return E.Break;
	}
	
	/// <summary>
	/// Exit calls ResetDialogZoom itself, in addition to the call in OnStop.
	/// </summary>
	IEnumerator OptionExit( IDialogOption option )
	{
		yield return C.GothGirl.Say( "See ya!", 13 );
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
	
	/// <summary>
	/// SeduceSuccess and OptionSample call Stop without resetting the zoom themselves; in this
	/// class, only OptionExit and this method call ResetDialogZoom.
	/// </summary>
	public System.Collections.IEnumerator OnStop()
	{
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
