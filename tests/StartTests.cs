/*
 * Drives the game by typed commands from the title screen to the first room, then checks the
 * printed lines, the global flags and the starting inventory of each playable character. Each test
 * gets a Play, sends commands with Type, checks the lines it returns, and reads globals through
 * the static Play.Globals.
 */
using System.Collections.Generic;
using PowerScript;
using Xunit;

public class StartTests
{
	[Fact]
	public void NewGameLeadsThroughCharacterSelectionAndIntroToApartment101()
	{
		Play play = new Play();
		Assert.Contains("== Title ==", play.Lines);
		Assert.Contains("There is no SaveLoad to click here.", play.Type("use SaveLoad"));
		Assert.Contains("== CharacterSelection ==", play.Type("use NewGame"));
		List<string> hover = play.Type("hover Chloe");
		Assert.Contains("Mistress of finesse and seduction.", hover);
		Assert.Contains("Seduce", hover);
		// Escape on the selection screen returns to the title, so NewGame is used again below
		// before Chloe can be picked.
		Assert.Contains("== Title ==", play.Type("key Escape"));
		play.Type("use NewGame");
		List<string> chosen = play.Type("use Chloe");
		Assert.Contains("Analytics event Button Button=StartGame, Character=Chloe", chosen);
		// The Disclaimer heading is fifth from the end and the only heading in the output, so
		// choosing a character stops at the disclaimer.
		Assert.Equal("== Disclaimer ==", chosen[chosen.Count - 5]);
		Assert.Single(chosen, line => line.StartsWith("== "));
		// The first click after the disclaimer does not reach the intro yet; the second plays it
		// through to Apartment101.
		Assert.DoesNotContain("== Intro ==", play.Type("click"));
		List<string> intro = play.Type("click");
		Assert.Contains("Delacroix: Let the penalty commence!", intro);
		Assert.Contains("Delacroix: She shall be instructed in the ways of our kind and be granted the same rights.", intro);
		Assert.Equal("== Apartment101 ==", intro.Find(line => line.StartsWith("== A")));
		Assert.Contains("[Controls shown]", intro);
		Assert.True(R.Apartment101.Current);
		Assert.Same(C.Chloe, C.Player);
		Assert.Equal("Chloe", Play.Globals.Character);
		Assert.True(Play.Globals.SkillSeduce);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.FirstSteps));
	}

	[Theory]
	[InlineData("Ash", "SkillIntimidate", null)]
	[InlineData("Cat", "SkillSteal", "SkillSteal")]
	[InlineData("Gianna", "SkillBribe", "SkillBribe")]
	[InlineData("Jess", "SkillLockpicking", "SkillLockpick")]
	[InlineData("Matt", "SkillPersuade", null)]
	[InlineData("Stuart", "SkillHack", "SkillHack")]
	public void EachCharacterStartsWithItsSkillAndItsItem(string character, string flag, string item)
	{
		Play play = Play.As(character);
		// Reads the public bool field named by flag off the globals by reflection; a name with no
		// such field makes GetField return null and the test throw.
		Assert.True((bool)typeof(GlobalScript).GetField(flag).GetValue(Play.Globals));
		// Every other skill flag must be off; the flag name is the assertion message, so a failure
		// names the flag.
		foreach (string other in new[] { "SkillIntimidate", "SkillSteal", "SkillSeduce", "SkillBribe", "SkillKick", "SkillLockpicking", "SkillPersuade", "SkillHack" })
			if (other != flag)
				Assert.False((bool)typeof(GlobalScript).GetField(other).GetValue(Play.Globals), other);
		if (item != null)
			Assert.True(Play.E.GetInventory(item).Owned);
		// The first line of inv names the item, or reads "Items: none" for Ash and Matt, whose
		// rows carry no item.
		Assert.Equal(item == null ? "Items: none" : "Items: " + item, play.Type("inv")[0]);
	}

	[Fact]
	public void MattSeesHisOwnTextsAndIsAHe()
	{
		Play play = Play.As("Matt");
		Assert.Contains("Philosopher: He shall be instructed in the ways of our kind and be granted the same rights.", play.Lines);
		Assert.Equal("Talk", R.Apartment101.GetHotspot("Tv").Cursor);
		Assert.Equal("Jackal", C.Jack.Description);
	}
}
