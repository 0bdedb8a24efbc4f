// Starts the game in room Title and plays it from typed lines (see Host).
using System;

public static class Program
{
	public static void Main()
	{
		Host host = new Host();
		Console.WriteLine("Bloodlust: Santa Monica. Commands: " + Host.Commands);
		host.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected)
				Console.WriteLine("> " + line);
			if (!host.Execute(line))
				break;
		}
	}
}
