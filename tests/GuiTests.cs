/*
 * Drives the game through a scripted Play session and checks the quest journal, help and hint
 * screens, the feedback form, analytics recording and the debug keys. Each test starts a session
 * with Play.As or new Play and seeds quests on the shared Play.Globals. It then sends input lines
 * with Type and asserts on the printed lines that come back, such as "[QuestJournal shown]" or
 * indented widget lines. The quests added before the journal opens decide which pages it shows and
 * in what order. Some tests also read the analytics recorders or room objects directly, to check
 * side effects that the printed lines don't show.
 */
using System;
using System.Collections.Generic;
using GameAnalyticsSDK;
using PowerScript;
using PowerTools.Quest;
using Unity.Services.Analytics;
using Xunit;
using static GlobalScript;

/// The quest journal, help, hints, feedback, analytics and the debug keys (jobs 7 to 10).
public class GuiTests
{
	[Fact]
	public void QuestJournalOpensByQOrItsIconTurnsPagesAndCloses()
	{
		// Adding a step also adds its parent quest, so First Steps and Painkillers give two pages,
		// and the first step shows ticked while the second does not.
		Play play = Play.As("Jess");
		Play.Globals.AddQuest(Quests.FirstSteps_1);
		Play.Globals.AddQuest(Quests.Painkillers);
		List<string> shown = play.Type("key Q");
		Assert.Contains("[QuestJournal shown]", shown);
		Assert.Contains("  QuestTitle: First Steps", shown);
		Assert.Contains("  StepDescription1: Read the note from Delacroix.", shown);
		Assert.Contains("  StepCheckbox1 [CheckboxTicked]", shown);
		Assert.Contains("  StepCheckbox2 [Checkbox]", shown);
		Assert.Contains("  Portrait [Delacroix]", shown);
		Assert.Contains("  PageNumber: 1/2", shown);
		// D turns forward, from page 1 to page 2 of 2.
		List<string> next = play.Type("key D");
		Assert.Contains("  QuestTitle: The Pain Of Being Mercurius", next);
		Assert.Contains("  Portrait [Mercurius]", next);
		Assert.Contains("  PageNumber: 2/2", next);
		// From the last page, NextQuest wraps round to page 1.
		Assert.Contains("  PageNumber: 1/2", play.Type("use NextQuest"));
		Assert.Contains("[QuestJournal hidden]", play.Type("key Escape"));
		Assert.Contains("[QuestJournal shown]", play.Type("use QuestJournal"));
		Assert.Contains("[QuestJournal hidden]", play.Type("use CloseButton"));
		// The first Q reopens the journal and the second one toggles it shut, which brings the
		// inventory bar back.
		play.Type("key Q");
		Assert.Contains("[InventoryBar shown]", play.Type("key Q"));
		Assert.False(G.QuestJournal.Visible);
	}

	/// <summary>
	/// The session already holds First Steps, so with these two quests there are three pages in the
	/// order First Steps, Painkillers, Dog; every backward input from page 1 wraps to 3/3, while
	/// RightArrow moves to 2/3.
	/// </summary>
	[Theory]
	[InlineData("key A", "3/3", "Every Dog Has Its Night")]
	[InlineData("key LeftArrow", "3/3", "Every Dog Has Its Night")]
	[InlineData("use PrevQuest", "3/3", "Every Dog Has Its Night")]
	[InlineData("key RightArrow", "2/3", "The Pain Of Being Mercurius")]
	public void EachPagingInputTurnsThePageAndWrapsAround(string line, string page, string title)
	{
		Play play = Play.As("Jess");
		Play.Globals.AddQuest(Quests.Painkillers);
		Play.Globals.AddQuest(Quests.Dog);
		play.Type("key Q");
		List<string> turned = play.Type(line);
		Assert.Contains("  PageNumber: " + page, turned);
		Assert.Contains("  QuestTitle: " + title, turned);
	}

	[Fact]
	public void CompletedQuestsAreSkippedUntilTheToggleShowsThem()
	{
		// With no completed quest the toggle is neither drawn nor clickable, and the click reports
		// that it is missing.
		Play play = Play.As("Jess");
		Assert.DoesNotContain("  CompletedQuestsButton [Checkbox]", play.Type("key Q"));
		Assert.Equal("There is no CompletedQuestsButton to click here.", play.Type("use CompletedQuestsButton")[0]);
		play.Type("key Q");
		// Dog_1 is Dog's last step, so adding it completes Dog.
		Play.Globals.AddQuest(Quests.Dog_1);
		Assert.True(Play.Globals.IsQuestComplete(Quests.Dog));
		List<string> shown = play.Type("key Q");
		Assert.Contains("  CompletedQuestsButton [Checkbox]", shown);
		Assert.Contains("  QuestTitle: First Steps", shown);
		// Turning forward and back again never lands on the completed quest, because the journal
		// skips it while the toggle is off.
		Assert.DoesNotContain("  QuestTitle: Every Dog Has Its Night", play.Type("key D", "key A"));
		// Ticking the toggle switches the journal to completed quests only, so Dog is shown with
		// its step ticked.
		List<string> completed = play.Type("use CompletedQuestsButton");
		Assert.Contains("  CompletedQuestsButton [CheckboxTicked]", completed);
		Assert.Contains("  QuestTitle: Every Dog Has Its Night", completed);
		Assert.Contains("  StepCheckbox1 [CheckboxTicked]", completed);
		// Unticking returns to the open quests.
		List<string> active = play.Type("use CompletedQuestsButton");
		Assert.Contains("  CompletedQuestsButton [Checkbox]", active);
		Assert.Contains("  QuestTitle: First Steps", active);
	}

	/// Before any page is turned, the journal goes on from a quest its view skips to the next one it shows.
	[Fact]
	public void OpenedOnACompleteQuestTheJournalShowsTheNextOpenOne()
	{
		Play play = Play.As("Jess");
		// The three steps complete First Steps, so Astrolite is the first quest still open.
		Play.Globals.AddQuest(Quests.FirstSteps_1);
		Play.Globals.AddQuest(Quests.FirstSteps_2);
		Play.Globals.AddQuest(Quests.FirstSteps_3);
		Play.Globals.AddQuest(Quests.Astrolite);
		Assert.Contains("  QuestTitle: A Is For Astrolite", play.Type("key Q"));
	}

	[Fact]
	public void TheCompletedToggleOnAnOpenQuestShowsTheNextCompleteOne()
	{
		Play play = Play.As("Jess");
		// Dog_1 completes Dog while First Steps stays open; the toggle then moves from First Steps
		// to Dog.
		Play.Globals.AddQuest(Quests.Dog_1);
		play.Type("key Q");
		Assert.Contains("  QuestTitle: Every Dog Has Its Night", play.Type("use CompletedQuestsButton"));
	}

	/// With every quest complete the journal shows its empty page, also once a page was turned before
	/// (the turned direction stays, and the journal would search round for an open quest for ever).
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void NoQuestLeftShowsTheEmptyPage(bool turnedBefore)
	{
		Play play = Play.As("Jess");
		// Opens, turns one page and closes the journal, leaving a turned direction behind.
		if (turnedBefore)
			play.Type("key Q", "key D", "key Q");
		Play.Globals.AddQuest(Quests.FirstSteps_1);
		Play.Globals.AddQuest(Quests.FirstSteps_2);
		Play.Globals.AddQuest(Quests.FirstSteps_3);
		List<string> shown = play.Type("key Q");
		Assert.Contains("  QuestTitle: No More Quests", shown);
		Assert.Contains("  QuestDescription: No active quests.", shown);
		// The empty page lists no step lines at all.
		Assert.DoesNotContain(shown, line => line.StartsWith("  StepDescription"));
	}

	[Fact]
	public void TheJournalOpenedWithNoQuestGivesFirstSteps()
	{
		// A bare Play starts before a character is chosen, so the journal opens with no quest at
		// all.
		Play play = new Play();
		play.Type("use NewGame");
		Assert.Contains("  QuestTitle: First Steps", play.Type("key Q"));
		Assert.True(Play.Globals.HasQuest(Quests.FirstSteps));
	}

	[Fact]
	public void MattReadsHisOwnQuestTexts()
	{
		// Quest texts depend on the character, so Matt's first page differs from Jess's.
		Play play = Play.As("Matt");
		List<string> shown = play.Type("key Q");
		Assert.Contains("  QuestTitle: The Unraveling Path", shown);
		Assert.Contains("  StepDescription1: Find the words from the Philosopher.", shown);
	}

	[Fact]
	public void AStepAddsItsParentQuestAndTheLastStepCompletesIt()
	{
		Play.As("Jess");
		GlobalScript globals = Play.Globals;
		// Only the second step is added, so the parent is added too, but the sibling step is not
		// and the quest stays open.
		globals.AddQuest(Quests.Painkillers_2);
		Assert.True(globals.HasQuest(Quests.Painkillers));
		Assert.True(globals.HasQuest(Quests.Painkillers_2));
		Assert.False(globals.HasQuest(Quests.Painkillers_1));
		Assert.False(globals.IsQuestComplete(Quests.Painkillers));
		Assert.DoesNotContain(Quests.Painkillers, globals.completedQuests);
		// Once every step is held the parent moves to completedQuests, while activeQuests keeps it
		// exactly once and holds no step entries.
		globals.AddQuest(Quests.Painkillers_1);
		Assert.True(globals.IsQuestComplete(Quests.Painkillers));
		Assert.Contains(Quests.Painkillers, globals.completedQuests);
		Assert.Single(globals.activeQuests, Quests.Painkillers);
		Assert.DoesNotContain(Quests.Painkillers_1, globals.activeQuests);
	}

	/// <summary>
	/// The parent is the name before the underscore, so SkillBooks_4 gives SkillBooks; a name
	/// without an underscore is not a step and gives None.
	/// </summary>
	[Theory]
	[InlineData(Quests.Dog_1, true, Quests.Dog)]
	[InlineData(Quests.SkillBooks_4, true, Quests.SkillBooks)]
	[InlineData(Quests.Dog, false, Quests.None)]
	public void AStepNamesItsQuestBeforeTheUnderscore(Quests quest, bool step, Quests parent)
	{
		Play.As("Jess");
		Assert.Equal(step, Play.Globals.IsQuestSubtask(quest));
		Assert.Equal(parent, Play.Globals.GetQuestFromSubtask(quest));
	}

	[Fact]
	public void F1ShowsControlsTabAndTheHintsIconShowHintsAndFeedbackOpensTheForm()
	{
		Play play = Play.As("Jess");
		// F1 opens the controls screen, and Tab opens the same hints screen as its icon.
		Assert.Contains("[Controls shown]", play.Type("key F1"));
		Assert.Contains("[Hints shown]", play.Type("key Tab"));
		Assert.Contains("[Hints shown]", play.Type("use Hints"));
		List<string> feedback = play.Type("use Feedback");
		// The opened form address has the game version and the platform filled into its entry
		// fields.
		Assert.Contains("Opened https://docs.google.com/forms/d/e/YOUR_FORM_ID/viewform?usp=pp_url&entry.2112492588=1.0&entry.369557336=Linux", feedback);
		Assert.Contains("Analytics event SendFeedback Room=Apartment101", feedback);
	}

	[Fact]
	public void EachAnalyticsEventIsRecordedByBothServices()
	{
		Play play = new Play();
		// The recorders are static lists that build up across tests, so the counts taken here
		// limit the checks to this test's events.
		List<CustomEvent> unity = AnalyticsService.Instance.Recorded;
		int unityStart = unity.Count;
		int gameAnalyticsStart = GameAnalytics.Recorded.Count;
		play.Type("use NewGame", "use Ash");
		// GameAnalytics records colon-joined strings, while Unity records a CustomEvent with a
		// name and parameters; the button event carries Button then Character.
		Assert.Equal(new[] { "EnterRoom:CharacterSelection", "Button:StartGame:Ash", "EnterRoom:Disclaimer" },
			GameAnalytics.Recorded.GetRange(gameAnalyticsStart, GameAnalytics.Recorded.Count - gameAnalyticsStart));
		List<CustomEvent> recorded = unity.GetRange(unityStart, unity.Count - unityStart);
		Assert.Equal(new[] { "EnterRoom", "Button", "EnterRoom" }, recorded.ConvertAll(e => e.Name));
		Assert.Equal(new[] { new KeyValuePair<string, string>("Button", "StartGame"), new KeyValuePair<string, string>("Character", "Ash") }, recorded[1].Parameters);
	}

	[Fact]
	public void DebugKeysWorkWithBackQuoteOrBackslashHeld()
	{
		Play play = Play.As("Jess");
		R.MainStreet.Active = true;
		R.MainStreet.GetProp("Taxi").Visible = false;
		R.MainStreet.GetHotspot("Taxi").Clickable = false;
		// Without a held debug key, T changes nothing.
		play.Type("key T");
		Assert.False(R.MainStreet.GetProp("Taxi").Visible);
		// BackQuote+T shows the taxi prop and makes its hotspot clickable.
		play.Type("key BackQuote+T");
		Assert.True(R.MainStreet.GetProp("Taxi").Visible);
		Assert.True(R.MainStreet.GetHotspot("Taxi").Clickable);
		// Backslash is the second debug modifier; Q adds SkillBooks without its first step.
		play.Type("key Backslash+Q");
		Assert.Contains(Quests.SkillBooks, Play.Globals.activeQuests);
		Assert.False(Play.Globals.HasQuest(Quests.SkillBooks_1));
		// C adds and completes every value of the Quests enum.
		play.Type("key BackQuote+C");
		foreach (Quests quest in Enum.GetValues(typeof(Quests)))
			Assert.True(Play.Globals.HasQuest(quest) && Play.Globals.IsQuestComplete(quest), quest.ToString());
		play.Type("key BackQuote+I");
		Assert.True(Play.E.GetInventoryItems_SaveFlagNotDirtied().TrueForAll(item => item.Owned));
		// End resets the time multiplier to 1, and PageUp then raises it to 1.2.
		Assert.Contains("(time x1.2)", play.Type("key BackQuote+End", "key BackQuote+PageUp"));
		play.Type("key BackQuote+PageDown");
		// After PageDown the multiplier must be 0.96, compared to three decimal places.
		Assert.Equal(0.96f, QuestScript.Systems.Time.GetDebugTimeMultiplier(), 3);
		Assert.Contains("(time x1)", play.Type("key BackQuote+End"));
	}
}
