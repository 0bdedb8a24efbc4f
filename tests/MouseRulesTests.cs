/*
 * Exercises GlobalScript's click handling: walking to exits and clicking them a second time,
 * holding and dropping items, hover sounds, the inventory bar icons and skins, skill books, and
 * the random lines said when nothing handles a click. The string pools match the lines the game
 * picks from, so tests accept any one of them, and ItemTests reuses two of these pools.
 * WalkingTowards reads the private playerIsWalkingTowards field by reflection, to see where a
 * first click on an exit sent the player.
 */
using System.Collections.Generic;
using System.Reflection;
using PowerScript;
using PowerTools.Quest;
using Xunit;

/// Jobs 4, 5 and 6: GlobalScript's mouse rules, the skill books and the unhandled clicks.
public class MouseRulesTests
{
	static readonly string[] UnhandledUseLines = { "It doesn't work like that.", "Nothing.", "Forget it.", "I can't do that.", "Not a good idea." };
	internal static readonly string[] UnhandledLookLines = { "Nothing of interest.", "Nothing.", "Nah.", "Never mind." };
	static readonly string[] UnhandledItemLines = { "I can't use that.", "Doesn't make any sense.", "It's not gonna work.", "Forget it." };
	internal static readonly string[] UnhandledCombineLines = { "I can't use these two things together.", "Nope.", "This doesn't make any sense.", "Forget it." };

	static string WalkingTowards()
	{
		// Renaming the private field makes GetField return null, and the call then throws.
		return (string)typeof(GlobalScript).GetField("playerIsWalkingTowards", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Play.Globals);
	}

	/// Exactly one of the lines is said by the player, and the analytics event is sent.
	static void AssertUnhandled(List<string> printed, string[] lines, string analytics)
	{
		// Exactly one printed line may match, so a doubled line fails as well as a missing one.
		Assert.Single(printed, line => System.Array.Exists(lines, said => line == "Chloe: " + said));
		Assert.Contains("Analytics event " + analytics, printed);
	}

	[Fact]
	public void MouseRulesWalkHoldDropLookHoverAndAnExitsSecondClick()
	{
		Play play = Play.As("Chloe");
		play.Type("use Watch");
		// A plain click while holding an item drops it without output, and using the item again
		// picks it back up.
		Assert.Empty(play.Type("click"));
		Assert.Empty(play.Type("use Watch"));
		Assert.True(I.Watch.Active);
		// A right click also drops the held item.
		play.Type("right");
		Assert.Null(I.Active);
		play.Type("use Watch", "click");
		Assert.Null(I.Active);
		Assert.Equal(new[] { "Chloe: A cheap watch that's not fooling anyone." }, play.Type("look Watch"));
		Assert.Null(I.Active);
		play.Type("click");
		Assert.Equal(new[] { "(sound: Select)" }, play.Type("hover Note"));
		Assert.Equal(new[] { "(sound: Select)" }, play.Type("hover Door"));

		// The first use of the door only starts the walk towards it.
		play.Type("use Door");
		Assert.Equal("Door", WalkingTowards());
		// A second use while the note is unread is blocked with a line.
		Assert.Contains("Jack: Delacroix was quite specific about that, so... just give it a look, OK?", play.Type("use Door"));
		// Using the note does not clear the walk target.
		play.Type("use Note");
		Assert.Equal("Door", WalkingTowards());
		// Entering the next room clears the walk target.
		Assert.Contains("== ApartmentsHallway ==", play.Type("use Door"));
		Assert.Null(WalkingTowards());
		Assert.Equal("Up", R.ApartmentsHallway.GetHotspot("DoorMainStreet").Cursor);
	}

	[Fact]
	public void TheInventoryBarsIconsAndSkinItems()
	{
		Play play = Play.As("Chloe");
		Play.Own(I.QuestJournal);
		Play.Own(I.Hints);
		Play.Own(I.Feedback);
		Play.Own(I.SaveLoad);
		Assert.Contains("[QuestJournal shown]", play.Type("use QuestJournal"));
		Assert.Contains("[QuestJournal hidden]", play.Type("use CloseButton"));
		Assert.Contains("[Hints shown]", play.Type("use Hints"));
		Assert.Contains("Analytics event SendFeedback Room=Apartment101", play.Type("use Feedback"));
		Assert.Null(I.Active);

		// Using a skin item once switches the player's idle and walk animations, and a second use
		// restores the plain ones.
		IInventory skin = Play.E.GetInventory("PunkSkin");
		skin.Add();
		play.Type("use PunkSkin");
		Assert.Equal("PunkIdle", C.Player.AnimIdle);
		Assert.Equal("PunkWalk", ((Character)C.Player).AnimWalk);
		Assert.Null(I.Active);
		play.Type("use PunkSkin");
		Assert.Equal("Idle", C.Player.AnimIdle);

		// Save and load leaves for the title room and keeps a screenshot first.
		Assert.Contains("== Title ==", play.Type("use SaveLoad"));
		Assert.NotNull(Play.Globals.screenshot);
	}

	[Fact]
	public void ASkillBookOutsideApartment101TeachesItsSkill()
	{
		Play play = Play.As("Chloe");
		// The book is read outside Apartment101, so it teaches its skill instead of being held.
		R.Apartment102.Active = true;
		play.Type("use TopDrawer");
		List<string> read = play.Type("use SkillBookLockpick");
		// Only the last four lines are compared: the sound, the book lost, the line said, then the
		// skill item gained.
		Assert.Equal(new[] { "(sound: QuestUpdated)", "(item lost: SkillBookLockpick)", "Chloe: Now I know how to lockpick.", "(item gained: SkillLockpick)" }, read.GetRange(read.Count - 4, 4));
		Assert.True(Play.Globals.SkillLockpicking);
		Assert.False(I.SkillBookLockpick.Owned);
		Assert.Null(I.Active);
	}

	[Theory]
	[InlineData("SkillBookBribe", "SkillBribe", "SkillBribe", "Now I know how to bribe.")]
	[InlineData("SkillBookHack", "SkillHack", "SkillHack", "Now I'm a pro hacker.")]
	[InlineData("SkillBookKick", "SkillKick", "SkillKick", "Now I know how to kick like a pro.")]
	[InlineData("SkillBookSteal", "SkillSteal", "SkillSteal", "Now I know how to steal things without being noticed.")]
	[InlineData("SkillBookPersuasion", "SkillPersuade", null, "Now I know how to persuade people into doing what I want.")]
	[InlineData("SkillBookSeduction", "SkillSeduce", null, "Now I know how to seduce people.")]
	public void EachSkillBookSetsItsFlagAndGivesItsItem(string book, string flag, string item, string line)
	{
		Play play = Play.As("Ash");
		R.MainStreet.Active = true;
		Play.Own(Play.E.GetInventory(book));
		Assert.Contains("Ash: " + line, play.Type("use " + book));
		// Flag names differ from book names, so each case reads its own GlobalScript field by
		// reflection.
		Assert.True((bool)typeof(GlobalScript).GetField(flag).GetValue(Play.Globals));
		Assert.False(Play.E.GetInventory(book).Owned);
		// Persuasion and seduction give no skill item.
		if (item != null)
			Assert.True(Play.E.GetInventory(item).Owned);
	}

	[Theory]
	[InlineData("Chloe", "Apartment101", "SkillBookBribe", "SkillBribe")]
	[InlineData("Jess", "MainStreet", "SkillBookLockpick", "SkillLockpicking")]
	[InlineData("Ash", "Beach", "SkillBookIntimidate", "SkillIntimidate")]
	public void ASkillBookInApartment101OrOfAKnownSkillIsOnlyHeld(string character, string room, string book, string flag)
	{
		Play play = Play.As(character);
		// The flag is read first, because some characters already know the skill and the test only
		// checks that it stays unchanged.
		bool known = (bool)typeof(GlobalScript).GetField(flag).GetValue(Play.Globals);
		Play.E.GetRoom(room).Active = true;
		Play.Own(Play.E.GetInventory(book));
		// Using the book here prints nothing and just leaves it held.
		Assert.Empty(play.Type("use " + book));
		Assert.True(Play.E.GetInventory(book).Active);
		Assert.Equal(known, (bool)typeof(GlobalScript).GetField(flag).GetValue(Play.Globals));
	}

	[Fact]
	public void AnItemGivenToACharacterWithNoHandlerNamesThem()
	{
		Play play = Play.As("Chloe");
		R.Diner.Active = true;
		Play.Own(I.Glue);
		List<string> printed = play.Type("use Glue", "use Doris");
		// Each line names the character being given the item.
		string[] lines = { "I can't give that to Doris.", "I don't think Doris needs that.", "I'm not sure why Doris might need that.", "Forget it. I'm not giving that to Doris." };
		AssertUnhandled(printed, lines, "UnhandledInv Inv=Doris-Glue, Room=Diner");
	}

	[Theory]
	[InlineData(new[] { "use FridgeOpen" }, "use", "UnhandledUse Hotspot=FridgeOpen, Room=Apartment101")]
	[InlineData(new[] { "look Bleach" }, "look", "UnhandledLook Hotspot=Bleach, Room=Apartment101")]
	[InlineData(new[] { "use Bleach", "use Bed" }, "item", "UnhandledInv Inv=Bed-Bleach, Room=Apartment101")]
	[InlineData(new[] { "use Bleach", "use Tv" }, null, null)]
	[InlineData(new[] { "use Bleach", "use Watch" }, "combine", "UnhandledCombine UnhandledCombine_Items=Watch-Bleach")]
	[InlineData(new[] { "use Bleach", "use Glue" }, "combine", "UnhandledCombine UnhandledCombine_Items=Glue-Bleach")]
	public void ClicksNoHandlerTakesGetARandomLineAndTheirAnalyticsEvent(string[] clicks, string kind, string analytics)
	{
		Play play = Play.As("Chloe");
		// Visits the kitchen, takes the bleach and the watch, opens the fridge and drawer, then
		// drops the held item with a right click.
		play.Type("use Kitchen", "use Bleach", "use Fridge", "use DeskTopDrawer", "use Watch", "right");
		List<string> printed = play.Type(clicks);
		// The bleach on the TV is handled by its own code, so neither a line nor an event may
		// appear.
		if (kind == null)
		{
			Assert.DoesNotContain(printed, line => line.StartsWith("Chloe:") || line.StartsWith("Analytics"));
			return;
		}
		string[] lines = kind == "use" ? UnhandledUseLines : kind == "look" ? UnhandledLookLines : kind == "item" ? UnhandledItemLines : UnhandledCombineLines;
		AssertUnhandled(printed, lines, analytics);
	}

	[Fact]
	public void ARoomHandlerFallsBackToTheUnhandledLineForOtherItems()
	{
		// Seeding the game's generator and a twin System.Random with the same seed lets the test
		// predict which of the four lines is said.
		int seed = 3;
		Play play = Play.As("Chloe");
		R.ApartmentsHallway.Active = true;
		Play.Own(I.Glue);
		UnityEngine.Random.Source = new System.Random(seed);
		int pick = new System.Random(seed).Next(0, 4);
		List<string> printed = play.Type("use Glue", "use Plant");
		// The plant's room handler has no case for glue and falls back after the select and click
		// sounds.
		Assert.Equal(new[] { "(sound: Select)", "(sound: Click)", "Chloe: " + UnhandledItemLines[pick], "Analytics event UnhandledInv Inv=Plant-Glue, Room=ApartmentsHallway" }, printed.GetRange(0, 4));
	}

	[Fact]
	public void AnItemOnItemHandlerThatConsumesTheEventSaysNoUnhandledLine()
	{
		Play play = Play.As("Chloe");
		// Using the watch picks it up.
		play.Type("use Watch");
		Play.Own(I.BucketOfYellowPaint);
		List<string> printed = play.Type("use BucketOfYellowPaint", "use Watch");
		Assert.Contains("Chloe: I'm pretty sure nobody will tell the difference.", printed);
		Assert.Contains("(item gained: GoldenWatch)", printed);
		// The watch handler consumes the combination, so no unhandled event is sent.
		Assert.DoesNotContain(printed, line => line.StartsWith("Analytics"));
	}
}
