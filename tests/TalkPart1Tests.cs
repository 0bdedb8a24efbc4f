/*
 * Plays talks with the characters through typed commands: "use Name" opens a talk, a digit picks
 * the numbered option, and "use Item" followed by "use Name" hands an item over. Each test places
 * a character in a room with Play.At or Play.As. It may add quests or items by hand to skip
 * earlier steps. It then checks the spoken lines, the options returned by Play.Offered, and the
 * quests, flags and items that result. Options are matched by their printed "  N. " text, so
 * rewording or reordering a dialog fails these tests.
 */
using System.Collections.Generic;
using PowerScript;
using PowerTools.Quest;
using Xunit;

/// Talking to the characters Alpha to JimmyJohnson (jobs 37-56) and the dialog rules their talks rest on.
public class TalkPart1Tests
{
	[Fact]
	public void AlphaExplainsTheTollAndTakesABribe()
	{
		// Gianna plays this one because the last part of the talk needs the bribe skill.
		Play play = Play.At("Gianna", "Parking");
		List<string> talk = play.Type("use Alpha");
		Assert.Contains("Alpha: Where do you think you're going?", talk);
		// Equal on the whole list fails if a fourth option appears, not only if one of these three
		// changes.
		Assert.Equal(new[] { "  1. I'd like to go to the beach.", "  2. I'm going to the beach.", "  3. It's none of your freaking business." }, Play.Offered(talk));
		List<string> toll = play.Type("1");
		Assert.Contains("Gianna: I'd like to go to the beach.", toll);
		Assert.Contains("Alpha: The parking garage has imposed a $200 toll on Santa Monicans who want to access the beach.", toll);
		Assert.Equal("  1. Isn't 200 bucks a bit too much?", Play.Offered(toll)[0]);
		// After answer 3 the bribe skill is used, and the next talk opens with the bribe line as
		// option 1.
		play.Type("3", "use SkillBribe");
		List<string> bribe = play.Type("use Alpha");
		Assert.Equal("  1. Quid pro quo, my friend. Have a little tip. You deserve it.", Play.Offered(bribe)[0]);
		Assert.Contains("Alpha: Now we're talking. Enjoy the beach!", play.Type("1"));
		// The bribe sets BeachIsOpen on the Parking room script, and D.Current is expected to be
		// null after Alpha's reply.
		Assert.True(R.Parking.GetScript<RoomParking>().BeachIsOpen);
		Assert.Null(D.Current);
	}

	[Fact]
	public void BarmanGivesTheVampiresKissQuestAndTellsAboutTheClub()
	{
		Play play = Play.At("Chloe", "MadhouseClub");
		List<string> talk = play.Type("use Barman");
		Assert.Contains("Barman: Whaddaya want?", talk);
		Assert.Equal("  1. I'm looking for your boss.", Play.Offered(talk)[0]);
		play.Type("1");
		// Option 1 and then option 2 is the route that asks for the boss, and its answer grants
		// the Barman quest.
		List<string> boss = play.Type("2");
		Assert.Contains("Barman: Then I'll give you an audience with Tess.", boss);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Barman));
		// Only the first three options are compared, so later ones can change without failing
		// here.
		Assert.Equal(new[] { "  1. Let's talk about drinking.", "  2. Tell me more about the Madhouse Club.", "  3. Tell me about Santa Monica." }, Play.Offered(boss).GetRange(0, 3));
		Assert.Contains("Barman: The place was a small theatre before the boss turned it into a gothic golden egg hen.", play.Type("2"));
	}

	// A Vodka owned already does not hide the club's: the bar's item is I.Vodka. The Barman's drink options, switched
	// off for good by the theft before his first talk, stay off.
	[Fact]
	public void StealingTheClubsVodkaWhileOwningOneEndsTheBarmansDrinksForGood()
	{
		Play play = Play.At("Cat", "MadhouseClub");
		Play.Globals.AddQuest(GlobalScript.Quests.Vodka);
		I.Vodka.Add();
		// The steal takes the bottle from the bar, and the gained-item line appears even though a
		// Vodka was owned already.
		List<string> stolen = play.Type("use SkillSteal", "use Vodka");
		Assert.Contains("Cat: No one will notice...", stolen);
		Assert.Contains("(item gained: Vodka)", stolen);
		Assert.Contains("Cat: A fine bottle of vodka.", play.Type("look I.Vodka"));
		List<string> talk = play.Type("use Barman");
		// Santa Monica follows the boss option directly, so the drinking option is gone from the
		// first talk.
		Assert.Equal(new[] { "  1. I'm looking for your boss.", "  2. Tell me about Santa Monica." }, Play.Offered(talk).GetRange(0, 2));
	}

	[Fact]
	public void BernardThungAsksForTheCdRomAndTakesIt()
	{
		Play play = Play.At("Chloe", "Silo");
		// This first talk grants BernardThung_3 before any option is chosen.
		Assert.Contains("BernardThung: Look who finally made it. Thought you'd never find me, huh?", play.Type("use BernardThung"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.BernardThung_3));
		List<string> thung = play.Type("1");
		// The next three answers are each option 1, and they lead to the promise that grants the
		// Data quest.
		Assert.Equal("  1. I need to go to that warehouse for Mercurius.", Play.Offered(thung)[0]);
		Assert.Equal("  1. Can you get me there?", Play.Offered(play.Type("1"))[0]);
		Assert.Equal("  1. You can trust me. I'll do it.", Play.Offered(play.Type("1"))[0]);
		Assert.Contains("BernardThung: Excellent! Come back when you've found the CD-ROM.", play.Type("1"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Data));
		// With Data held, a new talk opens with another first option; answer 4 then leaves before
		// the CD-ROM is handed over.
		Assert.Equal("  1. Do you really live in this silo?", Play.Offered(play.Type("use BernardThung"))[0]);
		play.Type("4");
		// The CD-ROM is added by hand, then selected and given by using Bernard.
		I.CdRom.Add();
		play.Type("use CdRom");
		Assert.Contains("BernardThung: There's a cab waiting for you in main street. It will take you to the place.", play.Type("use BernardThung"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Data_2));
		// Giving it grants Data_2 and sets IsTaxi on the Main Street room script.
		Assert.True(R.MainStreet.GetScript<RoomMainStreet>().IsTaxi);
	}

	[Fact]
	public void BullockAsksForAWrenchAndGasAndIsHappyWithBoth()
	{
		Play play = Play.At("Chloe", "Parking");
		Assert.Contains("Bullock: Hey, you! Can you help me?", play.Type("use Bullock"));
		// Answer 1 brings the request for gas and the Bullock quest in the same step.
		List<string> help = play.Type("1");
		Assert.Contains("Bullock: Also, I need some gas for the ride.", help);
		Assert.Equal("  1. Why are you leaving Santa Monica?", Play.Offered(help)[0]);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Bullock));
		play.Type("4");
		I.Wrench.Add();
		I.CanOfGas.Add();
		// Bullock wants two things: after the wrench alone Bullock_3 is still missing, and only
		// the gas grants it.
		Assert.Contains("Bullock: Thanks! That's precisely what I needed!", play.Type("use Wrench", "use Bullock"));
		Assert.False(Play.Globals.HasQuest(GlobalScript.Quests.Bullock_3));
		Assert.Contains("Bullock: Yeah! Thanks a lot!", play.Type("use CanOfGas", "use Bullock"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Bullock_3));
	}

	[Fact]
	public void ClaireAsksForHelpWithDennisAndThanksWhenItIsDone()
	{
		Play play = Play.At("Chloe", "MainStreet");
		Assert.Contains("Claire: Good night, honey. Looking for a date?", play.Type("use Claire"));
		// Each answer 2 goes one level deeper, and the second option changes at each level until
		// it offers help with Dennis.
		Assert.Equal("  2. Tell me about your work.", Play.Offered(play.Type("2"))[1]);
		Assert.Equal("  2. Tell me about your pimp.", Play.Offered(play.Type("2"))[1]);
		Assert.Equal("  2. Maybe I could help you with Dennis.", Play.Offered(play.Type("2"))[1]);
		Assert.Contains("Claire: Or break him a bone or two. Either way is fine to me.", play.Type("2"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Claire));
		play.Type("3");
		// Claire_2 is granted by hand instead of dealing with Dennis, so the next talk offers the
		// line saying it is done.
		Play.Globals.AddQuest(GlobalScript.Quests.Claire_2);
		List<string> again = play.Type("use Claire");
		Assert.Contains("  2. It's done. Dennis won't bother you anymore.", again);
		Assert.Contains("Claire: Thank you! You're a lifesaver!", play.Type("2"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Claire_3));
	}

	[Fact]
	public void CookLendsHisKnifeForSomeLettuce()
	{
		Play play = Play.At("Chloe", "Diner");
		// The Juliette quest is held before the talk, and the knife request below is reached with
		// it in place.
		Play.Globals.AddQuest(GlobalScript.Quests.Juliette);
		Assert.Contains("Cook: O sole mio! What can I do for you?", play.Type("use Cook"));
		// Answers 1, 1 and another 1 reach the knife request, and option 3 of the following list
		// yields the knife.
		play.Type("1", "1");
		Assert.Equal("  1. I need to borrow a knife.", Play.Offered(play.Type("1"))[0]);
		Assert.Equal("  3. Maybe you can cut some lettuce instead.", Play.Offered(play.Type("1"))[2]);
		List<string> knife = play.Type("3");
		Assert.Contains("(item gained: Knife)", knife);
		// No option follows the knife, and the Knife option of TalkToCook is marked Used.
		Assert.Empty(Play.Offered(knife));
		Assert.True(D.TalkToCook.GetOption("Knife").Used);
	}

	[Fact]
	public void CooperWantsBooksAndReadsAllThree()
	{
		Play play = Play.At("Chloe", "Beach");
		Assert.Contains("Cooper: Aw man! Did you know we all have to live only by night?", play.Type("use Cooper"));
		// Answers 1 and 1 bring the request for reading and the Cooper quest; answer 2 leaves.
		play.Type("1");
		Assert.Contains("Cooper: Would you bring me something interesting to read? Maybe it's time to finish my philosophy studies.", play.Type("1"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Cooper));
		play.Type("2");
		I.Book1.Add();
		I.Book2.Add();
		I.Book3.Add();
		// The books are given one at a time, each followed by using Cooper, and only the third
		// brings the closing line and Cooper_4.
		play.Type("use Book1", "use Cooper", "use Book2", "use Cooper");
		Assert.Contains("Cooper: Nice! I have so much to read!", play.Type("use Book3", "use Cooper"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Cooper_4));
	}

	[Fact]
	public void DennisSellsAstroliteAndLetsClaireGoAtTheSightOfABat()
	{
		Play play = Play.At("Chloe", "BeachHouseInterior");
		Assert.Contains("Dennis: Are we clear?", play.Type("use Dennis"));
		// Option 1 twice reaches the Astrolite line, and answers 1 and 3 then buy it.
		Assert.Equal("  1. What do you have for sale?", Play.Offered(play.Type("1"))[0]);
		Assert.Equal("  1. I'm here for the Astrolite.", Play.Offered(play.Type("1"))[0]);
		R.BeachHouseInterior.GetHotspot("Astrolite").Clickable = false; // as the room has it until Dennis sells it
		play.Type("1", "3");
		// After the purchase the Astrolite hotspot is clickable again.
		Assert.True(((Hotspot)R.BeachHouseInterior.GetHotspot("Astrolite")).Clickable);
		// With the Claire quest held, threatening Dennis with the bat grants Claire_2.
		Play.Globals.AddQuest(GlobalScript.Quests.Claire);
		I.BaseballBat.Add();
		Assert.Contains("Dennis: Okay, okay! I'll stop! Just don't hurt me! Please!", play.Type("use BaseballBat", "use Dennis"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Claire_2));
		// Afterwards Dennis no longer offers the question about Claire.
		Assert.DoesNotContain("  3. Do you know Claire?", play.Type("use Dennis"));
	}

	[Fact]
	public void DetectiveLetsThePlayerHelpWithTheInvestigation()
	{
		Play play = Play.At("Chloe", "Apartment102");
		Assert.Contains("Detective: Hey! What do yo think you're doing here? This is a crime scene!", play.Type("use Detective"));
		// Answer 1 leads into the investigation, and its second option asks about the current
		// state.
		List<string> party = play.Type("1");
		Assert.Contains("Detective: Quit the bullshit and join the freaking party.", party);
		Assert.Equal("  2. What's the current state of the investigation?", Play.Offered(party)[1]);
		List<string> state = play.Type("2");
		// The three follow-ups are compared by position, and answer 3 then lists the victim as the
		// third choice.
		Assert.Equal(new[] { "  1. What are you doing here?", "  2. Which clues?", "  3. What can I do to help?" }, Play.Offered(state).GetRange(0, 3));
		Assert.Equal("  3. Tell me about the victim.", Play.Offered(play.Type("3"))[2]);
	}

	[Fact]
	public void DoctorPrescribesLaxativesToAVampire()
	{
		Play play = Play.At("Chloe", "HospitalOffice");
		Assert.Contains("Doctor: Hi, my name's doctor Smith.", play.Type("use Doctor"));
		// Option 1 and then 4 twice lead to the laxatives, after which D.Current is null.
		Assert.Equal("  4. My heart has stopped.", Play.Offered(play.Type("1"))[3]);
		Assert.Equal("  4. I might be a vampire, doc.", Play.Offered(play.Type("4"))[3]);
		Assert.Contains("(item gained: Laxatives)", play.Type("4"));
		Assert.Null(D.Current);
		// A second talk greets differently and offers the question about killing with laxatives as
		// option 4.
		List<string> again = play.Type("use Doctor");
		Assert.Contains("Doctor: Hi, again. How can I help you?", again);
		Assert.Contains("  4. Can I kill a human with laxatives?", again);
	}

	[Fact]
	public void DogBarksAndRunsAwayForASteakOnceFree()
	{
		Play play = Play.At("Cat", "MainStreet");
		// Cat plays this one; merely opening the talk grants the Dog quest.
		List<string> bark = play.Type("use Dog");
		Assert.Contains("Dog: BARK! BARK! BARK!", bark);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Dog));
		Assert.Equal("  1. Hey doggy, gimme your paw.", Play.Offered(bark)[0]);
		Assert.Contains("Cat: I understand, you can't move freely.", play.Type("1"));
		// Answer 3 leaves, a new talk offers the goodbye as the third option, and the next 3
		// leaves again.
		Assert.Equal("  3. Goodbye, doggy!", Play.Offered(play.Type("3", "use Dog"))[2]);
		play.Type("3");
		I.Steak.Add();
		// The steak is refused while the leash still holds the dog.
		Assert.Contains("Cat: The leash is tightly tied to the dog. He won't go anywhere until it's free.", play.Type("use Steak", "use Dog"));
		I.BigScissors.Add();
		// Cutting the leash with the big scissors before giving the steak sets DogIsGone and
		// grants Dog_1.
		play.Type("right", "use BigScissors", "use Leash", "use Steak", "use Dog");
		Assert.True(R.MainStreet.GetScript<RoomMainStreet>().DogIsGone);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Dog_1));
	}

	[Fact]
	public void DoomsayerPreachesAndHandsOutAPamphlet()
	{
		Play play = Play.At("Chloe", "SecondStreet");
		List<string> doom = play.Type("use Doomsayer");
		Assert.Contains("Doomsayer: Every second takes us closer to final judgment before the Demon Father!", doom);
		Assert.Equal("  1. What are you talking about?", Play.Offered(doom)[0]);
		// Options 1 and then 3 lead to the pamphlet request as option 4.
		Assert.Equal("  3. Do you really believe in the stuff that you're saying?", Play.Offered(play.Type("1"))[2]);
		Assert.Equal("  4. That sounds hideously reassuring. Give me a pamphlet.", Play.Offered(play.Type("3"))[3]);
		Assert.Contains("(item gained: DiabolicPropaganda)", play.Type("4"));
		// Choosing it marks the Pamphlet option of TalkToDoomsayer as used.
		Assert.True(D.TalkToDoomsayer.GetOption("Pamphlet").Used);
	}

	[Fact]
	public void DorisGivesLillysThingsToTheOneLookingForHer()
	{
		Play play = Play.At("Chloe", "Diner");
		// The Elliot quest is held before the talk, and with it Doris offers the question about
		// Lilly as option 2.
		Play.Globals.AddQuest(GlobalScript.Quests.Elliot);
		List<string> first = play.Type("use Doris");
		Assert.Contains("Doris: What can I get you, honey?", first);
		Assert.Equal(new[] { "  1. Do you run this place?", "  2. I'm looking for a girl called Lilly." }, Play.Offered(first).GetRange(0, 2));
		Assert.Equal("  1. She was last seen here in one of your booths.", Play.Offered(play.Type("2"))[0]);
		// The answer about the booth hands over both the car keys and the photo and grants
		// Elliot_3.
		List<string> stuff = play.Type("1");
		Assert.Contains("(item gained: LilysCarKeys)", stuff);
		Assert.Contains("(item gained: LilysPhoto)", stuff);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Elliot_3));
		// The question about Lilly is already gone from the same output.
		Assert.DoesNotContain("  2. I'm looking for a girl called Lilly.", stuff);
	}

	[Fact]
	public void ElliotAsksToFindLillyAndThanksForHerThings()
	{
		Play play = Play.At("Chloe", "Beach");
		Assert.Contains("Elliot: I'm sorry, now it's not a good time for talking...", play.Type("use Elliot"));
		// Each answer 2 goes one level deeper until the offer to find Lilly grants the Elliot
		// quest.
		Assert.Equal("  2. Why don't you go searching for her?", Play.Offered(play.Type("2"))[1]);
		Assert.Equal("  2. Maybe I can help you to find Lilly.", Play.Offered(play.Type("2"))[1]);
		Assert.Equal("  2. Tell me more about Lilly.", Play.Offered(play.Type("2"))[1]);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Elliot));
		play.Type("3");
		I.LilysPhoto.Add();
		I.LilysDiary.Add();
		// The photo goes first, and only after the diary does Elliot give thanks and grant
		// Elliot_4.
		play.Type("use LilysPhoto", "use Elliot");
		Assert.Contains("Elliot: But thanks, mate, I owe you big time. I'll never forget it.", play.Type("use LilysDiary", "use Elliot"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Elliot_4));
	}

	[Fact]
	public void ExorcistTalksOnlyOnRosesQuestAndLeavesForTheDiabolicalBible()
	{
		Play play = Play.At("Chloe", "Diner");
		// Without the Rose quest Chloe declines, and D.Current stays null.
		Assert.Contains("Chloe: I don't want to disturb the clientele.", play.Type("use Exorcist"));
		Assert.Null(D.Current);
		Play.Globals.AddQuest(GlobalScript.Quests.Rose);
		// With Rose held the Exorcist talks, and answer 1 grants Rose_1; answer 4 then leaves.
		Assert.Contains("Exorcist: Good evening, my child. My name is Joachim. How may I help you?", play.Type("use Exorcist"));
		Assert.Equal("  1. I want to make a confession.", Play.Offered(play.Type("1"))[0]);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Rose_1));
		play.Type("4");
		I.OldDiabolicalBible.Add();
		// The bible grants Rose_2 and takes the Exorcist out of the room.
		Assert.Contains("Exorcist: This is indeed a solid sign of demonic activity! I have to report to the Vatican!", play.Type("use OldDiabolicalBible", "use Exorcist"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Rose_2));
		Assert.False(C.Exorcist.VisibleInRoom);
	}

	[Fact]
	public void GothGirlGivesASampleOfVampiresKiss()
	{
		Play play = Play.At("Ash", "MadhouseClub");
		// Ash has the Barman quest before the talk, and with it three answers 3 reach exactly
		// three Vampire's Kiss options.
		Play.Globals.AddQuest(GlobalScript.Quests.Barman);
		Assert.Contains("GothGirl: Hey!", play.Type("use GothGirl"));
		play.Type("3", "3", "3");
		List<string> kiss = play.Type("3");
		Assert.Equal(new[] { "  1. Can you get me some Vampire's Kiss?", "  2. The barman has told me that there's a new drug in town.", "  3. I can give you a real Vampire's Kiss." }, Play.Offered(kiss));
		// Option 1 opens a list whose third choice asks for a sip, and taking it gains the vial
		// and grants Barman_1.
		Assert.Equal(new[] { "  1. How you doing?", "  2. What's your opinion about the Madhouse Club?", "  3. What if you give me a little sip of your Vampire's Kiss?" }, Play.Offered(play.Type("1")).GetRange(0, 3));
		Assert.Contains("(item gained: VialOfBlood)", play.Type("3"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Barman_1));
	}

	[Fact]
	public void HomelessDougWantsThreeBottlesOfVodka()
	{
		Play play = Play.At("Chloe", "MainStreet");
		Assert.Contains("HomelessDoug: Spare some change?", play.Type("use HomelessDoug"));
		Assert.Equal("  1. There's a lot of stuff in your cart. Do you really need all those things?", Play.Offered(play.Type("1"))[0]);
		play.Type("1");
		Assert.Contains("HomelessDoug: Russian vodka bottles. They represent the end of the cold war and the triumph of capitalism.", play.Type("1"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Vodka));
		play.Type("3");
		// Three bottles are added at once. The chain gives two of them and selects the third,
		// which the next call hands over.
		I.Vodka.Add(3);
		play.Type("use Vodka", "use HomelessDoug", "use Vodka", "use HomelessDoug", "use Vodka");
		List<string> third = play.Type("use HomelessDoug");
		// The third bottle brings the red herring and Vodka_4 and leaves no Vodka owned.
		Assert.Contains("(item gained: RedHerring)", third);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Vodka_4));
		Assert.False(I.Vodka.Owned);
	}

	[Fact]
	public void JackAsksForSkillBooksAndTakesThem()
	{
		Play play = Play.As("Chloe");
		Assert.Contains("Jack: Hey kiddo, my name's Jack. Delacroix sent me to help you settle in your new apartment.", play.Type("use Jack"));
		// The camera zoom is 1.5 during the talk with Jack and back to 1 once it ends with no
		// option left.
		Assert.Equal(1.5f, ((QuestCamera)QuestScript.Camera).Zoom);
		Assert.Equal("  2. What am I supposed to do now?", Play.Offered(play.Type("1"))[1]);
		Assert.Equal("  2. Can I help you with something?", Play.Offered(play.Type("2"))[1]);
		// Answers 1, 2 and 2 reach his request, the next 1 offers to help, and the final 1 accepts
		// it and grants SkillBooks.
		play.Type("2");
		Assert.Equal("  1. Of course! I'll do my best.", Play.Offered(play.Type("1"))[0]);
		List<string> accepted = play.Type("1");
		Assert.Contains("Jack: Great! Just bring me the books and I'll tell you if they're the ones I'm looking for.", accepted);
		Assert.Empty(Play.Offered(accepted));
		Assert.Equal(1f, ((QuestCamera)QuestScript.Camera).Zoom);
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.SkillBooks));
		// A new talk no longer offers help; answer 2 leaves before the steal book is given.
		Assert.DoesNotContain("  2. Can I help you with something?", play.Type("use Jack"));
		play.Type("2");
		I.SkillBookSteal.Add();
		// The book for stealing is accepted and grants SkillBooks_3.
		Assert.Contains("Jack: That's the real deal! Looking forward to reading that one. Thank you!", play.Type("use SkillBookSteal", "use Jack"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.SkillBooks_3));
	}

	[Fact]
	public void JayHandsOverTheHackingBookAfterThreeTalks()
	{
		Play play = Play.At("Chloe", "BeachHouseInterior");
		Assert.Contains("Jay: Hey, wassup!", play.Type("use Jay"));
		// The first talk ends after answer 2, and each new talk offers a deeper second option
		// until the third yields the hacking book.
		Assert.Contains("Jay: Yeah, I like it too.", play.Type("2"));
		Assert.Null(D.Current);
		Assert.Equal("  2. Do you know much about computers?", Play.Offered(play.Type("use Jay"))[1]);
		play.Type("2");
		Assert.Equal("  2. Would you teach me to hack into computers?", Play.Offered(play.Type("use Jay"))[1]);
		Assert.Contains("(item gained: SkillBookHack)", play.Type("2"));
	}

	[Fact]
	public void JimmyJohnsonTradesHisWatchForAKiss()
	{
		Play play = Play.At("Chloe", "MainStreet");
		Assert.Contains("JimmyJohnson: Excuse me, are you the so-called black-market peddler?", play.Type("use JimmyJohnson"));
		List<string> jimmy = play.Type("2");
		Assert.Contains("JimmyJohnson: My name's Jimmy. Jimmy Johnson, attorney-at-law.", jimmy);
		// Chloe has the seduction skill and is offered the watch trade as the second option.
		Assert.Equal(new[] { "  1. Let's get down to business. What can I hit you with, my friend?", "  2. (Seduction) I love your watch. Trade it for a kiss?" }, Play.Offered(jimmy).GetRange(0, 2));
		play.Type("2");
		// Answers 2 and 1 trade the watch, and the trade is not offered again.
		Assert.Contains("(item gained: GoldenWatch)", play.Type("1"));
		Assert.DoesNotContain("  2. (Seduction) I love your watch. Trade it for a kiss?", play.Type("use JimmyJohnson"));
	}

	// The skill choices: each skill opens its four lines, and any of them wins what the skill is for.
	[Theory]
	[InlineData("Matt", "Parking", null, "use Alpha;1;2;2", "BeachIsOpen")]
	[InlineData("Gianna", "MadhouseClub", "Vodka", "use Barman;4;use SkillBribe;use Barman;3", "Vodka_2")]
	[InlineData("Ash", "BeachHouseInterior", "Claire", "use Dennis;1;4;2", "Claire_2")]
	[InlineData("Matt", "BeachHouseInterior", "Claire", "use Dennis;1;4;3", "Claire_2")]
	[InlineData("Gianna", "BeachHouseInterior", "Claire", "use Dennis;1;4;use SkillBribe;use Dennis;4", "Claire_2")]
	[InlineData("Matt", "SecondStreet", "Barman", "use Doomsayer;2;1", "DiabolicPropaganda")]
	[InlineData("Chloe", "MadhouseClub", "Barman", "use GothGirl;4;2", "Barman_1")]
	[InlineData("Ash", "MainStreet", null, "use JimmyJohnson;1;1;4", "GoldenWatch")]
	public void EachSkillChoiceWinsItsPrize(string character, string room, string quest, string lines, string prize)
	{
		// Each row names a player, a room, an optional quest, the commands joined by semicolons,
		// and the prize to check.
		Play play = Play.At(character, room);
		if (quest != null)
			Play.Globals.AddQuest(System.Enum.Parse<GlobalScript.Quests>(quest));
		List<string> said = play.Type(lines.Split(';'));
		// No line may start with either prefix; the title screen answers "There is no" for a name
		// with nothing to use, so a misspelt step fails here.
		Assert.DoesNotContain(said, line => line.StartsWith("There is no") || line.StartsWith("Choose an option"));
		// The prize is checked one of three ways: BeachIsOpen on the Parking script, a name that
		// parses as a quest, and otherwise an owned item. For example, Vodka_2 parses and is
		// checked as a held quest.
		if (prize == "BeachIsOpen")
			Assert.True(R.Parking.GetScript<RoomParking>().BeachIsOpen);
		else if (System.Enum.TryParse(prize, out GlobalScript.Quests won))
			Assert.True(Play.Globals.HasQuest(won));
		else
			Assert.True(Play.E.GetInventory(prize).Owned);
	}

	// Options hidden to offer a sub-choice come back as they were, less those switched off forever meanwhile.
	[Fact]
	public void LoadLastVisibleOptionsBringsBackTheSavedOptionsButNotThoseOffForever()
	{
		Play play = Play.At("Chloe", "MadhouseClub");
		// With the Vodka quest held, option 2 opens exactly four drink choices.
		Play.Globals.AddQuest(GlobalScript.Quests.Vodka);
		play.Type("use Barman");
		List<string> drinks = play.Type("2");
		Assert.Equal(new[] { "  1. Pour me a bloody drink, if you catch my drift.", "  2. I want a bottle of your finest vodka.", "  3. What do you have?", "  4. On second thought, I'm not drinking tonight." }, Play.Offered(drinks));
		// Backing out with 4 brings back the earlier list, with drinking between the boss and
		// Santa Monica.
		List<string> back = play.Type("4");
		Assert.Equal(new[] { "  1. I'm looking for your boss.", "  2. Let's talk about drinking.", "  3. Tell me about Santa Monica." }, Play.Offered(back).GetRange(0, 3));
		// Answers 2, 2, 3, 3, 3, 3 and a final 3 go through the drink choices until the vodka is
		// gained and D.Current is null.
		play.Type("2", "2", "3", "3", "3", "3");
		List<string> vodka = play.Type("3");
		Assert.Contains("(item gained: Vodka)", vodka);
		Assert.Null(D.Current);
		// The drinking option is gone from a new talk, and switching Drinks on still leaves it
		// hidden.
		List<string> after = play.Type("use Barman");
		Assert.Equal("  1. I'm looking for your boss.", Play.Offered(after)[0]);
		Assert.DoesNotContain("  2. Let's talk about drinking.", after);
		D.TalkToBarman.OptionOn("Drinks");
		Assert.False(((DialogOption)D.TalkToBarman.GetOption("Drinks")).Visible);
	}
}
