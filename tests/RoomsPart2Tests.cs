/*
 * Each test starts a new game as Jess, or as Chloe where her lines differ, and usually drops
 * straight into one room with Play.At. Tests add quests midway and compare how hotspots answer
 * before and after a quest step. Several checks read state that the printed lines can't show:
 * quest steps, owned items, enabled hotspots, visible characters and how often a hacking dialog
 * was shown. The theories walk each exit with its cursor, Chloe's first-visit painting trance, and
 * which of Juliette and Tess appear in the office for each set of quests.
 */
using System.Collections.Generic;
using PowerScript;
using PowerTools.Quest;
using Xunit;
using static GlobalScript;

/// Jobs 26-36: the rooms from Parking to SuitesCarlton, their hotspots, the items used on them, exits and enter callbacks.
public class RoomsPart2Tests
{
	/// <summary>
	/// TimesShown is on DialogTree, not on IDialogTree, hence the cast; a count of 1 shows the hack
	/// dialog opened exactly once.
	/// </summary>
	static int TimesShown(IDialogTree dialog) { return ((DialogTree)dialog).TimesShown; }

	[Fact]
	public void Parking()
	{
		Play play = Play.At("Jess", "Parking");
		Assert.Contains("Jess: A blue car.", play.Type("use BlueCar"));
		Assert.Contains("(item gained: Broom)", play.Type("use SecurityBooth"));
		Assert.Contains("(item gained: BucketOfYellowPaint)", play.Type("use BucketOfYellowPaint"));
		// Without the Elliot quest, lockpicking the red car is unhandled and prints an analytics
		// event line naming hotspot, item and room.
		Assert.Contains("Analytics event UnhandledInv Inv=RedCar-SkillLockpick, Room=Parking", play.Type("use SkillLockpick", "use RedCar", "right"));
		Play.Globals.AddQuest(Quests.Elliot);
		// With Elliot added, the same lockpick opens the trunk, grants both items and advances the
		// quest to Elliot_2.
		List<string> trunk = play.Type("use SkillLockpick", "use RedCar");
		Assert.Contains("Jess: There's a diary and a plastic tube in the trunk.", trunk);
		Assert.True(I.LilysDiary.Owned && I.PlasticTube.Owned && Play.Globals.HasQuest(Quests.Elliot_2));
		// PosterSpot is off until enabled by hand. A plain click and using the posters on it then
		// give different lines.
		Assert.Contains("There is no PosterSpot to click here.", play.Type("right", "use PosterSpot"));
		R.Parking.GetHotspot("PosterSpot").Enable();
		I.SatanicPosters.Add();
		Assert.Contains("Jess: That seems like a perfect spot for sticking a Demon Father poster.", play.Type("use PosterSpot"));
		Assert.Contains("Jess: I need something sticky to stick the poster here.", play.Type("use SatanicPosters", "use PosterSpot"));
		Assert.Contains("There is no DoorBeach to click here.", play.Type("right", "use DoorBeach"));
		// DoorBeach stays unclickable until OpenAccessToBeach is called on the room script.
		R.Parking.GetScript<RoomParking>().OpenAccessToBeach();
		Assert.Contains("== Beach ==", play.Type("use DoorBeach"));
		// Returning from the beach plays the muffled rain ambience as Parking is entered.
		Assert.Contains("(ambient: RainMuffled)", play.Type("use DoorParking"));
	}

	[Fact]
	public void Silo()
	{
		Play play = Play.At("Jess", "Silo");
		Assert.Contains("Jess: A limited edition action figurine of the critically acclaimed 'Nuclear Wastelander'.", play.Type("use ActionFigure"));
		List<string> pc = play.Type("use Pc");
		Assert.Contains("Jess: A pretty impressive computer station.", pc);
		// Bernard objects to the PC until the Hacking quest is added; from then on the PC opens
		// its hack dialog once, without the objection.
		Assert.Contains("BernardThung: Hey! Don't touch my PC!", pc);
		Play.Globals.AddQuest(Quests.Hacking);
		Assert.DoesNotContain("BernardThung: Hey! Don't touch my PC!", play.Type("use Pc"));
		Assert.Equal(1, TimesShown(D.HackBernardThungPc));
	}

	[Fact]
	public void Hospital()
	{
		Play play = Play.At("Jess", "Hospital");
		Assert.Contains("Jess: The hospital TV is broadcasting the news.", play.Type("use Tv"));
		Assert.Contains("Receptionist: I'm sorry. You'll need a prescription for that.", play.Type("use Painkillers"));
		Assert.Contains("Receptionist: I'm sorry. You'll have to wait your turn to enter the doctor's office.", play.Type("use DoorDoctor"));
		Assert.Contains("Jess: There's something buried into the dirt.", play.Type("use Plant"));
		I.Shovel.Add();
		Assert.Contains("(item gained: Funnel)", play.Type("use Shovel", "use Plant"));
		// Using the empty bottle on the painkillers succeeds only with the Painkillers quest set,
		// which then moves to Painkillers_1.
		Play.Globals.AddQuest(Quests.Painkillers);
		I.PainkillersEmpty.Add();
		Assert.Contains("(item gained: Painkillers)", play.Type("use PainkillersEmpty", "use Painkillers"));
		Assert.True(Play.Globals.HasQuest(Quests.Painkillers_1));
		I.TvRemote.Add();
		// The remote distracts the receptionist, so DoorDoctor then leads into the office instead
		// of being refused.
		List<string> tv = play.Type("use TvRemote", "use Tv");
		Assert.Contains("Receptionist: Oh, snap.", tv);
		Assert.Contains("== HospitalOffice ==", play.Type("use DoorDoctor"));
	}

	[Fact]
	public void HospitalOffice()
	{
		Play play = Play.At("Jess", "HospitalOffice");
		Assert.Contains("Jess: A medical diploma. Impressive.", play.Type("use Diploma"));
		Assert.Contains("Jess: A hospital bed.", play.Type("use HospitalBed"));
		Assert.Contains("(item gained: Stethoscope)", play.Type("use Stethoscope"));
		// Taking the stethoscope disables its hotspot; Enabled lives on Hotspot, hence the cast.
		Assert.False(((Hotspot)R.HospitalOffice.GetHotspot("Stethoscope")).Enabled);
	}

	[Fact]
	public void MadhouseClub()
	{
		Play play = Play.At("Jess", "MadhouseClub");
		Assert.Contains("Jess: The people in the dance pit are having a blast.", play.Type("use DancePit"));
		Assert.Contains("(item gained: SkillBookIntimidate)", play.Type("use Book"));
		Assert.Contains("There is no PileOfCoins to click here.", play.Type("use PileOfCoins"));
		I.Crowbar.Add();
		// PileOfCoins appears only after the crowbar is used on the arcade.
		play.Type("use Crowbar", "use Arcade");
		Assert.Contains("(item gained: PileOfCoins)", play.Type("use PileOfCoins"));
		// With the Vodka quest, a plain click only hints at the barman, while stealing gains the
		// bottle and moves the quest to Vodka_2.
		Play.Globals.AddQuest(Quests.Vodka);
		Assert.Contains("Jess: There's a fine bottle of vodka behind the counter. Maybe I should ask the barman about it.", play.Type("use Vodka"));
		I.SkillSteal.Add();
		List<string> steal = play.Type("use SkillSteal", "use Vodka");
		Assert.Contains("(item gained: Vodka)", steal);
		Assert.True(Play.Globals.HasQuest(Quests.Vodka_2));
		R.MadhouseClub.GetHotspot("PosterSpot").Enable();
		I.SatanicPosters.Add();
		Assert.Contains("Jess: I need something sticky to stick the poster here.", play.Type("use SatanicPosters", "use PosterSpot"));
	}

	[Fact]
	public void MadhouseOffice()
	{
		Play play = Play.At("Jess", "MadhouseOffice");
		Assert.Contains("Juliette: Hey! Don't touch my laptop!", play.Type("use Laptop"));
		Assert.Contains("Juliette: Hey! Don't touch my things!", play.Type("use DeskDrawer"));
		Assert.Contains("Jess: A big painting of Juliette and Tess when they were just two little girls.", play.Type("use Painting"));
		Assert.Contains("Jess: A post-it note with the words 'Password1' and 'Password2' slashed.", play.Type("use PostIt"));
		Assert.Contains("(item gained: SkillBookBribe)", play.Type("use TopDrawer"));
		Play.Globals.AddQuest(Quests.Juliette_3);
		// With Juliette_3 set, the test rides down and back up the elevator, and re-entering the
		// office shows Tess there.
		play.Type("use Door", "use Button", "use Door");
		Assert.True(C.Tess.VisibleInRoom);
		Assert.Contains("Tess: Please, don't touch my PC.", play.Type("use Pc"));
		Assert.Contains("(item gained: Dildo)", play.Type("use Pillow"));
		I.SkillHack.Add();
		Assert.Contains("(sound: LaptopOn)", play.Type("use SkillHack", "use Laptop"));
		Assert.Equal(1, TimesShown(D.HackJulietteLaptop));
	}

	[Fact]
	public void ElevatorOpensOnceTheBarmanAllowsAndGoesToTheFloorItIsAt()
	{
		Play play = Play.At("Jess", "MadhouseClub");
		Assert.Contains("There is no ElevatorDoor to click here.", play.Type("use ElevatorDoor"));
		// The door is unclickable until the barman allows it, so it is forced clickable here.
		R.MadhouseClub.GetHotspot("ElevatorDoor").Clickable = true;
		Assert.Contains("== Elevator ==", play.Type("use ElevatorDoor"));
		// The elevator stays at the floor it was last sent to. The button sends it up and the door
		// opens on the office. Leaving and re-entering without the button still reaches the
		// office, and pressing the button once more brings the door out at the club.
		Assert.Contains("(sound: ElevatorPing)", play.Type("use Button"));
		Assert.Contains("== MadhouseOffice ==", play.Type("use Door"));
		play.Type("use Door");
		Assert.Contains("== MadhouseOffice ==", play.Type("use Door"));
		play.Type("use Door", "use Button");
		Assert.Contains("== MadhouseClub ==", play.Type("use Door"));
	}

	[Fact]
	public void NoirGallery()
	{
		Play play = Play.As("Jess");
		Play.Globals.AddQuest(Quests.Juliette);
		R.NoirGallery.Active = true;
		Assert.True(Play.Globals.HasQuest(Quests.Juliette_1));
		Assert.Contains("Jess: 'Adam's first wife'.", play.Type("use Painting1"));
		Assert.Contains("OldButler: Do you want a cocktail, madam?", play.Type("use OldButler"));
		// The box and the paintings are refused while guests are present.
		Assert.Contains("Jess: There's a lot of witnesses around. I'd better get rid of the guests first.", play.Type("use CharityBox"));
		I.Knife.Add();
		Assert.Contains("Jess: There's a lot of witnesses around. I'd better get rid of the guests first.", play.Type("use Knife", "use Painting1", "right"));
		I.Laxatives.Add();
		// Poisoning the catering clears the guests, moves the quest to Juliette_2 and removes the
		// butler.
		Assert.Contains("Jess: A bit of poison in the catering should be enough to get rid of the guests...", play.Type("use Laxatives", "use Catering"));
		Assert.True(Play.Globals.HasQuest(Quests.Juliette_2));
		Assert.Contains("There is no OldButler to click here.", play.Type("use OldButler"));
		Assert.Contains("(item gained: CharityBox)", play.Type("use CharityBox"));
		// The knife is chosen again before each painting. After the fourth painting the knife is
		// lost and the quest moves to Juliette_3.
		play.Type("use Knife", "use Painting1", "use Knife", "use Painting2", "use Knife", "use Painting3", "use Knife");
		Assert.Contains("(item lost: Knife)", play.Type("use Painting4"));
		Assert.True(Play.Globals.HasQuest(Quests.Juliette_3));
		Assert.Contains("Jess: A powerful computer.", play.Type("use Pc"));
		Assert.Equal(1, TimesShown(D.HackNoirGalleryPc));
	}

	[Fact]
	public void SuitesHallway()
	{
		Play play = Play.At("Jess", "SuitesMercurius");
		// Leaving Mercurius makes the first hallway entry, which plays QuestUpdated and sets
		// FirstSteps_2.
		Assert.Contains("(sound: QuestUpdated)", play.Type("use Door"));
		Assert.True(Play.Globals.HasQuest(Quests.FirstSteps_2));
		Assert.Contains("Jess: Someone has left a fresh trail of blood on the floor.", play.Type("use BloodStains"));
		Assert.Contains("Jess: A very disturbing painting.", play.Type("use Painting"));
		// The Carlton door is refused until the Killpatrick quest is added.
		Assert.Contains("Jess: I don't want to disturb the other guests of the suites.", play.Type("use DoorCarlton"));
		Play.Globals.AddQuest(Quests.Killpatrick);
		Assert.Contains("== SuitesCarlton ==", play.Type("use DoorCarlton"));
	}

	[Fact]
	public void ChloeFindsTheHallwayPaintingTouchingOnly()
	{
		Play play = Play.As("Chloe");
		// The hallway is marked visited first so Chloe's first-visit trance doesn't start and the
		// click reaches her own painting line.
		Play.Globals.visitedRooms.Add("SuitesHallway");
		R.SuitesHallway.Active = true;
		List<string> said = play.Type("use Painting");
		Assert.Contains("Chloe: A very touching piece of art.", said);
		Assert.DoesNotContain("Chloe: A very disturbing painting.", said);
	}

	[Fact]
	public void SuitesMercurius()
	{
		Play play = Play.At("Jess", "SuitesMercurius");
		Assert.Contains("Jess: A phone. Out of order.", play.Type("use Phone"));
		Assert.Contains("(item gained: SkillBookPersuasion)", play.Type("use Cabinet"));
		// Without the Vodka quest the bottle is refused; with it, the click gains the vodka and
		// moves the quest to Vodka_3.
		Assert.Contains("Jess: Nah, I don't want that.", play.Type("use Vodka"));
		Play.Globals.AddQuest(Quests.Vodka);
		Assert.Contains("(item gained: Vodka)", play.Type("use Vodka"));
		Assert.True(Play.Globals.HasQuest(Quests.Vodka_3));
	}

	[Fact]
	public void SuitesCarlton()
	{
		Play play = Play.At("Jess", "SuitesCarlton");
		// The safe sits behind the painting and shows only once the painting has been moved; the
		// stethoscope is then what opens it.
		Assert.Contains("There is no Safe to click here.", play.Type("use Safe"));
		Assert.Contains("Jess: The painting moves.", play.Type("use Painting"));
		Assert.Contains("Jess: I don't know the code. I can't open it.", play.Type("use Safe"));
		Assert.Contains("There is no CdRom to click here.", play.Type("use CdRom"));
		I.Stethoscope.Add();
		Assert.Contains("(sound: OpenContainer)", play.Type("use Stethoscope", "use Safe"));
		Assert.Contains("Jess: I'm not into nerd stuff.", play.Type("use CdRom"));
		// The CD-ROM is refused until Data is added. Taking it and the note has to leave both
		// Data_1 and Killpatrick_2 set.
		Play.Globals.AddQuest(Quests.Data);
		Play.Globals.AddQuest(Quests.Killpatrick);
		Assert.Contains("(item gained: CdRom)", play.Type("use CdRom"));
		Assert.Contains("(item gained: CarltonNote)", play.Type("use CarltonNote"));
		Assert.True(Play.Globals.HasQuest(Quests.Data_1) && Play.Globals.HasQuest(Quests.Killpatrick_2));
		Assert.Contains("Jess: The chest is wide shut.", play.Type("use Chest"));
		Assert.Contains("(item gained: RpgMagazine)", play.Type("use SkillLockpick", "use Chest"));
		Assert.Contains("(item gained: Katana)", play.Type("right", "use Katana"));
		Assert.Contains("There is no CarltonDiary to click here.", play.Type("use CarltonDiary"));
		// The diary appears only after the minibar is used.
		play.Type("use Minibar");
		Assert.Contains("Jess: The number 65 is written all over the place. Maybe it was his favorite number or his birthday.", play.Type("use CarltonDiary"));
		Assert.Contains("Jess: A laptop, stained with Carlton's blood.", play.Type("use Laptop"));
		Assert.Equal(1, TimesShown(D.HackCarltonLaptop));
	}

	[Theory]
	[InlineData("Parking", "DoorMainStreet", "MainStreet", "Up")]
	[InlineData("Parking", "DoorSecondStreet", "SecondStreet", "Down")]
	[InlineData("Silo", "Door", "SecondStreet", "Down")]
	[InlineData("Hospital", "DoorMainStreet", "MainStreet", "Up")]
	[InlineData("HospitalOffice", "Door", "Hospital", "Down")]
	[InlineData("MadhouseClub", "EntranceDoor", "SecondStreet", "Up")]
	[InlineData("MadhouseOffice", "Door", "Elevator", "Up")]
	[InlineData("Elevator", "Door", "MadhouseClub", "Down")]
	[InlineData("NoirGallery", "Door", "MainStreet", "Right")]
	[InlineData("SuitesHallway", "Door", "MainStreet", "Left")]
	[InlineData("SuitesHallway", "DoorMercurius", "SuitesMercurius", "Up")]
	[InlineData("SuitesMercurius", "Door", "SuitesHallway", "Left")]
	[InlineData("SuitesCarlton", "Door", "SuitesHallway", "Right")]
	public void EachExitLeadsToItsRoomAndIsAnExitForTheMouse(string room, string door, string destination, string cursor)
	{
		// Play.At skips the story, so every exit must work from a fresh start. Current confirms
		// the actual room change, not just the printed banner.
		Play play = Play.At("Jess", room);
		Assert.Equal(cursor, Play.E.GetRoom(room).GetHotspot(door).Cursor);
		Assert.Contains("== " + destination + " ==", play.Type("use " + door));
		Assert.True(Play.E.GetRoom(destination).Current);
	}

	[Theory]
	[InlineData("SuitesMercurius", "use Door", "SuitesHallway", false)]
	[InlineData("SuitesHallway", "use DoorCarlton", "SuitesCarlton", false)]
	[InlineData("MainStreet", "use DoorNoirGallery", "NoirGallery", false)]
	[InlineData("Elevator", "use Button|use Door", "MadhouseOffice", false)]
	[InlineData("SuitesMercurius", "use Door", "SuitesHallway", true)]
	public void ChloeMeetsAPaintingsTranceOnHerFirstVisitOnly(string from, string lines, string room, bool visited)
	{
		// On Chloe's first arrival in each of these rooms, ToreadorPuzzle opens and a fourth
		// option is printed; a destination already visited shows neither. The starting room is
		// marked visited so entering it doesn't trigger its own trance. Killpatrick opens the
		// Carlton door, and DoorNoirGallery is forced clickable. Lines joined with '|' are split
		// so the elevator case presses the button before the door.
		Play play = Play.As("Chloe");
		Play.Globals.visitedRooms.Add(from);
		Play.E.GetRoom(from).Active = true;
		if (visited)
			Play.Globals.visitedRooms.Add(room);
		Play.Globals.AddQuest(Quests.Killpatrick);
		R.MainStreet.GetHotspot("DoorNoirGallery").Clickable = true;
		List<string> entered = play.Type(lines.Split('|'));
		Assert.Contains("== " + room + " ==", entered);
		Assert.Equal(!visited, entered.Exists(line => line.StartsWith("  4. ")));
		Assert.Equal(visited ? null : D.ToreadorPuzzle, Play.E.GetCurrentDialog());
	}

	[Theory]
	[InlineData(new Quests[0], true, false, false)]
	[InlineData(new[] { Quests.Juliette_3 }, false, true, false)]
	[InlineData(new[] { Quests.Juliette_3, Quests.Tess_3 }, false, false, true)]
	[InlineData(new[] { Quests.Juliette_3, Quests.Tess_3, Quests.Dilemma_3, Quests.Dilemma_1 }, true, false, false)]
	[InlineData(new[] { Quests.Juliette_3, Quests.Tess_3, Quests.Dilemma_3, Quests.Dilemma_2 }, false, true, false)]
	[InlineData(new[] { Quests.Juliette_3, Quests.Tess_3, Quests.Dilemma_3, Quests.Dilemma_1, Quests.Dilemma_2 }, false, false, false)]
	public void TheOfficeShowsJulietteTessOrBothByTheQuests(Quests[] quests, bool juliette, bool tess, bool both)
	{
		// The quests are added while in the elevator, so the office's enter callback sees them on
		// arrival. With no quests, Juliette is shown; Juliette_3 shows Tess; adding Tess_3 shows
		// neither but enables JulietteTess. With Dilemma_3, Dilemma_1 brings back Juliette,
		// Dilemma_2 brings Tess, and both together show no one.
		Play play = Play.At("Jess", "Elevator");
		foreach (Quests quest in quests)
			Play.Globals.AddQuest(quest);
		play.Type("use Button", "use Door");
		Assert.Equal(juliette, C.Juliette.VisibleInRoom);
		Assert.Equal(tess, C.Tess.VisibleInRoom);
		Assert.Equal(both, ((Hotspot)R.MadhouseOffice.GetHotspot("JulietteTess")).Enabled);
	}
}
