/*
 * Tests run the game by typed commands and check its printed lines. The first group covers the
 * Toreador trance. It starts when Chloe enters a suites or gallery room, and each right or wrong
 * line moves its step up or down until she is freed or wakes outside. The second group leaves
 * Santa Monica by taxi through the shared LeaveByTaxi helper. It then checks the end screen and
 * the quest-dependent ending line, which sits just above the congratulations line.
 */
using System.Collections.Generic;
using PowerScript;
using Xunit;
using Quests = GlobalScript.Quests;

/// The Toreador puzzle (job 13) and the end of the game (job 14).
public class ToreadorAndEndGameTests
{
	static GlobalScript Globals { get { return Play.Globals; } }
	static DialogToreadorPuzzle Puzzle { get { return D.ToreadorPuzzle.GetScript<DialogToreadorPuzzle>(); } }

	/// The number to type for the puzzle's right line, or for a wrong one.
	static string Answer(bool right) { return ((right ? Puzzle.correct_option : (Puzzle.correct_option + 1) % 4) + 1).ToString(); }

	[Fact]
	public void ChloeStepsCloserWithEachRightLineUntilThePaintingLetsHerGo()
	{
		Play play = Play.As("Chloe");
		R.MainStreet.Active = true;
		R.MainStreet.GetHotspot("DoorSuites").Enable();
		List<string> trance = play.Type("use DoorSuites");
		// Dialog options print indented by two spaces, so four indented lines mean the four puzzle
		// choices are on screen.
		Assert.Equal(4, trance.FindAll(line => line.StartsWith("  ")).Count);
		Assert.Equal(3, Puzzle.current_step);
		// Reads the option text before answering, so the check can show that Chloe speaks exactly
		// the chosen line.
		string right = ((PowerTools.Quest.DialogOption)D.ToreadorPuzzle.GetOption(Answer(true))).Text;
		Assert.Contains("Chloe: " + right, play.Type(Answer(true)));
		Assert.Equal(4, Puzzle.current_step);
		play.Type(Answer(true));
		Assert.Equal(5, Puzzle.current_step);
		// Right lines at steps 3 and 4 keep her in the trance, and the hallway counts as visited
		// only after the line at step 5.
		Assert.DoesNotContain("SuitesHallway", Globals.visitedRooms);
		List<string> freed = play.Type(Answer(true));
		Assert.DoesNotContain(freed, line => line.StartsWith("  "));
		Assert.Null(Play.E.GetCurrentDialog());
		Assert.Contains("SuitesHallway", Globals.visitedRooms);
		R.MainStreet.Active = true;
		// A second entry after the painting let her go shows no options, so the trance does not
		// repeat.
		Assert.DoesNotContain(play.Type("use DoorSuites"), line => line.StartsWith("  "));
	}

	[Fact]
	public void AWrongLineStepsBackAndTheTranceGoesOn()
	{
		Play play = Play.As("Chloe");
		// Activating the hallway directly starts the trance at step 3, the same as the street
		// door.
		R.SuitesHallway.Active = true;
		List<string> back = play.Type(Answer(false));
		Assert.Equal(2, Puzzle.current_step);
		// After a wrong line the four choices are offered again at the lower step.
		Assert.Equal(4, back.FindAll(line => line.StartsWith("  ")).Count);
		play.Type(Answer(true));
		Assert.Equal(3, Puzzle.current_step);
		Assert.Same(D.ToreadorPuzzle, Play.E.GetCurrentDialog());
	}

	[Theory]
	[InlineData("SuitesHallway", "MainStreet")]
	[InlineData("SuitesCarlton", "MainStreet")]
	[InlineData("NoirGallery", "MainStreet")]
	[InlineData("MadhouseOffice", "SecondStreet")]
	public void AWrongLineAtTheFirstStepWakesChloeOutside(string room, string outside)
	{
		// Each pair lists a trance room and the street Chloe wakes in.
		Play play = Play.As("Chloe");
		Play.E.GetRoom(room).Active = true;
		Assert.Same(D.ToreadorPuzzle, Play.E.GetCurrentDialog());
		play.Type(Answer(false));
		// The two wrong lines take the step from 3 down to 1, and the third wrong line wakes her.
		play.Type(Answer(false));
		List<string> woken = play.Type(Answer(false));
		Assert.Contains("== " + outside + " ==", woken);
		Assert.Contains("Chloe: Oh! I lost track of time.", woken);
		Assert.Contains("Chloe: I must have lost consciousness.", woken);
		Assert.Null(Play.E.GetCurrentDialog());
		// Waking outside leaves the trance room unvisited.
		Assert.DoesNotContain(room, Globals.visitedRooms);
	}

	[Fact]
	public void OnlyChloeFallsIntoATrance()
	{
		Play play = Play.As("Ash");
		R.SuitesHallway.Active = true;
		// Ash entering the same room gets no dialog at all.
		Assert.Null(Play.E.GetCurrentDialog());
	}

	/// Shows the taxi in MainStreet and takes it out of Santa Monica.
	static List<string> LeaveByTaxi(Play play)
	{
		R.MainStreet.GetScript<RoomMainStreet>().IsTaxi = true;
		R.MainStreet.Active = true;
		// Option 1 is the "Leave Santa Monica forever" choice.
		return play.Type("use Taxi", "1");
	}

	[Fact]
	public void TheTaxiWaitsOrLeavesSantaMonicaForTheEnd()
	{
		Play play = Play.As("Chloe");
		R.MainStreet.GetScript<RoomMainStreet>().IsTaxi = true;
		R.MainStreet.Active = true;
		// Option 2 declines the ride, and she stays in MainStreet with no dialog open.
		List<string> wait = play.Type("use Taxi", "2");
		Assert.Contains("Chloe: I have the strong feeling that if I enter this taxi I will never come back to Santa Monica.", wait);
		Assert.Contains("  1. Leave Santa Monica forever.", wait);
		Assert.Contains("Chloe: Wait, I have things to do in Santa Monica.", wait);
		Assert.True(R.MainStreet.Current);
		Assert.Null(Play.E.GetCurrentDialog());
		List<string> end = play.Type("use Taxi", "1");
		int endGame = end.IndexOf("== EndGame ==");
		Assert.True(endGame > end.IndexOf("Chloe: Leave Santa Monica forever."));
		Assert.Contains("GAME OVER", end);
		// Chloe starts with no quests, so the end screen reports only 3% progress.
		Assert.Contains("Progress: 3%", end);
		Assert.Contains("Analytics event EndGame Progress=3, Character=Chloe", end);
		// The congratulations line sits two lines above the Title header.
		Assert.Equal("Congratulations! You've finished Bloodlust: Santa Monica. Thanks for playing!", end[end.IndexOf("== Title ==") - 2]);
		Assert.True(R.Title.Current);
	}

	[Theory]
	[InlineData("Painkillers", "Mercurius: After a painful night of unbearable suffering, Mercurius left Santa Monica for good.")]
	[InlineData("Painkillers Painkillers_1 Painkillers_2", "Mercurius: After all the troubles with the astrolite, Mercurius returned to the streets as fresh as new.")]
	[InlineData("Rose", "Exorcist: Father Joachim hunted down most of the vampires in Santa Monica as Rose anticipated.")]
	[InlineData("Rose Rose_1 Rose_2 Rose_3", "Rose: Rose died in a warehouse explosion. She didn't see it coming.")]
	[InlineData("Dilemma", "Juliette: The Voermann sisters never resolved their disputes. They eventually destroyed the Madhouse Club and their influence in Santa Monica.")]
	public void EachQuestTakenEndsByWhetherItWasCompleted(string quests, string ending)
	{
		Play play = Play.As("Chloe");
		// The base quest alone marks it as taken, and the numbered stages mark its later progress,
		// which turns the failure ending into the success ending.
		foreach (string quest in quests.Split(' '))
			Globals.AddQuest(System.Enum.Parse<Quests>(quest));
		List<string> end = LeaveByTaxi(play);
		// The quest ending is the line printed just before the congratulations line.
		Assert.Equal(ending, end[end.IndexOf("Congratulations! You've finished Bloodlust: Santa Monica. Thanks for playing!") - 1]);
	}

	[Theory]
	[InlineData("2", "Juliette: Without the business vision of her sister, Juliette ruined the Madhouse Club in a couple of months. It finally became a pretty successful BD&SM club fulfilling the lowest desires of all Santa Monica's VIPs.")]
	[InlineData("1", "Tess: Tess skyrocketed the finances of the Madhouse Club into a multi-million dollar emporium. She became one of the richest vampires in America.")]
	[InlineData("3", "Juliette: Juliette started a private BD&SM club fulfilling the lowest desires of all Santa Monica's VIPs.")]
	public void TheVoermannSistersEndAsThePlayerSettledTheirDilemma(string settlement, string ending)
	{
		Play play = Play.As("Ash");
		Globals.AddQuest(Quests.Tess_3);
		I.MariansDiary.Add();
		R.MadhouseOffice.Active = true;
		// Ash needs Tess_3 and Marian's diary before this choice is offered. Options "2" and "3"
		// lead to the settlement, and the settlement number picks the sisters' fate.
		List<string> dilemma = play.Type("use JulietteTess", "2", "3", settlement);
		Assert.Contains("Tess: I'll call off the feud with Bernard Thung.", dilemma);
		Assert.True(Globals.HasQuest(Quests.BernardThung_2));
		List<string> end = LeaveByTaxi(play);
		Assert.Equal(ending, end[end.IndexOf("Congratulations! You've finished Bloodlust: Santa Monica. Thanks for playing!") - 1]);
	}
}
