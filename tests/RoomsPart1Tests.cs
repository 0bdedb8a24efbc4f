/*
 * Each test starts a new game through Play, gets to one room, and checks the printed lines for
 * speech, items gained and room banners such as "== MainStreet ==". A test reaches its room either
 * by setting that room's Active flag or by walking through an exit. A pair of lines like "use
 * Crowbar" then "use LooseStep" applies the chosen item to the hotspot, and Play.Own grants an
 * item without the story step that would find it. When "There is no X to click here." is the first
 * printed line, X is not yet clickable; tests check this before the action that reveals X.
 */
using System.Collections.Generic;
using PowerScript;
using PowerTools.Quest;
using Xunit;

/// Jobs 15-25: the hotspots, items used on them, exits and enter callbacks of Apartment101 ... BeachHouseInterior.
public class RoomsPart1Tests
{
	[Fact]
	public void Apartment101()
	{
		// Play.As ends in Apartment101, so this test needs no room change.
		Play play = Play.As("Chloe");
		// Pillow appears only after Bed is used, and clicking it yields BrokenTvRemote rather than
		// a pillow item.
		Assert.Equal("There is no Pillow to click here.", play.Type("use Pillow")[0]);
		Assert.Contains("(item gained: BrokenTvRemote)", play.Type("use Bed", "use Pillow"));
		Assert.Contains("(item gained: Bleach)", play.Type("use Kitchen", "use Bleach"));
		Assert.Contains("Chloe: A bag of blood. Type O negative.", play.Type("use Fridge", "use BloodBag"));
		Assert.Contains("Chloe: Nah, the remote is broken. It's not going to work.", play.Type("use BrokenTvRemote", "use Tv"));
		// Jack blocks the door while the note is unread. The next step uses Note and passes the
		// door, and by then FirstSteps_1 must be set.
		Assert.Contains("Jack: I'm sorry, kiddo, but I can't let you out until you've read the note on your desk.", play.Type("right", "use Door"));
		Assert.Contains("== ApartmentsHallway ==", play.Type("use Note", "use Door"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.FirstSteps_1));
	}

	[Fact]
	public void ApartmentsHallway()
	{
		Play play = Play.As("Chloe");
		// The note has to be read before the door lets Chloe out, as the Apartment101 test shows.
		play.Type("use Note", "use Door");
		Play.Own(I.Crowbar);
		Assert.Contains("(item gained: Toolbox)", play.Type("use Crowbar", "use LooseStep"));
		Play.Own(I.Shovel);
		Assert.Contains("(item gained: ToolboxKey)", play.Type("use Shovel", "use Plant"));
		// Without the Tess quest and happy officers, this door stays unclickable; the theory near
		// the end covers the cases where it opens.
		Assert.Equal("There is no DoorApartment102 to click here.", play.Type("use DoorApartment102")[0]);
		// The exits are walked as a round trip: out to MainStreet, back into the hallway, then
		// home to Apartment101.
		Assert.Contains("== MainStreet ==", play.Type("use DoorMainStreet"));
		Assert.Contains("== ApartmentsHallway ==", play.Type("use DoorApartments"));
		Assert.Contains("== Apartment101 ==", play.Type("use DoorApartment101"));
	}

	[Fact]
	public void Apartment102()
	{
		Play play = Play.As("Chloe");
		// The quest is added before entering because entering Apartment102 with Tess set advances
		// it to Tess_1, checked right after.
		Play.Globals.AddQuest(GlobalScript.Quests.Tess);
		R.Apartment102.Active = true;
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Tess_1));
		Assert.Equal("There is no EmptyCanOfGas to click here.", play.Type("use EmptyCanOfGas")[0]);
		Assert.Contains("(item gained: CanOfGasEmpty)", play.Type("use KitchenCabinet", "use EmptyCanOfGas"));
		// The drawer refuses a plain click; the key granted next opens it and gives the diary.
		Assert.Contains("Chloe: It's locked.", play.Type("use BottomDrawer"));
		Play.Own(I.TinyKey);
		Assert.Contains("(item gained: MariansDiary)", play.Type("use TinyKey", "use BottomDrawer"));
		Play.Own(I.Crowbar);
		Assert.Contains("(item gained: PiggyBank)", play.Type("use Crowbar", "use LoosePlank"));
		Assert.Contains("== ApartmentsHallway ==", play.Type("use Door"));
	}

	[Fact]
	public void MainStreet()
	{
		// The hydrant and dog lines below are Ash's, so this test plays as Ash.
		Play play = Play.As("Ash");
		R.MainStreet.Active = true;
		// While the dog is tied, the door is a ClosedDoorSuites hotspot that only makes the dog
		// bark; DoorSuites is reached after the dog is freed and fed below.
		Assert.Contains("Dog: BARK! BARK! BARK!", play.Type("use ClosedDoorSuites"));
		Assert.Equal("There is no DoorSuites to click here.", play.Type("use DoorSuites")[0]);
		Play.Own(I.Wrench);
		Assert.Contains("Ash: Maybe I could call the Plumber Bros to fix this fire hydrant, but first I'll need to find a phone.", play.Type("use Wrench", "use FireHydrant"));
		Play.Own(I.BigScissors);
		Assert.Contains("Ash: Hey Doggie! You're free!", play.Type("right", "use BigScissors", "use Leash"));
		Play.Own(I.Steak);
		Assert.Contains("Ash: Here doggie! Have some yummy steak!", play.Type("use Steak", "use Dog"));
		Assert.Contains("== SuitesHallway ==", play.Type("use DoorSuites"));
		// Re-entering MainStreet runs its enter callback again, and the freed dog is no longer in
		// the room.
		R.MainStreet.Active = true;
		Assert.False(C.Dog.VisibleInRoom);
		Assert.Contains("(item gained: BrokenHairDryer)", play.Type("use Trash"));
		Assert.Contains("== Pawnshop ==", play.Type("use DoorPawnshop"));
	}

	[Fact]
	public void SecondStreet()
	{
		Play play = Play.As("Chloe");
		R.SecondStreet.Active = true;
		Assert.Contains("(item gained: DirtyKarateBelt)", play.Type("use TrashCan"));
		Assert.Equal("There is no DoorSilo to click here.", play.Type("use DoorSilo")[0]);
		// BernardThung_2 is what lets DoorSilo appear. The round trip through the diner re-enters
		// SecondStreet, so its enter callback sees the new step.
		Play.Globals.AddQuest(GlobalScript.Quests.BernardThung_2);
		Assert.Contains("== SecondStreet ==", play.Type("use DoorDiner", "use Door"));
		Assert.Contains("== Silo ==", play.Type("use DoorSilo"));
		R.SecondStreet.Active = true;
		// PosterSpot starts disabled; it is enabled by hand only to check that the posters need
		// glue before they stick.
		R.SecondStreet.GetHotspot("PosterSpot").Enable();
		Play.Own(I.SatanicPosters);
		Assert.Contains("Chloe: I need something sticky to stick the poster here.", play.Type("use SatanicPosters", "use PosterSpot"));
		Assert.Contains("== Bailbonds ==", play.Type("right", "use DoorBailbonds"));
	}

	[Fact]
	public void Pawnshop()
	{
		Play play = Play.As("Chloe");
		R.MainStreet.Active = true;
		// The pawnshop is entered through MainStreet's door rather than by setting Active.
		play.Type("use DoorPawnshop");
		Assert.Contains("Chloe: This clock is ticking very very slowly.", play.Type("use Clock"));
		Play.Own(I.TvRemote);
		Assert.Contains("Chloe: This old TV is broken. No need to use the remote here.", play.Type("use TvRemote", "use OldTv"));
		Assert.Contains("== MainStreet ==", play.Type("right", "use Door"));
	}

	[Fact]
	public void Diner()
	{
		Play play = Play.As("Chloe");
		R.Diner.Active = true;
		// Doris stops a plain grab; the jar is gained only by using the steal skill on it.
		Assert.Contains("Doris: Hey! Get your hands off the tip jar!", play.Type("use TipJar"));
		Play.Own(I.SkillSteal);
		Assert.Contains("(item gained: TipJar)", play.Type("use SkillSteal", "use TipJar"));
		Assert.Contains("Chloe: Here we go. A coin goes into the phone.", play.Type("use TipJar", "use PublicPhone"));
		Play.Own(I.PlumberBrosFlyer);
		// The flyer call spends the coin, so TipJar is no longer owned afterwards.
		Assert.Contains("Chloe: Aha. Right away, perfect.", play.Type("use PlumberBrosFlyer", "use PublicPhone"));
		Assert.False(I.TipJar.Owned);
		Assert.Contains("== SecondStreet ==", play.Type("use Door"));
		// After the call from the diner phone, the plumbers appear at the MainStreet hydrant.
		R.MainStreet.Active = true;
		Assert.Contains("Chloe: The plumbers are working pretty hard on that fire hydrant.", play.Type("use PlumberBros"));
	}

	[Fact]
	public void Bailbonds()
	{
		Play play = Play.As("Chloe");
		R.Bailbonds.Active = true;
		Assert.Equal("There is no Steak to click here.", play.Type("use Steak")[0]);
		Assert.Contains("(item gained: Steak)", play.Type("use Fridge", "use Steak"));
		Assert.Contains("Chloe: Nah, I'm not interested in that.", play.Type("use Vodka"));
		Play.Own(I.CoffeeThermosEmpty);
		Assert.Contains("(item gained: CoffeeThermos)", play.Type("use CoffeeThermosEmpty", "use CoffeeMachine"));
		Play.Own(I.SkillHack);
		// Hacking the PC shows the PcScreen prop and leaves no item held. The "6" typed next
		// answers the screen, and after that the drawer gives Killpatrick's line.
		play.Type("use SkillHack", "use Pc");
		Assert.True(R.Bailbonds.GetProp("PcScreen").Visible);
		Assert.Null(I.Active);
		play.Type("6");
		Assert.Contains("Killpatrick: That's what she said.", play.Type("use BottomDrawer"));
		Assert.Contains("== SecondStreet ==", play.Type("use Door"));
	}

	[Fact]
	public void Beach()
	{
		Play play = Play.As("Chloe");
		// As with Tess, entering the room with the Astrolite quest set advances it to Astrolite_1.
		Play.Globals.AddQuest(GlobalScript.Quests.Astrolite);
		R.Beach.Active = true;
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Astrolite_1));
		Play.Own(I.Shovel);
		Assert.Contains("(item gained: SurferKeys)", play.Type("use Shovel", "use Sand"));
		Assert.Contains("Chloe: The metal gate is locked. I can't go any further.", play.Type("use MetalGate"));
		Assert.Contains("== BeachHouseExterior ==", play.Type("use DoorBeachHouse"));
		Assert.Contains("== Beach ==", play.Type("use DoorBeach"));
		Assert.Contains("== Parking ==", play.Type("use DoorParking"));
	}

	[Fact]
	public void BeachHouseExterior()
	{
		Play play = Play.As("Chloe");
		Play.Globals.AddQuest(GlobalScript.Quests.Astrolite);
		Play.Globals.AddQuest(GlobalScript.Quests.Bullock);
		R.BeachHouseExterior.Active = true;
		// Kev guards the bat until the power switch behind the bush distracts him; the third step
		// then picks the bat up.
		Assert.Contains("Kev: I can see your intentions from here.", play.Type("use BaseballBat"));
		Assert.Contains("Kev: What the hell...?", play.Type("use Bush", "use PowerSwitch"));
		Assert.Contains("(item gained: BaseballBat)", play.Type("use BaseballBat"));
		Play.Own(I.PlasticTubeWithFunnel);
		Assert.Contains("Chloe: Not a bad idea. But first, I need to place some kind of container for the gas.", play.Type("use PlasticTubeWithFunnel", "use GasDeposit"));
		Play.Own(I.CanOfGasEmpty);
		// The order matters: the gas deposit needs the empty can placed before the tube and funnel
		// can fill it.
		Assert.Contains("(item gained: CanOfGas)", play.Type("right", "use GasDeposit", "use CanOfGasEmpty", "use GasDeposit", "use PlasticTubeWithFunnel", "use GasDeposit"));
		Play.Own(I.SurferKeys);
		// The surfer keys from the beach open the van, and the crowbar is inside.
		Assert.Contains("(item gained: Crowbar)", play.Type("use SurferKeys", "use VanDoor", "use Crowbar"));
		Assert.Equal("There is no DoorBeachHouse to click here.", play.Type("use DoorBeachHouse")[0]);
		// DoorBeachHouse is missing until the crowbar is used on the fence.
		Assert.Contains("== BeachHouseInterior ==", play.Type("use Crowbar", "use Fence", "use DoorBeachHouse"));
	}

	[Fact]
	public void BeachHouseInterior()
	{
		Play play = Play.As("Chloe");
		R.BeachHouseInterior.Active = true;
		Assert.Equal("There is no Vent to click here.", play.Type("use Vent")[0]);
		Play.Own(I.DirtyKarateBelt);
		Play.Own(I.WashingDetergent);
		// The dirty belt and the detergent are both loaded first. The washer then says it is ready
		// on one click and gives KarateBelt on the next.
		play.Type("use DirtyKarateBelt", "use WashingMachine", "use WashingDetergent", "use WashingMachine");
		Assert.Contains("Chloe: It's ready to go. Let's turn it on.", play.Type("use WashingMachine"));
		Assert.Contains("(item gained: KarateBelt)", play.Type("use WashingMachine"));
		Play.Own(I.Screwdriver);
		Assert.Contains("Chloe: It's showtime!", play.Type("use Screwdriver", "use Vent"));
		Assert.Contains("(item gained: MoneyBag)", play.Type("right", "use MoneyBag"));
		Play.Own(I.SkillLockpick);
		Assert.Contains("(item gained: DiamondRing)", play.Type("use SkillLockpick", "use Safe"));
		Play.Own(I.BrokenTvRemote);
		Assert.Contains("(item gained: TvRemote)", play.Type("use BrokenTvRemote", "use TvRemote"));
		Assert.Contains("== BeachHouseExterior ==", play.Type("use Door"));
	}

	[Theory]
	[InlineData("MainStreet", "DoorHospital", "Hospital")]
	[InlineData("MainStreet", "DoorNoirGallery", "NoirGallery")]
	[InlineData("MainStreet", "DoorParking", "Parking")]
	[InlineData("SecondStreet", "DoorParking", "Parking")]
	[InlineData("SecondStreet", "DoorMadhouse", "MadhouseClub")]
	public void EachExitLeadsToItsRoomAndShowsAnExitCursor(string room, string exit, string destination)
	{
		Play play = Play.As("Chloe");
		Play.E.GetRoom(room).Active = true;
		IHotspot hotspot = Play.E.GetRoom(room).GetHotspot(exit);
		// Some of these exits start unclickable, so Clickable is forced to test the cursor and the
		// destination whatever the story state.
		hotspot.Clickable = true;
		Assert.Contains(hotspot.Cursor, new[] { "Up", "Down", "Left", "Right" });
		Assert.Contains("== " + destination + " ==", play.Type("use " + exit));
	}

	[Theory]
	[InlineData(true, true, true)]
	[InlineData(true, false, false)]
	[InlineData(false, true, false)]
	public void TheHallwayOpensApartment102OnceBothOfficersAreHappyOnTessCase(bool happy, bool tess, bool open)
	{
		Play play = Play.As("Chloe");
		// Both officers are set alike. The door opens only when they are happy and Tess is added,
		// and the police line shows exactly when they are unhappy: happy without Tess keeps the
		// door shut with no line.
		C.OfficerCarter.GetScript<CharacterOfficerCarter>().IsHappy = happy;
		C.OfficerChunk.GetScript<CharacterOfficerChunk>().IsHappy = happy;
		if (tess)
			Play.Globals.AddQuest(GlobalScript.Quests.Tess);
		R.ApartmentsHallway.Active = true;
		Assert.Equal(open, play.Type("use DoorApartment102").Contains("== Apartment102 =="));
		Assert.Equal(!happy, R.ApartmentsHallway.GetProp("PoliceLine").Visible);
	}

	[Fact]
	public void MainStreetKeepsTheFreedDogAndTheTaxiOnReturn()
	{
		Play play = Play.As("Chloe");
		R.MainStreet.Active = true;
		Play.Own(I.BigScissors);
		play.Type("use BigScissors", "use Leash");
		// IsTaxi is set on the room script directly instead of playing up to it.
		R.MainStreet.GetScript<RoomMainStreet>().IsTaxi = true;
		R.ApartmentsHallway.Active = true;
		// Coming in through the hallway door runs MainStreet's enter callback again. That callback
		// must keep the leash gone and offer the taxi's leave option.
		play.Type("use DoorMainStreet");
		Assert.Equal("There is no Leash to click here.", play.Type("use Leash")[0]);
		Assert.Contains("  1. Leave Santa Monica forever.", play.Type("use Taxi"));
	}
}
