/*
 * Checks looking at inventory items and combining pairs of them, through Play.Type lines that name
 * items with or without the "I." prefix. A successful combination consumes both items, gains the
 * third and leaves nothing held. An unhandled combination leaves both items owned and keeps the
 * held item active. It also reports an UnhandledCombine event and says a line from the pool in
 * MouseRulesTests.
 */
using System.Collections.Generic;
using PowerScript;
using Xunit;

/// Jobs 76 and 77: looking at items and combining them in the inventory bar.
public class ItemTests
{
	[Fact]
	public void LookingAtAnItemSaysItsLineOrAnUnhandledOne()
	{
		Play play = Play.As("Jess");
		I.Watch.Add();
		I.Astrolite.Add();
		// Both the "I." prefixed name and the bare name reach the item.
		Assert.Contains("Jess: A cheap watch that's not fooling anyone.", play.Type("look I.Watch"));
		List<string> astrolite = play.Type("look Astrolite");
		Assert.Contains("Analytics event UnhandledLook Hotspot=Astrolite, Room=Apartment101", astrolite);
		// Astrolite has no look handler, so one random line from the shared pool is said.
		Assert.Contains(astrolite, line => System.Array.Exists(MouseRulesTests.UnhandledLookLines, said => line == "Jess: " + said));
		// Looking does not leave an item held.
		Assert.Null(I.Active);
	}

	[Theory]
	[InlineData("Watch", "BucketOfYellowPaint", "GoldenWatch", "I'm pretty sure nobody will tell the difference.")]
	[InlineData("PiggyBank", "Hammer", "TinyKey", "Time to break this piggy open!")]
	[InlineData("IncognitoGlasses", "TopHat", "BillionaireDisguise", "Improvisation at its finest.")]
	[InlineData("TopHat", "IncognitoGlasses", "BillionaireDisguise", "Improvisation at its finest.")]
	[InlineData("LightYogurt", "HairDryer", "LightLabel", "Improvisation at its finest.")]
	[InlineData("OldBible", "DiabolicPropaganda", "OldDiabolicalBible", "That should do the trick.")]
	[InlineData("Toolbox", "ToolboxKey", "Screwdriver", "The key fits in the toolbox.")]
	[InlineData("LightLabel", "BoxOfDonuts", "BoxOfDonutsLight", "I'm pretty sure nobody will tell the difference.")]
	[InlineData("PlasticTube", "Funnel", "PlasticTubeWithFunnel", "A perfect match!")]
	[InlineData("Laxatives", "BirthdayCake", "IntoxicatedBirthdayCake", null)]
	public void CombiningTwoItemsMakesTheThird(string clicked, string held, string made, string said)
	{
		Play play = Play.As("Jess");
		Play.E.GetInventory(clicked).Add();
		Play.E.GetInventory(held).Add();
		// The held item is used first and then the clicked one; the handler that runs belongs to
		// the clicked item.
		List<string> lines = play.Type("use I." + held, "use I." + clicked);
		// The laxatives on the cake say no line, so only the gained item is checked.
		if (said != null)
			Assert.Contains("Jess: " + said, lines);
		Assert.Contains("(item gained: " + made + ")", lines);
		Assert.False(Play.E.GetInventory(clicked).Owned || Play.E.GetInventory(held).Owned);
		Assert.True(Play.E.GetInventory(made).Owned);
		Assert.Null(I.Active);
		Assert.DoesNotContain(lines, line => line.StartsWith("Analytics event UnhandledCombine"));
	}

	[Fact]
	public void TheGlueOnTheBroomMakesTheStickyBroomThatPastesAPoster()
	{
		Play play = Play.As("Jess");
		// The glue comes from the drawer in the starting room, and the broom from the booth in
		// Parking.
		Assert.Contains("(item gained: Glue)", play.Type("use DeskTopDrawer"));
		R.Parking.Active = true;
		Assert.Contains("(item gained: Broom)", play.Type("use SecurityBooth"));
		List<string> made = play.Type("use Glue", "use Broom");
		Assert.Contains("Jess: A sticky broom, perfect for pasting.", made);
		Assert.Contains("(item gained: StickyBroom)", made);
		Assert.False(I.Broom.Owned || I.Glue.Owned);
		// Making the sticky broom also adds the Doomsayer_1 step.
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Doomsayer_1));
		I.SatanicPosters.Add();
		// The poster spot is enabled by hand; pasting with the broom first, then the posters,
		// gives the two lines.
		R.Parking.GetHotspot("PosterSpot").Enable();
		Assert.Contains("Jess: Sticky, sticky, sticky!", play.Type("use StickyBroom", "use PosterSpot"));
		Assert.Contains("Jess: Demon Father time!", play.Type("use SatanicPosters", "use PosterSpot"));
	}

	[Theory]
	[InlineData("Watch", "Knife")]
	[InlineData("BucketOfYellowPaint", "Watch")]
	[InlineData("Knife", "Watch")]
	public void AnItemOnAnItemThatDoesNotConsumeTheClickGetsAnUnhandledLine(string clicked, string held)
	{
		Play play = Play.As("Jess");
		Play.E.GetInventory(clicked).Add();
		Play.E.GetInventory(held).Add();
		List<string> lines = play.Type("use I." + held, "use I." + clicked);
		// The event lists the clicked item first, for example Watch-Knife; the paint clicked with
		// the watch held fails, while the watch clicked with the paint held works.
		Assert.Contains("Analytics event UnhandledCombine UnhandledCombine_Items=" + clicked + "-" + held, lines);
		Assert.Contains(lines, line => System.Array.Exists(MouseRulesTests.UnhandledCombineLines, said => line == "Jess: " + said));
		Assert.True(Play.E.GetInventory(clicked).Owned && Play.E.GetInventory(held).Owned);
		Assert.Same(Play.E.GetInventory(held), I.Active);
	}
}
