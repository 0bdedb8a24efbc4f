using System.Collections.Generic;
using PowerTools.Quest;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// A game started as the example starts it, played by typed lines; keeps every printed line.
public class Play
{
	public readonly List<string> Lines = new List<string>();
	public readonly Host Host;

	public Play()
	{
		// Every printed line lands in Lines, so Type can cut out just what one call printed.
		Host = new Host(Lines.Add);
		Host.Start();
	}

	public static PowerQuest E { get { return PowerQuest.Get; } }
	public static GlobalScript Globals { get { return QuestScript.Globals; } }

	/// Types the lines and returns what they printed.
	public List<string> Type(params string[] lines)
	{
		// Lines printed before this call are skipped. With 10 lines before and 13 after,
		// GetRange(10, 3) returns the three new ones.
		int start = Lines.Count;
		foreach (string line in lines)
			Host.Execute(line);
		return Lines.GetRange(start, Lines.Count - start);
	}

	/// A new game as character NAME, through Title, CharacterSelection, Disclaimer and Intro, ending in Apartment101.
	public static Play As(string character)
	{
		Play play = new Play();
		play.Type("use NewGame", "use " + character, "click", "click");
		return play;
	}

	/// A new game as CHARACTER, moved to ROOM.
	public static Play At(string character, string room)
	{
		Play play = As(character);
		E.GetRoom(room).Active = true;
		return play;
	}

	/// The options offered among the lines, as the player reads them.
	public static List<string> Offered(List<string> lines)
	{
		// An option reads as two spaces, a number and its text, for example "  1. Leave Santa
		// Monica forever.".
		return lines.FindAll(line => line.StartsWith("  ") && char.IsDigit(line[2]));
	}

	/// Gives the item unless it is owned already (the inventory bar's icons are owned from the start).
	public static void Own(IInventory item)
	{
		if (!item.Owned)
			item.Add();
	}
}
