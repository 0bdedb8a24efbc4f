/*
 * Plays the talks from Jules to Trip and the handing over of items. Each test places a character
 * in a room, may add quests or items by hand to skip earlier steps, types a chain of commands, and
 * checks the spoken lines, the quests, item ownership and flags on room or character scripts. A
 * chain mixes "use Name" to start a talk, digits to answer, and "use Item" before "use Name" to
 * give an item. The Quests alias shortens the enum name.
 */
using System.Collections.Generic;
using PowerScript;
using PowerTools.Quest;
using Xunit;
using Quests = GlobalScript.Quests;

/// Talking to the characters of jobs 37-75 from Jules to Trip, and giving them items.
public class TalkPart2Tests
{
	/// <summary>
	/// Reads Play.Globals on every access instead of keeping a field of its own.
	/// </summary>
	static GlobalScript Globals { get { return Play.Globals; } }

	[Fact]
	public void JulesAsksForFoodAndAStakeAndTakesBoth()
	{
		Play play = Play.At("Chloe", "Beach");
		// Three answers 2 reach Jules's request for a stake and grant the Jules quest.
		List<string> talk = play.Type("use Jules", "2", "2", "2");
		Assert.Contains("Jules: E-e-e-evening.", talk);
		Assert.Contains("Jules: A s-s-s-stake or something like that...", talk);
		Assert.True(Globals.HasQuest(Quests.Jules));
		I.BloodBag.Add();
		I.Stake.Add();
		// Both gifts are taken, and the Jules quest ends complete.
		Assert.Contains("Jules: Oh! You're a l-l-l-life-saver!", play.Type("use BloodBag", "use Jules"));
		Assert.Contains("Jules: A s-s-s-stake! That's e-e-e-exactly what I needed.", play.Type("use Stake", "use Jules"));
		Assert.False(I.BloodBag.Owned || I.Stake.Owned);
		Assert.True(Globals.IsQuestComplete(Quests.Jules));
	}

	[Fact]
	public void JulietteAsksToSlashTheGalleryPaintings()
	{
		Play play = Play.At("Ash", "MadhouseOffice");
		List<string> talk = play.Type("use Juliette", "2", "2", "1");
		Assert.Contains("Juliette: I am, indeed! And I'm glad that my reputation precedes me.", talk);
		// The promise is third from the end of the output; answer 3 then closes the talk and
		// grants Juliette.
		Assert.Equal("  1. Consider it done.", talk[talk.Count - 3]);
		Assert.Contains("Juliette: Splendid! Hurry up, I can only amuse myslef for so long.", play.Type("3"));
		Assert.True(Globals.HasQuest(Quests.Juliette));
		// Once the quest is held, a new talk opens with the question about her sister.
		Assert.Contains("  1. Somebody told me your sister is in charge of the Madhouse Club.", play.Type("use Juliette"));
	}

	[Fact]
	public void KevKeepsThePlayerOutUntilThreatened()
	{
		Play play = Play.At("Ash", "BeachHouseExterior");
		// With the Astrolite quest held Kev mentions Dennis, and answer 2 ends the talk without
		// letting the player in.
		Globals.AddQuest(Quests.Astrolite);
		List<string> talk = play.Type("use Kev", "2");
		Assert.Contains("Kev: Hey! Step back! This is private property!", talk);
		Assert.Contains("Kev: There's no Dennis here! Scoot!", talk);
		Assert.Null(Play.E.GetCurrentDialog());
		I.Katana.Add();
		// The katana threat opens the beach house and uses up the katana.
		Assert.Contains("Kev: I'll let you in.", play.Type("use Katana", "use Kev"));
		Assert.True(R.BeachHouseExterior.GetScript<RoomBeachHouseExterior>().BeachHouseOpen);
		Assert.False(I.Katana.Owned);
	}

	[Fact]
	public void KillpatrickSendsThePlayerAfterCarlton()
	{
		Play play = Play.At("Chloe", "Bailbonds");
		// Three answers 2 accept the search for Carlton, and his note later grants Killpatrick_3.
		List<string> talk = play.Type("use Killpatrick", "2", "2", "2");
		Assert.Contains("Killpatrick: Welcome to Arthur Killpatrick's 24 Hour bail bonds. How can I help you?", talk);
		Assert.Contains("Killpatrick: Great! I suppose the first place you should look is his apartment in Santa Monica suites.", talk);
		Assert.True(Globals.HasQuest(Quests.Killpatrick));
		I.CarltonNote.Add();
		Assert.Contains("Killpatrick: Poor Carlton. He was such a good fella...", play.Type("use CarltonNote", "use Killpatrick"));
		Assert.True(Globals.HasQuest(Quests.Killpatrick_3));
	}

	[Fact]
	public void MercuriusWantsTheAstroliteBack()
	{
		Play play = Play.At("Chloe", "SuitesMercurius");
		// The route 3, 1, 1 grants both Astrolite and FirstSteps_3 in one talk.
		List<string> talk = play.Type("use Mercurius", "3", "1", "1");
		Assert.Contains("Mercurius: Oh! These muffin-suckers ripped me apart... I'm dying here!", talk);
		Assert.Contains("Mercurius: They live in a dump near the beach. The chemist is a local dealer who goes by the name of Dennis.", talk);
		Assert.True(Globals.HasQuest(Quests.Astrolite));
		Assert.True(Globals.HasQuest(Quests.FirstSteps_3));
		play.Type("3");
		I.Astrolite.Add();
		// Returning the Astrolite grants both Astrolite_3 and BernardThung.
		List<string> given = play.Type("use Astrolite", "use Mercurius");
		Assert.Contains("Mercurius: Tess and Juliette Voermann. Two sister vampires who run the Madhouse club, on second street.", given);
		Assert.True(Globals.HasQuest(Quests.Astrolite_3));
		Assert.True(Globals.HasQuest(Quests.BernardThung));
	}

	[Fact]
	public void MetalGirlPointsToTheDoomsayerForVampiresKiss()
	{
		Play play = Play.At("Chloe", "MadhouseClub");
		// With the Barman quest and a vial of blood, option 4 about Vampire's Kiss appears after
		// answer 1.
		Globals.AddQuest(Quests.Barman);
		I.VialOfBlood.Add();
		List<string> talk = play.Type("use MetalGirl", "1");
		Assert.Contains("MetalGirl: Hi!", talk);
		Assert.Contains("MetalGirl: Great! Nice music and lots of beer! How could it be better?", talk);
		Assert.Contains("  4. I have some Vampire's Kiss and I need to find more!", talk);
		Assert.Contains("MetalGirl: Well done, Columbo! I've heard you can get more vials from the doomsayer outside the club.", play.Type("4"));
		// Choosing it marks VampireKiss4 as used in TalkToMetalGirl.
		Assert.True(D.TalkToMetalGirl.GetOptionUsed("VampireKiss4"));
	}

	[Fact]
	public void MissWebsterLeavesWithHerHusbandsGoldenWatch()
	{
		Play play = Play.At("Chloe", "Pawnshop");
		// Answers 2, 2 and 3 reach her story of the golden watch, and 3 then leaves.
		Globals.AddQuest(Quests.MissWebster);
		List<string> talk = play.Type("use MissWebster", "2", "2", "3");
		Assert.Contains("MissWebster: Yeeees?", talk);
		Assert.Contains("MissWebster: I need to find my husband's watch. It's a beautiful, golden watch. He left it when he went to the war.", talk);
		play.Type("3");
		I.GoldenWatch.Add();
		// The golden watch sends her out of the room and grants both MissWebster_1 and
		// MissWebster_2.
		Assert.Contains("MissWebster: I can go home at last!", play.Type("use GoldenWatch", "use MissWebster"));
		Assert.False(C.MissWebster.VisibleInRoom);
		Assert.True(Globals.HasQuest(Quests.MissWebster_1) && Globals.HasQuest(Quests.MissWebster_2));
	}

	[Fact]
	public void MrDLetsOnlyTheRichIntoTheGallery()
	{
		Play play = Play.At("Chloe", "MainStreet");
		// Five answers bring the gallery name and the refusal, and 3 then leaves.
		List<string> talk = play.Type("use MrD", "1", "1", "1", "2", "2");
		Assert.Contains("MrD: Good evening.", talk);
		Assert.Contains("MrD: Gallery Noir.", talk);
		Assert.Contains("MrD: Only for the rich and famous.", talk);
		play.Type("3");
		// With the Juliette quest held, the diamond ring is taken and the gallery door becomes
		// clickable.
		Globals.AddQuest(Quests.Juliette);
		I.DiamondRing.Add();
		Assert.Contains("MrD: Come on in.", play.Type("use DiamondRing", "use MrD"));
		Assert.False(I.DiamondRing.Owned);
		Assert.True(((Hotspot)R.MainStreet.GetHotspot("DoorNoirGallery")).Clickable);
	}

	[Fact]
	public void OfficerCarterWantsCoffee()
	{
		Play play = Play.At("Chloe", "ApartmentsHallway");
		// Answers 2, 2 and 2 reach his wish to stay awake, grant PoliceOfficers and mark the Tired
		// option as used.
		List<string> talk = play.Type("use OfficerCarter", "2", "2", "2");
		Assert.Contains("OfficerCarter: Move along, please. *YAWN* There's nothing to see here.", talk);
		Assert.Contains("OfficerCarter: I could use something to keep me up all night.", talk);
		Assert.True(Globals.HasQuest(Quests.PoliceOfficers));
		Assert.True(D.TalkToOfficerCarter.GetOptionUsed("Tired"));
		play.Type("3");
		I.CoffeeThermos.Add();
		// The full thermos sets IsHappy on Carter's character script and grants PoliceOfficers_1.
		Assert.Contains("OfficerCarter: Oh, thanks! That was very thoughtful of you.", play.Type("use CoffeeThermos", "use OfficerCarter"));
		Assert.True(C.OfficerCarter.GetScript<CharacterOfficerCarter>().IsHappy);
		Assert.True(Globals.HasQuest(Quests.PoliceOfficers_1));
	}

	[Fact]
	public void OfficerChunkIsHungryForDietDonuts()
	{
		Play play = Play.At("Chloe", "ApartmentsHallway");
		// Four answers 2 reach the donut offer, and the light donuts then make Chunk happy and
		// grant PoliceOfficers_2.
		List<string> talk = play.Type("use OfficerChunk", "2", "2", "2", "2");
		Assert.Contains("OfficerChunk: Move along, ma'am. *GROWL* There's nothing to see here.", talk);
		Assert.Contains("OfficerChunk: Oh! That would be delightful. *GROWL*", talk);
		Assert.True(Globals.HasQuest(Quests.PoliceOfficers));
		play.Type("3");
		I.BoxOfDonutsLight.Add();
		Assert.Contains("OfficerChunk: Diet-donuts! So yummy and healthy!", play.Type("use BoxOfDonutsLight", "use OfficerChunk"));
		Assert.True(C.OfficerChunk.GetScript<CharacterOfficerChunk>().IsHappy);
		Assert.True(Globals.HasQuest(Quests.PoliceOfficers_2));
	}

	[Fact]
	public void OfficerJohnsonTalksAboutTheInvestigation()
	{
		Play play = Play.At("Chloe", "Apartment102");
		List<string> talk = play.Type("use OfficerJohnson", "1", "1", "1", "1");
		Assert.Contains("OfficerJohnson: Yep. How may I help you?", talk);
		Assert.Contains("OfficerJohnson: Well, there's a wooden stake in the victim's heart... and the body is reduced to ashes...", talk);
		Assert.Contains("OfficerJohnson: You been to Trip's Pawnshop? It's at the end of main street.", talk);
		// The last two lines are Santa Monica and the exit option. The exit text is read from the
		// Exit option, so rewording it does not break this check.
		Assert.Equal(new[] { "  1. Tell me about Santa Monica.", "  2. " + ((DialogOption)D.TalkToOfficerJohnson.GetOption("Exit")).Text }, talk.GetRange(talk.Count - 2, 2));
	}

	[Fact]
	public void OldCopTellsAboutTheClub()
	{
		Play play = Play.At("Chloe", "MadhouseClub");
		// Answers 3 and 2 bring the cop's story and his view of the club; 3 leaves.
		List<string> talk = play.Type("use OldCop", "3", "2");
		Assert.Contains("OldCop: Hi, my name's James. I used to be a cop, and now look at me.", talk);
		Assert.Contains("OldCop: But enough about me. How can I help you, friend?", talk);
		Assert.Contains("OldCop: It's a shame the rest of the clientele is around thirteen years old.", talk);
		play.Type("3");
		// A new talk opens with a different greeting from the first.
		Assert.Contains("OldCop: Good evening, friend.", play.Type("use OldCop"));
	}

	[Fact]
	public void ReceptionistLetsASeducerIntoTheDoctorsOffice()
	{
		Play play = Play.At("Chloe", "Hospital");
		List<string> talk = play.Type("use Receptionist", "1");
		Assert.Contains("Receptionist: Welcome to Santa Monica Hospital Clinic. How may I help you?", talk);
		// Chloe is offered the seduction line and nothing marked Intimidate.
		Assert.Contains("Receptionist: I'm sorry, madam. You'll have to wait your turn to enter the doctor's office.", talk);
		Assert.Contains("  1. (Seduction) I love your smile. Can I see the doctor, honey?", talk);
		Assert.DoesNotContain(talk, line => line.Contains("(Intimidate)"));
		// Two answers 1 take the seduction route, set IsOfficeDoorOpen on the Hospital script and
		// leave no current dialog.
		Assert.Contains("Receptionist: It'll be our little secret. *CHUCKLE*", play.Type("1", "1"));
		Assert.True(R.Hospital.GetScript<RoomHospital>().IsOfficeDoorOpen);
		Assert.Null(Play.E.GetCurrentDialog());
	}

	[Fact]
	public void RichGirlDislikesTheClub()
	{
		Play play = Play.At("Chloe", "MadhouseClub");
		// Answer 2 asks about the club and 3 says bye, after which GetCurrentDialog returns null.
		List<string> talk = play.Type("use RichGirl", "2", "3");
		Assert.Contains("RichGirl: Yes? Gosh, I can barely hear you with that noise.", talk);
		Assert.Contains("RichGirl: I don't know. It's too dark, too loud and too dirty for my taste.", talk);
		Assert.Contains("RichGirl: Bye.", talk);
		Assert.Null(Play.E.GetCurrentDialog());
	}

	[Fact]
	public void RobertaDirectsToMercuriusAndTradesABookForBleach()
	{
		Play play = Play.At("Ash", "SuitesHallway");
		List<string> talk = play.Type("use Roberta", "1", "3");
		Assert.Contains("Roberta: Good evening, madam.", talk);
		Assert.Contains("Roberta: Don't worry. In fact, I have nothing better to do. First room on the right. The hotel only has two rooms so it's difficult to miss.", talk);
		// The question about what Roberta is doing is third from the end, after the directions; 3
		// then leaves.
		Assert.Equal("  1. What are you doing?", talk[talk.Count - 3]);
		play.Type("3");
		I.Bleach.Add();
		// The bleach is taken and Book1 is given in return.
		Assert.Contains("Roberta: Here, let me give you something in return. Food for thought.", play.Type("use Bleach", "use Roberta"));
		Assert.True(I.Book1.Owned);
		Assert.False(I.Bleach.Owned);
	}

	[Fact]
	public void RoseAsksToStopTheHolyMan()
	{
		Play play = Play.At("Chloe", "Beach");
		// Answers 1, 2, 2 and 2 bring the warning about the holy man and the Rose quest; 2 leaves.
		List<string> talk = play.Type("use Rose", "1", "2", "2", "2");
		Assert.Contains("Rose: I see you... I see you in China.", talk);
		Assert.Contains("Rose: You must stop the holy man... before it's too late. And we all become his prey.", talk);
		Assert.True(Globals.HasQuest(Quests.Rose));
		play.Type("2");
		// Rose_2 is granted by hand, so the next talk greets again and answer 2 brings thanks and
		// Rose_3.
		Globals.AddQuest(Quests.Rose_2);
		List<string> again = play.Type("use Rose", "2");
		Assert.Contains("Rose: Hi again.", again);
		Assert.Contains("Rose: Thanks a lot for your efforts!", again);
		Assert.True(Globals.HasQuest(Quests.Rose_3));
	}

	[Fact]
	public void SecurityGuardKnowsTheBigGuyOnceAlphaWasMet()
	{
		Play play = Play.At("Chloe", "Parking");
		// While Alpha has not been used, no line mentions a mohawk.
		List<string> talk = play.Type("use SecurityGuard", "1", "3");
		Assert.Contains("SecurityGuard: Good evening, what can I do for you?", talk);
		Assert.Contains("SecurityGuard: Well, I'm doing the night shift. Safeguard your vehicles with a vigilant eye.", talk);
		Assert.DoesNotContain(talk, line => line.Contains("mohawk"));
		((Character)C.Alpha).UseCount = 1;
		// With Alpha's UseCount set to 1 just above, the guard's greeting changes, and answers 2,
		// 2, 2 bring the lines about the joke and his night shift.
		List<string> again = play.Type("use SecurityGuard", "2", "2", "2");
		Assert.Contains("SecurityGuard: Good evening, madam.", again);
		Assert.Contains("SecurityGuard: They must be playing some kind of joke on you.", again);
		Assert.Contains("SecurityGuard: I wish I could help you, but they only pay me to watch over the cars.", again);
	}

	[Fact]
	public void TessTakesTheCharityBoxAndSendsThePlayerToApartment102()
	{
		Play play = Play.As("Ash");
		// Juliette_3 and the charity box are set up, and MadhouseOffice is made active before Tess
		// is used.
		Globals.AddQuest(Quests.Juliette_3);
		I.CharityBox.Add();
		R.MadhouseOffice.Active = true;
		// Answers 4 and 2 hand over the box and accept the job, granting three quests in one talk.
		List<string> talk = play.Type("use Tess", "4", "2");
		Assert.Contains("Tess: What have you done?! It was my event at the Noir Gallery!", talk);
		Assert.Contains("Tess: Excellent! Come back when it's done.", talk);
		Assert.False(I.CharityBox.Owned);
		Assert.True(Globals.HasQuest(Quests.Juliette_4) && Globals.HasQuest(Quests.BernardThung_1) && Globals.HasQuest(Quests.Tess));
		Assert.Null(Play.E.GetCurrentDialog());
	}

	[Fact]
	public void TripWantsARedHerringAndTradesIt()
	{
		Play play = Play.At("Chloe", "Pawnshop");
		// Five answers reach the red herring request and grant RedHerring; 3 leaves.
		List<string> talk = play.Type("use Trip", "1", "2", "2", "2", "1");
		Assert.Contains("Trip: Welcome to Trip's Pawnshop. My name is Trip. You buying or selling?", talk);
		Assert.Contains("Trip: It's called 'red herring'. I'm not entirely sure what it looks like but there's some folks asking for them lately.", talk);
		Assert.True(Globals.HasQuest(Quests.RedHerring));
		play.Type("3");
		I.RedHerring.Add();
		// Owning the herring adds an option to hand it over, which yields the incognito glasses
		// and RedHerring_2.
		List<string> again = play.Type("use Trip", "2");
		Assert.Contains("  2. I've found your red herring.", again);
		Assert.Contains("Trip: Wow! I can't believe you found it. Thanks a lot!", again);
		Assert.True(I.IncognitoGlasses.Owned);
		Assert.True(Globals.HasQuest(Quests.RedHerring_2));
	}

	[Theory]
	[InlineData("Ash", "BeachHouseExterior", "Astrolite", "use Kev|4|2", "Kev: I'll let you in.")]
	[InlineData("Chloe", "BeachHouseExterior", "Astrolite", "use Kev|4|3", "Kev: Uh! *CHUCKLES* That's awesome...")]
	[InlineData("Matt", "Bailbonds", "None", "use Killpatrick|3|1", "Killer Bondsman: All right, all right! Here's the pass to the database: 'Crime-Killer85'.")]
	[InlineData("Ash", "Pawnshop", "MissWebster", "use MissWebster|3|4", "MissWebster: Oh dear! I'd better be going then.")]
	[InlineData("Chloe", "ApartmentsHallway", "PoliceOfficers", "use OfficerChunk|4|use OfficerChunk|3|4", "OfficerChunk: I'll let you in as long as we keep this little incident to ourselves, okay?")]
	[InlineData("Ash", "Hospital", "None", "use Receptionist|2|3", "Receptionist: Okay, okay... please, don't make a scene. I'll let you in the doctor's office.")]
	[InlineData("Gianna", "Hospital", "None", "use SkillBribe|use Receptionist|4", "Receptionist: *WHISPERING* Leave your tip on the counter and I'll buzz you in. *WINK*")]
	[InlineData("Gianna", "MainStreet", "Juliette", "use SkillBribe|use MrD|1", "MrD: Very generous.")]
	public void EachOfTheFourSkillAnswersWins(string player, string room, string quest, string lines, string won)
	{
		// Commands are joined by a bar, and the quest column uses None where no quest is added.
		Play play = Play.At(player, room);
		if (quest != "None")
			Globals.AddQuest(System.Enum.Parse<Quests>(quest));
		List<string> talk = play.Type(lines.Split('|'));
		Assert.Contains(won, talk);
		// At least one line starts with "  4. ", so a fourth option was offered somewhere along
		// the chain.
		Assert.True(talk.FindAll(line => line.StartsWith("  4. ")).Count > 0);
	}

	[Fact]
	public void SkillLinesNeedTheSkillAndTheQuest()
	{
		// Matt is offered no Intimidate or Seduction line at the Receptionist, on either talk.
		Play play = Play.At("Matt", "Hospital");
		Assert.DoesNotContain(play.Type("use Receptionist", "4", "use Receptionist"), line => line.Contains("(Intimidate)") || line.Contains("(Seduction)"));
		play.Type("4");
		// Kev is reached by making BeachHouseExterior active; without the Astrolite quest, neither
		// an Intimidate line nor Dennis comes up.
		R.BeachHouseExterior.Active = true;
		Assert.DoesNotContain(play.Type("use Kev", "2", "use Kev"), line => line.Contains("(Intimidate)") || line.Contains("Dennis"));
	}

	[Theory]
	[InlineData("ApartmentsHallway", "PoliceOfficers", "CoffeeThermosEmpty", "OfficerCarter", "OfficerCarter: Oh, coffee!", true)]
	[InlineData("ApartmentsHallway", "PoliceOfficers", "BoxOfDonuts", "OfficerChunk", "OfficerChunk: Don't you have something healthier?", true)]
	[InlineData("MainStreet", "Juliette", "TopHat", "MrD", "MrD: That top hat looks perfect for a billionaire but your face doesn't fit.", true)]
	[InlineData("Pawnshop", "MissWebster", "Watch", "MissWebster", "MissWebster: This watch is not golden and it's pretty ugly.", true)]
	[InlineData("Bailbonds", "Killpatrick", "CdRom", "Killpatrick", "Killpatrick: Oh! You can keep all Carlton's stuff. I'm sure he would be happy you have them.", true)]
	[InlineData("Beach", "None", "BloodBag", "Jules", "Jules", true)]
	[InlineData("SuitesMercurius", "Painkillers", "Painkillers", "Mercurius", "Mercurius: Ahh... I feel much better already! You're a lifesaver!", false)]
	[InlineData("SuitesMercurius", "Astrolite", "MoneyBag", "Mercurius", "Mercurius: I won't forget about that. I owe you big.", false)]
	[InlineData("Hospital", "None", "IntoxicatedBirthdayCake", "Receptionist", "Receptionist: Oh! I think... I'm gonna be... sick...", false)]
	[InlineData("Pawnshop", "DrugTrip", "JarOfWeed", "Trip", "Trip: Lemme see what I have to offer. Here! You can have this!", false)]
	[InlineData("BeachHouseExterior", "None", "BaseballBat", "Kev", "Kev: I'll let you in.", false)]
	public void CharactersTakeTheItemsTheyWantAndRefuseTheOthers(string room, string quest, string item, string character, string said, bool kept)
	{
		// Each row gives Chloe one item in a room with an optional quest; kept is true where the
		// item is refused and stays owned.
		Play play = Play.At("Chloe", room);
		if (quest != "None")
			Globals.AddQuest(System.Enum.Parse<Quests>(quest));
		Play.E.GetInventory(item).Add();
		// The item is selected by its I. prefixed name and then given by using the character.
		List<string> given = play.Type("use I." + item, "use " + character);
		// A line matches if it equals the expected text, or if Chloe says it after a space. For
		// the BloodBag row the expected text is just Jules, so any Chloe line containing " Jules"
		// passes.
		Assert.Contains(given, line => line == said || line.StartsWith("Chloe: ") && line.Contains(" " + said));
		Assert.Equal(kept, Play.E.GetInventory(item).Owned);
	}

	[Fact]
	public void BothOfficersHappyLiftThePoliceLine()
	{
		Play play = Play.At("Chloe", "ApartmentsHallway");
		// The Tess quest is held as well as PoliceOfficers before the gifts.
		Globals.AddQuest(Quests.PoliceOfficers);
		Globals.AddQuest(Quests.Tess);
		I.CoffeeThermos.Add();
		I.BoxOfDonutsLight.Add();
		play.Type("use CoffeeThermos", "use OfficerCarter");
		// After the coffee alone the police line stays. Only with both officers happy does it
		// vanish, the door to 102 become clickable and the quest complete.
		Assert.True(R.ApartmentsHallway.GetProp("PoliceLine").Visible);
		play.Type("use BoxOfDonutsLight", "use OfficerChunk");
		Assert.False(R.ApartmentsHallway.GetProp("PoliceLine").Visible);
		Assert.True(((Hotspot)R.ApartmentsHallway.GetHotspot("DoorApartment102")).Clickable);
		Assert.True(Globals.IsQuestComplete(Quests.PoliceOfficers));
	}

	[Fact]
	public void TripPaysWithHisTopHatOnceMissWebsterHasLeft()
	{
		Play play = Play.At("Chloe", "Pawnshop");
		// Talking to Miss Webster and then to Trip brings his request to be rid of her, which
		// grants MissWebster.
		List<string> oldLady = play.Type("use MissWebster", "3", "use Trip", "2", "3");
		Assert.Contains("Trip: Can you make the old geezer leave? I'll give you my best product if you get rid of her.", oldLady);
		Assert.True(Globals.HasQuest(Quests.MissWebster));
		// Answer 3 to her now only gets the line about her hearing, and 4 then leaves.
		Assert.Contains("MissWebster: Can't hear you, darling!", play.Type("use MissWebster", "3"));
		play.Type("4");
		I.IntoxicatedBirthdayCake.Add();
		// The cake sends her off; Trip then pays with the top hat, and the quest completes.
		Assert.Contains("MissWebster: Oh my! I must go to the toilet! Now!", play.Type("use IntoxicatedBirthdayCake", "use MissWebster"));
		List<string> paid = play.Type("use Trip", "3");
		Assert.Contains("Trip: A promise, a promise. Lemme see... here's my best product.", paid);
		Assert.True(I.TopHat.Owned);
		Assert.True(Globals.IsQuestComplete(Quests.MissWebster));
	}

	[Fact]
	public void TripGivesScissorsOnceSeenAndAQuestOnceBored()
	{
		Play play = Play.At("Chloe", "Pawnshop");
		// The first talk is left with 3, and the big scissors are used before talking again, which
		// adds the line asking for them.
		play.Type("use Trip", "3", "use BigScissors");
		List<string> again = play.Type("use Trip");
		Assert.Contains("Trip: Hey. Thanks for coming back. Waddaya need?", again);
		Assert.Contains("  2. Gimme these big scissors.", again);
		// Taking them makes them owned, hides their Pawnshop prop and leaves no current dialog.
		play.Type("2");
		Assert.True(I.BigScissors.Owned);
		Assert.False(R.Pawnshop.GetProp("BigScissors").Visible);
		Assert.Null(Play.E.GetCurrentDialog());
		// Answers 2 and 2 in a new talk bring his wish for another kind of cigarettes and the
		// DrugTrip quest.
		List<string> bored = play.Type("use Trip", "2", "2");
		Assert.Contains("Trip: I was thinking of another kind of cigarettes. You know, something more... happy.", bored);
		Assert.True(Globals.HasQuest(Quests.DrugTrip));
	}
}
