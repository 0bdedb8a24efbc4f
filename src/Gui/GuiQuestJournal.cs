/*
 * Drives a quest journal screen that pages through the shared list of active quests one at a time.
 * It shows each quest's title, description, up to four step checkboxes and a portrait. Paging
 * buttons, arrow and A/D keys all move a shared index and record the direction moved.
 * GetCurrentQuest then uses that direction to skip past quests that don't match the
 * completed-quests filter. Every redraw goes through ShowCurrentQuest, which resolves the quest
 * first and then updates the text, the paging buttons and the page label from the index it settled
 * on. Quest text comes in two localized variants, chosen by whether the global character string
 * equals "Matt".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PowerTools.Quest;
using PowerScript;
using static GlobalScript;

/// <summary>
/// Journal GUI script whose state lives in instance fields that persist between openings, so the
/// filter and the current page survive closing and reopening the journal.
/// </summary>
public class GuiQuestJournal : GuiScript<GuiQuestJournal>
{
	/// <summary>
	/// Position in Globals.activeQuests of the quest on screen; navigation and GetCurrentQuest both
	/// move it and wrap it at either end of the list.
	/// </summary>
	int currentQuestIndex = 0;
	/// <summary>
	/// When true, the journal pages only through completed quests; when false, only through
	/// incomplete ones. It is toggled by the completed-quests checkbox button.
	/// </summary>
	bool showCompletedQuests = false;
	/// <summary>
	/// Looked up once in OnShow and cached; SetCompletedQuestsButton relies on OnShow having run
	/// first.
	/// </summary>
	IButton completedQuestsButton;

	/// <summary>
	/// Last paging direction, set by ShowNextQuest/ShowPrevQuest. GetCurrentQuest keeps skipping in
	/// this direction when it lands on a quest that the filter excludes; at most one of the two
	/// flags is true at a time.
	/// </summary>
	bool nextQuestPressed = false;
	bool prevQuestPressed = false;

	/// <summary>
	/// Returns the quest at currentQuestIndex if it matches the filter. Otherwise it moves the
	/// index one step in the last paging direction and calls itself again until a match is found.
	/// It can change currentQuestIndex and nextQuestPressed as a side effect. For example, with
	/// active [A done, B, C], index 0, no direction yet and the filter off: A is done, so
	/// nextQuestPressed is set; the next call moves to 1; B is incomplete, so B is returned with
	/// the index left at 1.
	/// </summary>
	Quests GetCurrentQuest()
	{
		// Guarantees the list is non-empty before indexing, so an empty journal always shows the
		// first main quest.
		if (PowerTools.Quest.QuestScript.Globals.activeQuests.Count == 0)
		{
			PowerTools.Quest.QuestScript.Globals.AddQuest(Quests.FirstSteps);
		}

		Quests quest = PowerTools.Quest.QuestScript.Globals.activeQuests[currentQuestIndex];
		// The branch splits on whether the quest at the index is complete, and then on the filter.
		// A complete quest is kept only in completed mode; an incomplete one only in normal mode.
		if ( PowerTools.Quest.QuestScript.Globals.IsQuestComplete(quest) )
		{
			if ( showCompletedQuests == true )
			{
				return quest;
			}
			else
			{
				// In normal mode, stops the search and returns Quests.None when every active quest
				// is complete, which ShowQuestData renders as "No More Quests".
				if ( PowerTools.Quest.QuestScript.Globals.activeQuests.TrueForAll(PowerTools.Quest.QuestScript.Globals.IsQuestComplete) )
					return Quests.None;
				// Steps past the excluded quest in the same direction the player last paged,
				// wrapping past the last entry back to 0.
				if ( nextQuestPressed == true )
				{
					currentQuestIndex++;
					if ( currentQuestIndex >= PowerTools.Quest.QuestScript.Globals.activeQuests.Count )
						currentQuestIndex = 0;
				}
				else if ( prevQuestPressed == true )
				{
					// Paging backwards wraps below 0 to the last index, e.g. 0 becomes 2 with
					// three active quests.
					currentQuestIndex--;
					if ( currentQuestIndex < 0 )
						currentQuestIndex = PowerTools.Quest.QuestScript.Globals.activeQuests.Count - 1;
				}
				else if ( nextQuestPressed == false && prevQuestPressed == false )
				{
					// No direction recorded yet (for example on first opening), so forward is
					// chosen. This call does not move the index; the recursive call below does.
					nextQuestPressed = true;
				}

				// Re-evaluates from the new index, so several excluded quests in a row are skipped
				// one per call.
				return GetCurrentQuest();
			}
		}
		else
		{
			// An incomplete quest while completed mode is on: skip it with the same direction
			// rules as the complete-quest case above.
			if ( showCompletedQuests == true )
			{
				if ( nextQuestPressed == true )
				{
					currentQuestIndex++;
					if ( currentQuestIndex >= PowerTools.Quest.QuestScript.Globals.activeQuests.Count )
						currentQuestIndex = 0;
				}
				else if ( prevQuestPressed == true )
				{
					currentQuestIndex--;
					if ( currentQuestIndex < 0 )
						currentQuestIndex = PowerTools.Quest.QuestScript.Globals.activeQuests.Count - 1;
				}
				else if ( nextQuestPressed == false && prevQuestPressed == false )
				{
					nextQuestPressed = true;
				}

				// Continues the search from the moved index until a completed quest is reached.
				return GetCurrentQuest();
			}
			else
			{
				// An incomplete quest in normal mode is shown as is, without moving the index.
				return quest;
			}
		}
	}

	/// <summary>
	/// Called when the journal opens. It hides the inventory bar (CloseQuestLog shows it again),
	/// clears the new-quests list and sets up the completed-quests checkbox before drawing the
	/// current quest.
	/// </summary>
	void OnShow()
	{
		G.InventoryBar.Hide();
		// Opening the journal empties Globals.newQuests, so anything that reads that list sees
		// nothing new after the player has looked.
		PowerTools.Quest.QuestScript.Globals.newQuests.Clear();
		// The control is fetched only on the first opening and reused afterwards.
		if ( completedQuestsButton == null )
		{
			completedQuestsButton = (IButton)Gui.GetControl("CompletedQuestsButton");
		}

		// The completed-quests checkbox only appears once at least one quest is complete. When it
		// is shown, its tick is synced to the filter value kept from earlier openings.
		if ( PowerTools.Quest.QuestScript.Globals.completedQuests.Count == 0 )
		{
			completedQuestsButton.Visible = false;
		}
		else
		{
			completedQuestsButton.Visible = true;
			SetCompletedQuestsButton();
		}

		// Drawn last so the filter and button state are already in place when GetCurrentQuest
		// applies them.
		ShowCurrentQuest();
	}

	/// <summary>
	/// Reverses OnShow: hides the journal and brings the inventory bar back. It is used by the
	/// close button and the Escape key.
	/// </summary>
	void CloseQuestLog()
	{
		G.QuestJournal.Hide();
		G.InventoryBar.Show();
	}

	/// <summary>
	/// Central redraw: resolves the quest (which can move currentQuestIndex), fills the page,
	/// toggles paging buttons, then writes the page label from the resolved index.
	/// </summary>
	void ShowCurrentQuest()
	{
		// Must come before SetPageNumber, because GetCurrentQuest may skip forward or back and the
		// page label has to show where it stopped.
		Quests quest = GetCurrentQuest();
		ShowQuestData(quest);
		
		IButton nextQuest = (IButton)Gui.GetControl("NextQuest");
		IButton prevQuest = (IButton)Gui.GetControl("PrevQuest");
		
		// Paging buttons are hidden when there is at most one active quest. The count includes
		// quests the current filter would skip.
		if ( PowerTools.Quest.QuestScript.Globals.activeQuests.Count <= 1 )
		{
			nextQuest.Visible = false;
			prevQuest.Visible = false;
		}
		else
		{
			nextQuest.Visible = true;
			prevQuest.Visible = true;
		}

		SetPageNumber();
	}

	/// <summary>
	/// Records forward as the paging direction, advances the index with wrap-around, and redraws.
	/// GetCurrentQuest may then advance further past quests the filter excludes.
	/// </summary>
	void ShowNextQuest()
	{
		nextQuestPressed = true;
		prevQuestPressed = false;
		
		// With three active quests, index 2 becomes 3 here and is wrapped to 0 below.
		currentQuestIndex++;
		
		if ( currentQuestIndex >= PowerTools.Quest.QuestScript.Globals.activeQuests.Count )
			currentQuestIndex = 0;
		
		ShowCurrentQuest();
	}
	
	/// <summary>
	/// Mirror of ShowNextQuest: records backward as the direction, so any filtering skip in
	/// GetCurrentQuest continues backwards.
	/// </summary>
	void ShowPrevQuest()
	{
		prevQuestPressed = true;
		nextQuestPressed = false;
		
		// Index 0 becomes -1 here and is wrapped to Count-1 below.
		currentQuestIndex--;
		if ( currentQuestIndex < 0 )
			currentQuestIndex = PowerTools.Quest.QuestScript.Globals.activeQuests.Count-1;
		
		ShowCurrentQuest();
	}

	/// <summary>
	/// Sets the portrait image's animation to the character's script name, so the Portrait control
	/// needs an animation named after each character passed in.
	/// </summary>
	void ShowPortrait(ICharacter character)
	{
		IImage portrait = (IImage)Gui.GetControl("Portrait");
		portrait.Anim = character.ScriptName;
	}

	/// <summary>
	/// Writes the "current/total" label for the current filter, using the index GetCurrentQuest
	/// settled on.
	/// </summary>
	void SetPageNumber()
	{
		ILabel label = (ILabel)Gui.GetControl("PageNumber");

		if ( showCompletedQuests )
		{
			// In completed mode the position is the number of completed quests among entries
			// 0..currentQuestIndex, over the size of completedQuests. E.g. active [A done, B, C
			// done] at index 2 gives 2 completed in range, so the label reads "2/2" when
			// completedQuests holds two entries.
			label.Text = PowerTools.Quest.QuestScript.Globals.activeQuests.GetRange(0, currentQuestIndex+1).FindAll(PowerTools.Quest.QuestScript.Globals.IsQuestComplete).Count.ToString() + "/" + PowerTools.Quest.QuestScript.Globals.completedQuests.Count.ToString();
		}
		else
		{
			// In normal mode the label is the 1-based index over the active count, e.g. index 1 of
			// three gives "2/3"; completed quests still count in both numbers.
			label.Text = (currentQuestIndex+1).ToString() + "/" + PowerTools.Quest.QuestScript.Globals.activeQuests.Count.ToString();
		}
	}

	/// <summary>
	/// Fills the page for one quest. Each case sets the title and description, one ShowQuestStep
	/// per step with its tick taken from HasQuest on that step's id, hides the unused slots out of
	/// four, and sets the portrait. A quest value with no case changes nothing, leaving the
	/// previous quest's content on screen.
	/// </summary>
	void ShowQuestData(Quests quest)
	{
		switch ( quest )
		{
		// The "no more quests" page clears all four step slots but leaves the portrait as it was.
		case Quests.None:
			UpdateQuestTitle("No More Quests", "No active quests.");
			HideQuestStep(1);
			HideQuestStep(2);
			HideQuestStep(3);
			HideQuestStep(4);
			break;

		// Main Quest
		case Quests.FirstSteps:
			// Each quest has two wordings; the first branch applies only when Globals.Character is
			// exactly "Matt", and every other value falls to the second.
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("The Unraveling Path", 712), SystemText.Localize("Eugène the Philosopher told us that his Messenger holds the secrets of our first quest in the city of Saints.", 713));
				ShowQuestStep(1, SystemText.Localize("Find the words from the Philosopher.", 714), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.FirstSteps_1));
				ShowQuestStep(2, SystemText.Localize("Step into the suites of the Saints.", 715), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.FirstSteps_2));
				ShowQuestStep(3, SystemText.Localize("Kiss the Messenger in his crimson bed.", 716), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.FirstSteps_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("First Steps", 717), SystemText.Localize("Sebastien Delacroix has dictated that you are to meet with his servant Mercurius in Santa Monica. He will provide the details of your first mission.", 718));
				ShowQuestStep(1, SystemText.Localize("Read the note from Delacroix.", 719), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.FirstSteps_1));
				ShowQuestStep(2, SystemText.Localize("Enter the Santa Monica suites.", 720), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.FirstSteps_2));
				ShowQuestStep(3, SystemText.Localize("Meet Mercurius in his suite.", 721), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.FirstSteps_3));
			}
			// Only three steps exist for this quest, so slot 4 is cleared; otherwise text from the
			// previously viewed quest would remain in it.
			HideQuestStep(4);
			ShowPortrait(C.Delacroix);
			break;
		// Side Quest: Woof Woof - Dog
		case Quests.Dog:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Woof Woof", 1657), SystemText.Localize("Your animal friend stands in your way to the suites of the Saints.", 1658));
				ShowQuestStep(1, SystemText.Localize("Break the doggy free.", 1661), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Dog_1));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Every Dog Has Its Night", 1662), SystemText.Localize("The dog in main street prevents you from entering the Santa Monica suites.", 1663));
				ShowQuestStep(1, SystemText.Localize("Find a way to release the dog.", 1664), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Dog_1));
			}
			// A one-step quest clears slots 2 to 4.
			HideQuestStep(2);
			HideQuestStep(3);
			HideQuestStep(4);
			ShowPortrait(C.Dog);
			break;			
		// Side Quest: Atomic Bomb - Astrolite
		case Quests.Astrolite:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Atomic Bomb", 722), SystemText.Localize("The Messenger told you to grab the Atomic Bomb from a shaman who is settled near the B word.", 723));
				ShowQuestStep(1, SystemText.Localize("Soil to sands of the B word.", 724), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Astrolite_1));
				ShowQuestStep(2, SystemText.Localize("Step into the house.", 725), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Astrolite_2));
				ShowQuestStep(3, SystemText.Localize("Get the Atomic Bomb.", 726), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Astrolite_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve the Messenger's money.", 727), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Astrolite_4));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("A Is For Astrolite", 728), SystemText.Localize("Mercurius wants you to retrieve the Astrolite that he was supposed to get from a meth dealer who lives in a house by the beach.", 729));
				ShowQuestStep(1, SystemText.Localize("Go to Santa Monica beach.", 730), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Astrolite_1));
				ShowQuestStep(2, SystemText.Localize("Enter the beach house.", 731), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Astrolite_2));
				ShowQuestStep(3, SystemText.Localize("Get the astrolite.", 732), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Astrolite_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve Mercurius’ money.", 733), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Astrolite_4));
			}
			// Astrolite fills all four slots, so nothing needs hiding here; the same holds for
			// Vodka, Elliot, Cooper, Barman, Juliette, Tess and SkillBooks.
			ShowPortrait(C.Mercurius);
			break;

		// Side Quest: The Messenger Burden of Suffering - First Aid
		case Quests.Painkillers:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("The Messenger Burden of Suffering", 734), SystemText.Localize("The bleeding Messenger needs some pills to ease the terrible suffering after his struggle with the shaman.", 735));
				ShowQuestStep(1, SystemText.Localize("Find some pills.", 736), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Painkillers_1));
				ShowQuestStep(2, SystemText.Localize("Bring the pills to the Messenger.", 737), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Painkillers_2));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("The Pain Of Being Mercurius", 738), SystemText.Localize("Mercurius needs some painkillers to ease the terrible pain he is suffering after the beating at the beach house.", 739));
				ShowQuestStep(1, SystemText.Localize("Find a bottle of painkillers.", 740), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Painkillers_1));
				ShowQuestStep(2, SystemText.Localize("Retrieve the painkillers to Mercurius.", 741), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Painkillers_2));
			}
			HideQuestStep(3);
			HideQuestStep(4);
			ShowPortrait(C.Mercurius);
			break;

		// Side Quest: Way of the dragon - Drug Trip
		case Quests.DrugTrip:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
					UpdateQuestTitle(SystemText.Localize("The Way of the Dragon", 742), SystemText.Localize("Trippity has dreamt of death and dragons in his mind prison. Get him the infinite and you'll get something interesting in return.", 743));
				ShowQuestStep(1, SystemText.Localize("Find some dream grass for Trippity.", 744), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.DrugTrip_1));
				ShowQuestStep(2, SystemText.Localize("Bring the dream grass to Trippity.", 745), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.DrugTrip_2));

			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Drug Trip", 746), SystemText.Localize("Trip is bored to death at the pawnshop. Find him some drugs and he may give you something interesting in return.", 747));
				ShowQuestStep(1, SystemText.Localize("Find some weed for Trip.", 748), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.DrugTrip_1));
				ShowQuestStep(2, SystemText.Localize("Retrieve the weed to Trip.", 749), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.DrugTrip_2));
			}
			HideQuestStep(3);
			HideQuestStep(4);
			ShowPortrait(C.Trip);
			break;
			// Side Quest: Dragons on venom - RedHerring
		case Quests.RedHerring:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Fishing Frenzy", 2222), SystemText.Localize("Trippity has dreamt of fishes in an ocean of fire. Get him the rarest fish and you'll get something in return.", 2223));
				ShowQuestStep(1, SystemText.Localize("Find some fire fish.", 2224), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.RedHerring_1));
				ShowQuestStep(2, SystemText.Localize("Bring the fire fish to Trippity.", 2225), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.RedHerring_2));
				
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Red Herring", 2226), SystemText.Localize("Trip the owner of the pawnshop wants you to find a rare item called red herring.", 2227));
				ShowQuestStep(1, SystemText.Localize("Find a red herring.", 2228), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.RedHerring_1));
				ShowQuestStep(2, SystemText.Localize("Retrieve the red herring to Trip.", 2229), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.RedHerring_2));
			}
			HideQuestStep(3);
			HideQuestStep(4);
			ShowPortrait(C.Trip);
			break;

		// Side Quest: Time is golden - MissWebster
		case Quests.MissWebster:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Space-time Is An Idol", 750), SystemText.Localize("Trippity needs to remove all ancient creatures from the pawnshop universe. Rewards have been promised in return.", 751));
				ShowQuestStep(1, SystemText.Localize("Find the golden space-time compass.", 752), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.MissWebster_1));
				ShowQuestStep(2, SystemText.Localize("Trade it with Miss Wisconsin.", 753), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.MissWebster_2));
				ShowQuestStep(3, SystemText.Localize("Report back to Trippity.", 754), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.MissWebster_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Time Is Golden", 755), SystemText.Localize("Trip wants you to get rid of Miss Webster the old lady in the pawnshop. He will give you his best product in return.", 756));
				ShowQuestStep(1, SystemText.Localize("Find the golden watch.", 757), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.MissWebster_1));
				ShowQuestStep(2, SystemText.Localize("Retrieve it to Miss Webster.", 758), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.MissWebster_2));
				ShowQuestStep(3, SystemText.Localize("Report back to Trip.", 759), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.MissWebster_3));
			}
			HideQuestStep(4);
			ShowPortrait(C.MissWebster);
			break;

		// Side Quest: Friends Can't be Beggars - Claire
		case Quests.Claire:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Friends Can't Be Beggars", 760), SystemText.Localize("Clarity needs a hand with a pimp called Dennis. Teach him some maths and Clarity will ow you big.", 761));
				ShowQuestStep(1, SystemText.Localize("Talk to Dennis about Clarity.", 762), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Claire_1));
				ShowQuestStep(2, SystemText.Localize("Teach Dennis some maths.", 763), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Claire_2));
				ShowQuestStep(3, SystemText.Localize("Report back to Clarity.", 764), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Claire_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("A Friend In Need", 765), SystemText.Localize("Claire needs your help with her pimp, a guy called Dennis. Teach him a lesson and Claire will ow you a big favour.", 766));
				ShowQuestStep(1, SystemText.Localize("Talk to Dennis about Claire.", 767), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Claire_1));
				ShowQuestStep(2, SystemText.Localize("Teach Dennis a lesson.", 768), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Claire_2));
				ShowQuestStep(3, SystemText.Localize("Report back to Claire.", 769), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Claire_3));
			}
			HideQuestStep(4);
			ShowPortrait(C.Claire);
			break;

		// Side Quest: Ars gratia artis - HomelessDog
		case Quests.Vodka:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Ars Gratia Artis", 770), SystemText.Localize("Homeless Dawg, the owner of main street, wants to find three strokes of vodka for his self-portrait.", 771));
				ShowQuestStep(1, SystemText.Localize("Find the first stroke of vodka.", 772), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Vodka_1));
				ShowQuestStep(2, SystemText.Localize("Find the second stroke of vodka.", 773), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Vodka_2));
				ShowQuestStep(3, SystemText.Localize("Find the third stroke of vodka.", 774), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Vodka_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve the three strokes to Dawg.", 775), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Vodka_4));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Cumulative Art", 776), SystemText.Localize("Homeless Doug, the drifter in main street, has asked you to find three bottles of vodka to complete his cumulative art project.", 777));
				ShowQuestStep(1, SystemText.Localize("Find the first bottle of vodka.", 778), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Vodka_1));
				ShowQuestStep(2, SystemText.Localize("Find the second bottle of vodka.", 779), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Vodka_2));
				ShowQuestStep(3, SystemText.Localize("Find the third bottle of vodka.", 780), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Vodka_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve the three bottles to Doug.", 781), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Vodka_4));
			}
			ShowPortrait(C.HomelessDoug);
			break;

		// Side Quest: Copy-Paste From Hell - Doomsayer
		case Quests.Doomsayer:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				// This case passes -1 as the localization id for every string, unlike the numbered
				// ids used in the other cases.
				UpdateQuestTitle(SystemText.Localize("Copy-Paste From Hell", -1), SystemText.Localize("Doom guy wants you to copy-paste photos of the Demon Father around the city of Saints.", -1));
				ShowQuestStep(1, SystemText.Localize("Find something to copy-paste.", -1), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Doomsayer_1));
				ShowQuestStep(2, SystemText.Localize("Copy-paste five photos.", -1), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Doomsayer_2));
				ShowQuestStep(3, SystemText.Localize("Report back to doom guy.", -1), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Doomsayer_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("The Devil's Handiwork", -1), SystemText.Localize("The doomsayer has asked you to spread the word of the Demon Father by pasting satanic posters throughout Santa Monica.", -1));
				ShowQuestStep(1, SystemText.Localize("Find the perfect broom for pasting.", -1), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Doomsayer_1));
				ShowQuestStep(2, SystemText.Localize("Paste five satanic posters.", -1), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Doomsayer_2));
				ShowQuestStep(3, SystemText.Localize("Report back to the doomsayer.", -1), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Doomsayer_3));
			}
			HideQuestStep(4);
			ShowPortrait(C.Doomsayer);
			break;

		// Side Quest: Bullfighters at Midnight - Bullock
		case Quests.Bullock:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Bullfighters at Midnight", 782), SystemText.Localize("A bullfighter in the parking garage needs to fix his ride so he can fly off the city of Saints.", 783));
				ShowQuestStep(1, SystemText.Localize("Find a metallic 7/11.", 784), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Bullock_1));
				ShowQuestStep(2, SystemText.Localize("Find a can of kerosene.", 785), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Bullock_2));
				ShowQuestStep(3, SystemText.Localize("Retrieve them to the bullfighter.", 786), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Bullock_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("A Midnight Ride", 787), SystemText.Localize("Bullock the motorhead in the parking garage is trying to fix his ride so he can flee from Santa Monica as soon as possible.", 788));
				ShowQuestStep(1, SystemText.Localize("Find a 9/16 wrench.", 789), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Bullock_1));
				ShowQuestStep(2, SystemText.Localize("Find a can of gas.", 790), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Bullock_2));
				ShowQuestStep(3, SystemText.Localize("Retrieve them to Bullock.", 791), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Bullock_3));
			}
			HideQuestStep(4);
			ShowPortrait(C.Bullock);
			break;

		// Side Quest: Where's Waldo? - Elliot
		case Quests.Elliot:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Where's Waldo?", 792), SystemText.Localize("Eliot Ness the beach halfling is searching for his Lilliputian girlfriend who was last seen in the Sunset Diner.", 793));
				ShowQuestStep(1, SystemText.Localize("Ask about the Lilliputian in the Sunset Diner.", 794), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Elliot_1));
				ShowQuestStep(2, SystemText.Localize("Find the tiny diary of the Lilliputian.", 795), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Elliot_2));
				ShowQuestStep(3, SystemText.Localize("Find the tiny photo of the Lilliputian.", 796), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Elliot_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve them to Eliot Ness.", 797), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Elliot_4));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Gone With The Dawn", 798), SystemText.Localize("Elliot the half-vampire in Santa Monica beach is searching for his girlfriend Lilly who abandoned him in the Sunset Diner.", 799));
				ShowQuestStep(1, SystemText.Localize("Ask about Lilly in the Sunset Diner.", 800), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Elliot_1));
				ShowQuestStep(2, SystemText.Localize("Find Lilly's diary.", 801), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Elliot_2));
				ShowQuestStep(3, SystemText.Localize("Find the last photo of Lilly.", 802), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Elliot_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve them to Elliot.", 803), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Elliot_4));
			}
			ShowPortrait(C.Elliot);
			break;

		// Side Quest: Book hunting at night - Cooper
		case Quests.Cooper:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Book Hunting At Night", 804), SystemText.Localize("Copernicus the beach halfling wants you to hunt philosophies so he can emerge overnight.", 805));
				ShowQuestStep(1, SystemText.Localize("Find yourself being and not being.", 806), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Cooper_1));
				ShowQuestStep(2, SystemText.Localize("Travel beyond good and devil.", 807), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Cooper_2));
				ShowQuestStep(3, SystemText.Localize("Shuffle your Tao Te Ching.", 808), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Cooper_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve the philosophies to Copernicus.", 809), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Cooper_4));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Food For Thought", 810), SystemText.Localize("Cooper the half-vampire in Santa Monica beach wants you to retrieve three philosophy books so he can finish his studies overnight.", 811));
				ShowQuestStep(1, SystemText.Localize("Find 'Being and Nothingness'.", 812), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Cooper_1));
				ShowQuestStep(2, SystemText.Localize("Find 'Beyond Good and Evil'.", 813), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Cooper_2));
				ShowQuestStep(3, SystemText.Localize("Find 'Tao Te Ching'.", 814), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Cooper_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve the books to Cooper.", 815), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Cooper_4));
			}
			ShowPortrait(C.Cooper);
			break;

		// Side Quest: Unholy Trouble In Little China - Rose
		case Quests.Rose:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Unholy Trouble In Little China", 816), SystemText.Localize("Rosemary the visionary halfling wants you to find a holy man that has arrived to Little China before he beats all vampires in the city of Saints.", 817));
				ShowQuestStep(1, SystemText.Localize("Find the holy man in big trouble.", 818), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Rose_1));
				ShowQuestStep(2, SystemText.Localize("Get rid of the holy man.", 819), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Rose_2));
				ShowQuestStep(3, SystemText.Localize("Report back to Rosemary.", 820), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Rose_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("A Problem To Come", 821), SystemText.Localize("Rose the half-vampire visionary wants you to find a holy man that has arrived to the bay before he exterminates all vampires in Santa Monica.", 822));
				ShowQuestStep(1, SystemText.Localize("Find the holy man in Santa Monica.", 823), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Rose_1));
				ShowQuestStep(2, SystemText.Localize("Get rid of the holy man.", 824), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Rose_2));
				ShowQuestStep(3, SystemText.Localize("Report back to Rose.", 825), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Rose_3));
			}
			HideQuestStep(4);
			ShowPortrait(C.Rose);
			break;

		// Side Quest: Ch-Ch-Ch-Changes! - Jules
		case Quests.Jules:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Ch-Ch-Ch-Changes!", 826), SystemText.Localize("J-J-J-Jules the beach halfling is too scared to sing along. Help him with his speech impediment.", 827));
				ShowQuestStep(1, SystemText.Localize("Find a blood bank for J-J-J-Jules.", 828), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Jules_1));
				ShowQuestStep(2, SystemText.Localize("Find a wooden stake for J-J-J-Jules.", 829), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Jules_2));
				ShowQuestStep(3, SystemText.Localize("Retrieve them to J-J-J-Jules.", 830), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Jules_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("All You Need is Blood", 831), SystemText.Localize("Jules the half-vampire in Santa Monica beach is too scared to hunt for himself. Help him to find something to eat.", 832));
				ShowQuestStep(1, SystemText.Localize("Find a blood bag for Jules.", 833), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Jules_1));
				ShowQuestStep(2, SystemText.Localize("Find a stake for Jules.", 834), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Jules_2));
				ShowQuestStep(3, SystemText.Localize("Retrieve them to Jules.", 835), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Jules_3));
			}
			HideQuestStep(4);
			ShowPortrait(C.Jules);
			break;

		// Side Quest: Doorkeepers of the Abyss - Police Officers
		case Quests.PoliceOfficers:
			// HasDialogOption is checked before GetOptionUsed, so an option missing from the
			// dialog counts as not asked. These two flags decide both the step wording and the
			// portrait below.
			bool askedChunkHungry = (D.TalkToOfficerChunk.HasDialogOption("Hungry") && D.TalkToOfficerChunk.GetOptionUsed("Hungry"));
			bool askedCarterTired = (D.TalkToOfficerCarter.HasDialogOption("Tired") && D.TalkToOfficerCarter.GetOptionUsed("Tired"));
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Doorkeepers of the Abyss", 836), SystemText.Localize("Catatonic and Chubby are guarding the door of apartment 102. Help them and they may let you in.", 837));
				// A step's real hint appears only after the matching dialog option has been used;
				// until then the slot shows "???" but its checkbox still reflects HasQuest.
				if (askedCarterTired) {
					ShowQuestStep(1, SystemText.Localize("Bring something hot for Catatonic.", 838), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.PoliceOfficers_1));
				}
				else {
					ShowQuestStep(1, SystemText.Localize("???", 1665), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.PoliceOfficers_1));
				}
				if (askedChunkHungry) {
					ShowQuestStep(2, SystemText.Localize("Bring something sweet for Chubby.", 839), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.PoliceOfficers_2));
				}
				else {
					ShowQuestStep(2, SystemText.Localize("???", 1666), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.PoliceOfficers_2));
				}
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("To Serve And To Protect", 840), SystemText.Localize("Officers Carter and Chunk are guarding the door to apartment 102. Help them get through the night and they may let you in.", 841));
				if (askedCarterTired) {
					ShowQuestStep(1, SystemText.Localize("Bring something to wake up Carter.", 842), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.PoliceOfficers_1));
				}
				else {
					ShowQuestStep(1, SystemText.Localize("???", 1667), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.PoliceOfficers_1));
				}
				if (askedChunkHungry) {
					ShowQuestStep(2, SystemText.Localize("Bring something to eat to Chunk.", 843), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.PoliceOfficers_2));
				}
				else {
					ShowQuestStep(2, SystemText.Localize("???", 1668), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.PoliceOfficers_2));
				}
			}
			HideQuestStep(3);
			HideQuestStep(4);
			// The portrait is Carter once Carter's "Tired" option has been used, and Chunk in
			// every other case, including when both options are used.
			if (askedCarterTired) {
				ShowPortrait(C.OfficerCarter);
			}
			else {
				ShowPortrait(C.OfficerChunk);
			}
			break;

		// Main Quest: The Feud
		case Quests.BernardThung:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("The Fall of The Voermann Empire", 844), SystemText.Localize("Find a way to locate BT and destroy the walls of the Voermann empire.", 845));
				ShowQuestStep(1, SystemText.Localize("Talk to the empress Voermann.", 846), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.BernardThung_1));
				ShowQuestStep(2, SystemText.Localize("Destroy the feudal empire.", 847), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.BernardThung_2));
				ShowQuestStep(3, SystemText.Localize("Find BT.", 848), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.BernardThung_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("The Feud", 849), SystemText.Localize("You have to locate Bernard Thung and find a way to call off a feud that Tess Voermann, the owner of the Madhouse Club, has called upon him.", 850));
				ShowQuestStep(1, SystemText.Localize("Talk to Tess Voermann.", 851), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.BernardThung_1));
				ShowQuestStep(2, SystemText.Localize("Call off the feud.", 852), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.BernardThung_2));
				ShowQuestStep(3, SystemText.Localize("Find Bernard Thung.", 853), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.BernardThung_3));
			}
			HideQuestStep(4);
			ShowPortrait(C.BernardThung);
			break;

		// Side Quest: Vampire Cuddles - Barman			
		case Quests.Barman:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Vampire Cuddles", 854), SystemText.Localize("Barman the keeper of the Madhouse is fighting a supervillain who sells a synthetic drug called Vampire Cuddles.", 855));
				ShowQuestStep(1, SystemText.Localize("Find a sample of Vampire Cuddles.", 856), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Barman_1));
				ShowQuestStep(2, SystemText.Localize("Find the supervillain.", 857), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Barman_2));
				ShowQuestStep(3, SystemText.Localize("Get rid of the supervillain.", 858), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Barman_3));
				ShowQuestStep(4, SystemText.Localize("Report back to Barman.", 859), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Barman_4));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("The Vampire's Kiss", 860), SystemText.Localize("The barman of the Madhouse wants you to find the pusher of the synthetic drug called the vampire's kiss that the clientele is sneaking in the club.", 861));
				ShowQuestStep(1, SystemText.Localize("Find a vial of Vampire's Kiss.", 862), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Barman_1));
				ShowQuestStep(2, SystemText.Localize("Find the pusher.", 863), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Barman_2));
				ShowQuestStep(3, SystemText.Localize("Get rid of the pusher.", 864), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Barman_3));
				ShowQuestStep(4, SystemText.Localize("Report back to the barman.", 865), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Barman_4));
			}
			ShowPortrait(C.Barman);
			break;

		// Side Quest: Knives Dirty Talk - Gallery
		case Quests.Juliette:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Knives Dirty Talk", 866), SystemText.Localize("The Jester has told you to cut the paintings inside the cat gallery and run away with the charity box.", 867));
				ShowQuestStep(1, SystemText.Localize("Enter the cat gallery.", 868), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Juliette_1));
				ShowQuestStep(2, SystemText.Localize("Empty the gallery from unwanted guests.", 869), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Juliette_2));
				ShowQuestStep(3, SystemText.Localize("Let the knife do the talking.", 870), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Juliette_3));
				ShowQuestStep(4, SystemText.Localize("Run away with the charity box back to the Jester.", 871), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Juliette_4));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Slash In The Dark", 872), SystemText.Localize("Juliette Voermann has asked you to slash the paintings inside the Noir Gallery and steal the charity box.", 873));
				ShowQuestStep(1, SystemText.Localize("Enter the Noir Gallery.", 874), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Juliette_1));
				ShowQuestStep(2, SystemText.Localize("Get rid of the guests in the gallery.", 875), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Juliette_2));
				ShowQuestStep(3, SystemText.Localize("Slash the paintings in Noir Gallery.", 876), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Juliette_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve the charity box to Juliette.", 877), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Juliette_4));
			}
			ShowPortrait(C.Juliette);
			break;

		// Side Quest: Ashes to ashes - Tess
		case Quests.Tess:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Diary of Shadows", 878), SystemText.Localize("Empress Voermann beckons you to dance with the spirits from the apartment 102. Kill the party and remove all evidence.", 879));
				ShowQuestStep(1, SystemText.Localize("Enter apartment 102.", 880), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Tess_1));
				ShowQuestStep(2, SystemText.Localize("Remove the stake from the tree.", 881), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Tess_2));
				ShowQuestStep(3, SystemText.Localize("Find the ghost diary.", 882), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Tess_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve the diary back to Empress.", 883), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Tess_4));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Ashes To Ashes", 884), SystemText.Localize("Tess Voermann wants you to investigate and remove all supernatural evidence from the crime scene at the apartment 102 in the Lodgings.", 885));
				ShowQuestStep(1, SystemText.Localize("Enter apartment 102.", 886), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Tess_1));
				ShowQuestStep(2, SystemText.Localize("Remove the stake.", 887), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Tess_2));
				ShowQuestStep(3, SystemText.Localize("Find Marian's diary.", 888), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Tess_3));
				ShowQuestStep(4, SystemText.Localize("Retrieve Marian's diary back to Tess.", 889), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Tess_4));
			}
			ShowPortrait(C.Tess);
			break;

		// Side Quest: The Voermann Dilemma
		case Quests.Dilemma:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Voermannator II", 890), SystemText.Localize("The Voermann empire is at war. Find a solution to the conflict.", 891));
				ShowQuestStep(1, SystemText.Localize("Align with the Jester.", 892), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Dilemma_1));
				ShowQuestStep(2, SystemText.Localize("Align with the Empress.", 893), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Dilemma_2));
				ShowQuestStep(3, SystemText.Localize("End the war.", 894), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Dilemma_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("The Voermann Dilemma", 895), SystemText.Localize("Tess and Juliette Voermann are in an open war. Find a solution to the dilemma.", 896));
				ShowQuestStep(1, SystemText.Localize("Align with Juliette.", 897), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Dilemma_1));
				ShowQuestStep(2, SystemText.Localize("Align with Tess.", 898), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Dilemma_2));
				ShowQuestStep(3, SystemText.Localize("Find a solution to the dilemma.", 899), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Dilemma_3));
			}
			HideQuestStep(4);
			// The portrait is Juliette's whatever side the player has aligned with.
			ShowPortrait(C.Juliette);
			break;

		// Side Quest: Quest for Crom - Data
		case Quests.Data:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Quest for Crom", 900), SystemText.Localize("BT has asked you to find Crom and other gods disguised as a disk.", 901));
				ShowQuestStep(1, SystemText.Localize("Find Crom.", 902), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Data_1));
				ShowQuestStep(2, SystemText.Localize("Retrieve Crom to BT.", 903), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Data_2));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Missing Data", 904), SystemText.Localize("Bernard Thung has asked you to find and retrieve a CD with sensitive information about Santa Monica's VIPs.", 905));
				ShowQuestStep(1, SystemText.Localize("Find the CD-ROM.", 906), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Data_1));
				ShowQuestStep(2, SystemText.Localize("Retrieve the CD-ROM to Bernard Thung.", 907), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Data_2));
			}
			HideQuestStep(3);
			HideQuestStep(4);
			// Data and Hacking reuse Bernard Thung's portrait, since he is the quest giver in both
			// texts.
			ShowPortrait(C.BernardThung);
			break;

		// Side Quest: Nerd Stuff - Hacking
		case Quests.Hacking:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Nerd Stuff", 908), SystemText.Localize("BT wants you to snatch all minds in the city of Saints for his espionage operation.", 909));
				ShowQuestStep(1, SystemText.Localize("Snatch all computer minds.", 910), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Hacking_1));
				ShowQuestStep(2, SystemText.Localize("Disguise the spy towards BT's mind.", 911), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Hacking_2));
				ShowQuestStep(3, SystemText.Localize("Report back to BT.", 912), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Hacking_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Hack & Slash", 913), SystemText.Localize("Bernard Thung wants you to hack into all the computers of Santa Monica in order to re-install his spyware software.", 914));
				ShowQuestStep(1, SystemText.Localize("Hack into all computers in Santa Monica.", 915), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Hacking_1));
				ShowQuestStep(2, SystemText.Localize("Re-install the spyware from Thung's PC.", 916), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Hacking_2));
				ShowQuestStep(3, SystemText.Localize("Report back to Bernard Thung.", 917), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Hacking_3));
			}
			HideQuestStep(4);
			ShowPortrait(C.BernardThung);
			break;

		// Side Quest: Bail me up - KillerBondsman
		case Quests.Killpatrick:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Bail Me Up, Before You Go Go!", 918), SystemText.Localize("Killer Bondsman wants you to find his hunter Carlton who lives in the Palace suite number 1.", 919));
				ShowQuestStep(1, SystemText.Localize("Find Carlton.", 920), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Killpatrick_1));
				ShowQuestStep(2, SystemText.Localize("Find Carlton's note.", 921), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Killpatrick_2));
				ShowQuestStep(3, SystemText.Localize("Report back to Killer Bondsman.", 922), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Killpatrick_3));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Missing In Action", 923), SystemText.Localize("The bondsman Arthur Killpatrick wants you to find his bounty hunter, Carlton. Carlton lives at the Santa Monica Palace, in suite number 1.", 924));
				ShowQuestStep(1, SystemText.Localize("Find Carlton.", 925), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Killpatrick_1));
				ShowQuestStep(2, SystemText.Localize("Find Carlton's note.", 926), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Killpatrick_2));
				ShowQuestStep(3, SystemText.Localize("Report back to Arthur Killpatrick.", 927), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.Killpatrick_3));
			}
			HideQuestStep(4);
			ShowPortrait(C.Killpatrick);
			break;

		// Side Quest: Skill books - Jack
		case Quests.SkillBooks:
			if ( PowerTools.Quest.QuestScript.Globals.Character == "Matt" )
			{
				UpdateQuestTitle(SystemText.Localize("Addicted To That Skill", 928), SystemText.Localize("Jackal needs more toys in his attic. Bring him some specific toys and he will emerge gratitude.", 929));
				ShowQuestStep(1, SystemText.Localize("A toy for intimidation or kicking.", 930), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.SkillBooks_1));
				ShowQuestStep(2, SystemText.Localize("A toy for persuasion or seduction.", 931), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.SkillBooks_2));
				ShowQuestStep(3, SystemText.Localize("A toy for stealing or hacking.", 932), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.SkillBooks_3));
				ShowQuestStep(4, SystemText.Localize("A toy for lockpicking or bribing.", 933), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.SkillBooks_4));
			}
			else
			{
				UpdateQuestTitle(SystemText.Localize("Never Learning Too Much", 934), SystemText.Localize("Jack has asked you to retrieve some self-improvement books for him. Bring him the books and he will be eternally grateful.", 935));
				ShowQuestStep(1, SystemText.Localize("A book about intimidation or kicking.", 936), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.SkillBooks_1));
				ShowQuestStep(2, SystemText.Localize("A book about persuasion or seduction.", 937), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.SkillBooks_2));
				ShowQuestStep(3, SystemText.Localize("A book about stealing or hacking.", 938), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.SkillBooks_3));
				ShowQuestStep(4, SystemText.Localize("A book about lockpicking or bribing.", 939), PowerTools.Quest.QuestScript.Globals.HasQuest(Quests.SkillBooks_4));
			}
			ShowPortrait(C.Jack);
			break;
		}
	}
	
	/// <summary>
	/// Writes the two header labels; both controls must exist under these exact names.
	/// </summary>
	void UpdateQuestTitle(string titleText, string descriptionText)
	{
		ILabel title = (ILabel)Gui.GetControl("QuestTitle");
		title.Text = titleText;
		
		ILabel description = (ILabel)Gui.GetControl("QuestDescription");
		description.Text = descriptionText;
	}
	
	/// <summary>
	/// Fills step slot index (1 to 4 in this file) with its text and a ticked or empty checkbox
	/// image.
	/// </summary>
	void ShowQuestStep(int index, string stepDescription, bool completed)
	{
		// Control names are built by appending the slot number, e.g. index 3 gives
		// "StepDescription3" and "StepCheckbox3", so the GUI needs one matching pair per slot.
		ILabel label = (ILabel)Gui.GetControl("StepDescription"+index);
		label.Text = stepDescription;
		
		IImage checkbox = (IImage)Gui.GetControl("StepCheckbox"+index);
		if ( completed )
			checkbox.Anim = "CheckboxTicked";
		else
			checkbox.Anim = "Checkbox";
		
		// Re-shown every time because HideQuestStep may have hidden this slot while an earlier
		// quest with fewer steps was on screen.
		checkbox.Visible = true;
	}
	
	/// <summary>
	/// Empties a step slot: blanks its label text and hides its checkbox so no stale tick remains.
	/// </summary>
	void HideQuestStep(int index)
	{
		ILabel label = (ILabel)Gui.GetControl("StepDescription"+index);
		label.Text = "";
		IImage checkbox = (IImage)Gui.GetControl("StepCheckbox"+index);
		checkbox.Visible = false;
	}
	
	/// <summary>
	/// Button handler for the next-quest control; the page is redrawn synchronously before the
	/// coroutine yields E.Break.
	/// </summary>
	IEnumerator OnClickNextQuest(IGuiControl control)
	{
		ShowNextQuest();
		yield return E.Break;
	}

	/// <summary>
	/// Button handler for the previous-quest control, same pattern as OnClickNextQuest.
	/// </summary>
	IEnumerator OnClickPrevQuest(IGuiControl control)
	{
		ShowPrevQuest();
		yield return E.Break;
	}

	/// <summary>
	/// Close button handler; it shares CloseQuestLog with the Escape key so both restore the
	/// inventory bar.
	/// </summary>
	IEnumerator OnClickCloseButton(IGuiControl control)
	{
		CloseQuestLog();
		yield return E.Break;
	}

	/// <summary>
	/// Keyboard paging, polled every frame. GetKeyUp fires once on release, so holding a key pages
	/// only once.
	/// </summary>
	void Update()
	{
		// Keys are ignored while the journal is hidden, so arrows, A/D and Escape only act on an
		// open journal.
		if ( G.QuestJournal.Visible )					
		{
			// The else-if chain handles at most one action per frame; left takes priority over
			// right, and both over Escape.
			if ( Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.A) )
			{
				ShowPrevQuest();
			}
			else if ( Input.GetKeyUp(KeyCode.RightArrow ) || Input.GetKeyUp(KeyCode.D) )
			{
				ShowNextQuest();
			}
			else if ( Input.GetKeyUp(KeyCode.Escape) )
			{
				CloseQuestLog();
			}
		}
	}

	/// <summary>
	/// Flips between completed and incomplete quests, updates the checkbox image, then redraws.
	/// GetCurrentQuest skips from the current index to the first quest matching the new mode.
	/// </summary>
	IEnumerator OnClickCompletedQuestsButton(IGuiControl control)
	{
		showCompletedQuests = !showCompletedQuests;
		SetCompletedQuestsButton();
		ShowCurrentQuest();
		yield return E.Break;
	}

	/// <summary>
	/// Mirrors showCompletedQuests on the cached button's image using the same checkbox animations
	/// as the step slots; it needs OnShow to have cached the button first.
	/// </summary>
	void SetCompletedQuestsButton()
	{
		if ( showCompletedQuests )
			completedQuestsButton.Anim = "CheckboxTicked";
		else
			completedQuestsButton.Anim = "Checkbox";
	}
}
