/*
 * Checks saving, loading, quicksave and restart against a throwaway save folder. The constructor
 * points PowerQuest.SaveFolder at a unique temp folder, and Dispose restores the old folder and
 * deletes the temp one. ChangeState sets one piece of each kind of saved state, the test saves,
 * and ChangeStateAgain reverses every piece and leaves the room. AssertSavedState then checks that
 * the load brought each piece back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PowerScript;
using PowerTools.Quest;
using Xunit;

public class SaveTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance per test, so each test gets its own folder name from a fresh
	/// GUID.
	/// </summary>
	readonly string m_folder = Path.Combine(Path.GetTempPath(), "SaveTests" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// This field is read before the constructor body replaces SaveFolder, so it holds the previous
	/// folder.
	/// </summary>
	readonly string m_defaultFolder = PowerQuest.SaveFolder;

	public SaveTests() { PowerQuest.SaveFolder = m_folder; }

	public void Dispose()
	{
		PowerQuest.SaveFolder = m_defaultFolder;
		// The folder exists only if something was saved, so it may be absent.
		if (Directory.Exists(m_folder))
			Directory.Delete(m_folder, true);
	}

	/// The state a test saves: a quest step, an item, a hotspot disabled, a dialog option off, a script field.
	static void ChangeState()
	{
		Play.Globals.AddQuest(GlobalScript.Quests.FirstSteps_1);
		I.Watch.Add();
		R.Apartment101.GetHotspot("Bed").Disable();
		// The option gets text before it is turned off, so the load has to restore both its text
		// and its visibility.
		D.TalkToJack.SetDialogOption("Doing", "What are you doing here?");
		D.TalkToJack.OptionOff("Doing");
		Play.Globals.previousCharacter = C.Jack;
	}

	/// Changes it again once saved, and leaves the room.
	static void ChangeStateAgain()
	{
		Play.Globals.AddQuest(GlobalScript.Quests.FirstSteps_2);
		I.Watch.Remove();
		R.Apartment101.GetHotspot("Bed").Enable();
		D.TalkToJack.OptionOn("Doing");
		Play.Globals.previousCharacter = C.Dog;
		// Leaving the room lets the test see that the load returns the game to Apartment101.
		R.ApartmentsHallway.Active = true;
	}

	static void AssertSavedState(Play play)
	{
		Assert.True(R.Apartment101.Current);
		Assert.Same(C.Jess, C.Player);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.FirstSteps_1));
		Assert.False(Play.Globals.HasQuest(GlobalScript.Quests.FirstSteps_2));
		Assert.True(I.Watch.Owned);
		Assert.Equal("There is no Bed to click here.", play.Type("use Bed")[0]);
		DialogOption option = (DialogOption)D.TalkToJack.GetOption("Doing");
		Assert.Equal("What are you doing here?", option.Text);
		Assert.False(option.Visible);
		Assert.Same(C.Jack, Play.Globals.previousCharacter);
	}

	[Fact]
	public void SaveLoadItemOpensTitleToContinueSaveAndLoad()
	{
		Play play = Play.As("Jess");
		Assert.Contains("== Title ==", play.Type("use SaveLoad"));
		// Opening Title stores a screenshot; after a load it is named "Screenshot".
		Assert.NotNull(Play.Globals.screenshot);
		Assert.Contains("== Apartment101 ==", play.Type("use Continue"));
		ChangeState();
		play.Type("use SaveLoad");
		List<string> saved = play.Type("use Save");
		Assert.Equal("(saved in slot 1: Save)", saved[saved.Count - 1]);
		Assert.True(R.Apartment101.Current);
		ChangeStateAgain();
		play.Type("use SaveLoad");
		List<string> loaded = play.Type("use Load");
		// The restore and the room banner are the last two lines printed.
		Assert.Equal(new[] { "(restored slot 1: Save)", "== Apartment101 ==" }, loaded.GetRange(loaded.Count - 2, 2));
		AssertSavedState(play);
		Assert.Equal("Screenshot", Play.Globals.screenshot.name);
	}

	[Fact]
	public void F5SavesAndF7Restores()
	{
		Play play = Play.As("Jess");
		ChangeState();
		Assert.Equal(new[] { "(saved in slot 1: Quicksave)" }, play.Type("key F5"));
		ChangeStateAgain();
		Assert.Equal(new[] { "(restored slot 1: Quicksave)", "== Apartment101 ==" }, play.Type("key F7"));
		AssertSavedState(play);
	}

	[Theory]
	[InlineData("F9", "Title")]
	[InlineData("BackQuote+F9", "Apartment101")]
	public void RestartStartsANewGameWithNoneOfTheOldState(string key, string room)
	{
		Play play = Play.As("Jess");
		ChangeState();
		List<string> restarted = play.Type("key " + key);
		// F9 restarts to Title, while BackQuote+F9 restarts straight into Apartment101; either way
		// no old state remains.
		Assert.Equal("(restart)", restarted[0]);
		Assert.Equal("== " + room + " ==", restarted[1]);
		Assert.True(R.Current.ScriptName == room);
		Assert.False(Play.Globals.SkillLockpicking);
		Assert.False(Play.Globals.HasQuest(GlobalScript.Quests.FirstSteps_1));
		Assert.False(I.Watch.Owned);
		Assert.Null(D.TalkToJack.GetOption("Doing"));
	}

	[Fact]
	public void NewGameFromTitleWhileAGameIsUnderWayStartsAfresh()
	{
		Play play = Play.As("Jess");
		ChangeState();
		play.Type("use SaveLoad");
		List<string> lines = play.Type("use NewGame");
		Assert.Contains("(restart)", lines);
		Assert.Contains("== CharacterSelection ==", lines);
		play.Type("use Cat", "click", "click");
		Assert.True(R.Apartment101.Current);
		Assert.False(Play.Globals.SkillLockpicking);
		Assert.True(Play.Globals.SkillSteal);
		Assert.False(I.Watch.Owned);
		Assert.Equal("Items: SkillSteal", play.Type("inv")[0]);
	}

	[Theory]
	[InlineData("key F7", "Apartment101")]
	[InlineData("use Load", "Title")]
	public void NoSaveInTheSlotLeavesTheGameAsItIs(string line, string room)
	{
		Play play = Play.As("Jess");
		ChangeState();
		if (room == "Title")
			play.Type("use SaveLoad");
		PowerQuest game = Play.E;
		// With no saved slot, neither a restore nor a room banner is printed, and the PowerQuest
		// instance stays the same object.
		Assert.DoesNotContain(play.Type(line), text => text.StartsWith("(restored") || text.StartsWith("=="));
		Assert.Same(game, Play.E);
		Assert.True(R.Current.ScriptName == room);
		Assert.True(I.Watch.Owned);
	}

	[Theory]
	[InlineData("F5")]
	[InlineData("F7")]
	[InlineData("F9")]
	[InlineData("BackQuote+F9")]
	public void KeysAreIgnoredInTitle(string key)
	{
		Play play = Play.As("Jess");
		// F5 first fills the slot so that F7 would have something to load; on Title every key
		// still prints nothing.
		play.Type("key F5", "use SaveLoad");
		PowerQuest game = Play.E;
		Assert.Empty(play.Type("key " + key));
		Assert.Same(game, Play.E);
		Assert.True(R.Title.Current);
	}

	[Theory]
	[InlineData("Continue")]
	[InlineData("Save")]
	public void ContinueAndSaveNeedAGameUnderWay(string hotspot)
	{
		Play play = new Play();
		// Escape leaves CharacterSelection for Title before any game exists, and neither hotspot
		// may then start a game or write a save folder.
		play.Type("use NewGame", "key Escape");
		Assert.DoesNotContain(play.Type("use " + hotspot), text => text.StartsWith("==") || text.StartsWith("(saved"));
		Assert.True(R.Title.Current);
		Assert.False(Directory.Exists(m_folder));
	}
}
