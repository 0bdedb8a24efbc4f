/*
 * Plays the dialog trees for hacking the computers in several rooms, and for the first meeting
 * with two street characters. It checks the options offered, the lines spoken, and the dialog and
 * quest state left behind. Play.At puts a character in a room, Type feeds option numbers, and
 * Play.Offered picks the numbered option lines out of the output. Each hacked computer reveals a
 * matching option on HackBernardThungPc, whose owner objects until the Hacking quest is held. The
 * intro dialog has one correct excuse, held in DialogNosferatuIntro.correct_option, so the tests
 * read it instead of fixing an option number.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PowerScript;
using PowerTools.Quest;
using Xunit;

/// Hacking the computers (job 11) and the Nosferatu intro of Jess and Stuart (job 12).
public class HackAndNosferatuTests
{
	[Fact]
	public void AHackerGetsIntoTheBailbondsPcAndItsFilesForThung()
	{
		// Stuart has the hacking skill, so option 5 is the hack instead of a random password.
		Play play = Play.At("Stuart", "Bailbonds");
		List<string> pc = play.Type("use Pc");
		Assert.Contains("Stuart: A fairly old 45 Megahertz PC terminal. It's dusty and clunky.", pc);
		Assert.Equal(new[] { "  1. Try Crime-Buster.", "  2. Try Crime-Crusher.", "  3. Try Crime-Killer.", "  4. Try another password.", "  5. (Hack) Hack the password.", "  6. Turn off the PC." }, Play.Offered(pc));
		List<string> hack = play.Type("5");
		Assert.Contains("Stuart: Let me put my hacking skills to the test...", hack);
		Assert.Equal(new[] { "  1. Look at the files.", "  2. Turn off the PC." }, Play.Offered(hack));
		Assert.Contains("Stuart: There're a lot of criminal files in this database.", play.Type("1"));
		// Looking at the files reveals the matching password option on Thung's PC.
		Assert.True(((DialogOption)D.HackBernardThungPc.GetOption("Killpatrick")).Visible);
		play.Type("2");
		// Turning off the PC ends the dialog, so no tree is current.
		Assert.Null(D.Current);
		// Once the PC is hacked, using it again skips the password menu.
		Assert.Equal(new[] { "  1. Look at the files.", "  2. Turn off the PC." }, Play.Offered(play.Type("use Pc")));
	}

	// What each other computer yields to a hacker, and the password it adds to Bernard Thung's PC.
	[Theory]
	[InlineData("NoirGallery", "Pc", null, "7", "Stuart: This file contains private information about the gallery and their artists.", "NoirGallery")]
	[InlineData("SuitesCarlton", "Laptop", null, "1", "Stuart: Here's the code to open the safe.", "Carlton")]
	[InlineData("BeachHouseInterior", "Pc", null, "2", "Stuart: Here's the code to open the safe.", "Jay")]
	[InlineData("MadhouseOffice", "Laptop", "Tess_3", "2", "Stuart: There's a diary of Juliette's most recent private activities.", "Juliette")]
	[InlineData("MadhouseOffice", "Pc", "Tess_3", "1", "Stuart: There's a log of Tess' most private financial activities.", "Tess")]
	public void EachComputerYieldsItsFilesToAHacker(string room, string computer, string quest, string hack, string files, string password)
	{
		Play play = Play.As("Stuart");
		// The Madhouse cases first add Tess_3; the quest name is parsed into GlobalScript.Quests.
		if (quest != null)
			Play.Globals.AddQuest(System.Enum.Parse<GlobalScript.Quests>(quest));
		Play.E.GetRoom(room).Active = true;
		// The hack choice has a different number on each computer, while the files sit under
		// option 1 after it.
		play.Type("use " + computer, hack);
		Assert.Contains(files, play.Type("1"));
		Assert.True(((DialogOption)D.HackBernardThungPc.GetOption(password)).Visible);
	}

	[Fact]
	public void WithoutTheSkillWrongPasswordsFailAndTheRightOneGetsIn()
	{
		Play play = Play.At("Chloe", "Bailbonds");
		// Without the skill, option 5 offers a random password instead of the hack.
		List<string> pc = play.Type("use Pc");
		Assert.Equal("  5. Try a random password.", Play.Offered(pc)[4]);
		Assert.DoesNotContain("  5. (Hack) Hack the password.", pc);
		// A wrong fixed password still gives the hacking line, but no "Password:" line, and ends
		// in a failure line.
		List<string> wrong = play.Type("2");
		Assert.Contains("Chloe: Let me put my hacking skills to the test...", wrong);
		Assert.DoesNotContain(wrong, line => line.StartsWith("Chloe: Password: "));
		Assert.Contains(wrong, line => line.Contains("password!") || line.Contains("password."));
		List<string> random = play.Type("5");
		// A random password is 6 to 10 letters or digits, and the menu stays at six options.
		Assert.Contains(random, line => Regex.IsMatch(line, "^Chloe: Password: [a-zA-Z0-9]{6,10}$"));
		Assert.Equal(6, Play.Offered(random).Count);
		// Option 4 is the right password; it opens the files menu and marks Pass4 as used.
		Assert.Equal(new[] { "  1. Look at the files.", "  2. Turn off the PC." }, Play.Offered(play.Type("4")));
		Assert.True(D.HackBailbondsPc.GetOption("Pass4").Used);
	}

	[Fact]
	public void CarltonsLaptopOffersPasswordsFromTheCluesFound()
	{
		Play play = Play.At("Jess", "SuitesCarlton");
		// Before any clue is found, the laptop offers only a random password and turning off.
		Assert.Equal(new[] { "  1. Try a random password.", "  2. Turn off the laptop." }, Play.Offered(play.Type("use Laptop")));
		// Option 2 turns the laptop off; the cabinet clue then adds the Sherlock Holmes password
		// as option 1.
		play.Type("2", "use Cabinet");
		Assert.Equal("  1. Try a password from the Sherlock Holmes books.", Play.Offered(play.Type("use Laptop"))[0]);
		// The minibar and the diary add a second clue, so option 3 tries both together; choosing
		// it and then option 1 opens the files.
		play.Type("3", "use Minibar", "use CarltonDiary");
		List<string> both = play.Type("use Laptop");
		Assert.Equal("  3. Try Sherlock Holmes and 65 together.", Play.Offered(both)[2]);
		Assert.Contains("Jess: Here's the code to open the safe.", play.Type("3", "1"));
		Assert.True(((DialogOption)D.HackBernardThungPc.GetOption("Carlton")).Visible);
	}

	[Fact]
	public void ThungsPcTakesTheSixPasswordsThenTheSpyware()
	{
		Play play = Play.At("Chloe", "Silo");
		// Five trees marked hacked plus the Carlton option give the six passwords without playing
		// each hack.
		foreach (IDialogTree hacked in new[] { D.HackJayPc, D.HackBailbondsPc, D.HackNoirGalleryPc, D.HackJulietteLaptop, D.HackTessPc })
			hacked.GetOption("Hack").Used = true;
		D.HackBernardThungPc.OptionOn("Carlton");
		// Without the Hacking quest the owner stops the player.
		Assert.Contains("BernardThung: Hey! Don't touch my PC!", play.Type("use Pc"));
		Play.Globals.AddQuest(GlobalScript.Quests.Hacking);
		List<string> pc = play.Type("use Pc");
		Assert.Equal(8, Play.Offered(pc).Count);
		// Choosing option 2 five times adds five passwords, and the sixth choice adds the last one
		// and the Hacking_1 step.
		Assert.Contains("Chloe: Okay, one more password in the system.", play.Type("2", "2", "2", "2", "2"));
		Assert.Contains("Chloe: That was the last password! Time to re-install the spyware.", play.Type("2"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Hacking_1));
		Assert.Contains("Chloe: The screen says that there are 6 of 6 passwords successfully added.", play.Type("1"));
		// Installing the spyware adds Hacking_2.
		Assert.Contains("Chloe: And... it's done!", play.Type("2"));
		Assert.True(Play.Globals.HasQuest(GlobalScript.Quests.Hacking_2));
	}

	[Fact]
	public void JessFrightensDougAndTheRightExcuseStartsHisTalk()
	{
		Play play = Play.At("Jess", "MainStreet");
		// Using Doug starts the intro, which frightens him and offers four excuses.
		List<string> fright = play.Type("use HomelessDoug");
		Assert.StartsWith("HomelessDoug: ", fright.Find(line => line.StartsWith("HomelessDoug")));
		Assert.Equal(4, Play.Offered(fright).Count);
		Assert.Same(D.NosferatuIntro, D.Current);
		// correct_option counts from zero while the options are named from 1, hence the added one.
		int correct = D.NosferatuIntro.GetScript<DialogNosferatuIntro>().correct_option + 1;
		string excuse = ((DialogOption)D.NosferatuIntro.GetOption(correct.ToString())).Text;
		Assert.Contains("  " + correct + ". " + excuse, fright);
		List<string> talk = play.Type(correct.ToString());
		Assert.Contains("Jess: " + excuse, talk);
		Assert.Contains("HomelessDoug: Spare some change?", talk);
		Assert.Equal("  1. Sure, let me see what I have.", Play.Offered(talk)[0]);
		// The right excuse marks the intro done and hands over to Doug's ordinary talk tree.
		Assert.True(C.HomelessDoug.NosferatuIntroCompleted);
		Assert.Same(D.TalkToHomelessDoug, D.Current);
		play.Type("3");
		// Once the intro is done, the next talk opens with a greeting instead of a fright.
		Assert.Contains("HomelessDoug: Hey! How ya doing, friend?", play.Type("3", "use HomelessDoug"));
	}

	[Fact]
	public void AWrongExcuseEndsTheTalkAndTheNextTalkFrightensAgain()
	{
		Play play = Play.At("Stuart", "MainStreet");
		play.Type("use JimmyJohnson");
		// Any option but the correct one will do: if option 1 is correct, option 2 is chosen,
		// otherwise option 1.
		int wrong = D.NosferatuIntro.GetScript<DialogNosferatuIntro>().correct_option == 0 ? 2 : 1;
		List<string> gone = play.Type(wrong.ToString());
		// A wrong excuse ends the dialog without the follow-up line and leaves the intro flag
		// unset, so the next use frightens again.
		Assert.Empty(Play.Offered(gone));
		Assert.Null(D.Current);
		Assert.DoesNotContain("JimmyJohnson: Excuse me, are you the so-called black-market peddler?", gone);
		Assert.False(C.JimmyJohnson.NosferatuIntroCompleted);
		Assert.Equal(4, Play.Offered(play.Type("use JimmyJohnson")).Count);
		Assert.Same(D.NosferatuIntro, D.Current);
	}
}
