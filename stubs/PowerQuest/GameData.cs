// Stand-in for the PowerQuest adventure engine (PowerTools.Quest): the data its editor keeps in scenes and assets
// (the player character, where characters stand, exits' cursors, dialog options made in the editor, GUIs shown at start),
// read from the game's src/GameData.txt, one tab-separated record a line.
using System.Collections.Generic;
using System.IO;

namespace PowerTools.Quest
{
	public class GameData
	{
		public class OptionData
		{
			public string Dialog;
			public string Id;
			public bool On;
			public string Text;
		}

		public string Player = "";
		public readonly Dictionary<string, string> CharacterRooms = new Dictionary<string, string>();
		public readonly Dictionary<string, string> Cursors = new Dictionary<string, string>();
		public readonly List<string> VisibleGuis = new List<string>();
		public readonly List<OptionData> Options = new List<OptionData>();
		/// How a room's scene starts its hotspots ("off": disabled, "unclickable") and props ("hidden"), by "Room.Name".
		public readonly Dictionary<string, string> StartStates = new Dictionary<string, string>();

		public static GameData Load()
		{
			GameData data = new GameData();
			using (Stream stream = typeof(GameData).Assembly.GetManifestResourceStream("GameData.txt"))
			using (StreamReader reader = new StreamReader(stream))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Length == 0 || line.StartsWith("#"))
						continue;
					string[] field = line.Split('\t');
					switch (field[0])
					{
						case "player": data.Player = field[1]; break;
						case "gui": data.VisibleGuis.Add(field[1]); break;
						case "character": data.CharacterRooms[field[1]] = field[2]; break;
						case "cursor": data.Cursors[field[1] + "." + field[2]] = field[3]; break;
						case "option": data.Options.Add(new OptionData { Dialog = field[1], Id = field[2], On = field[3] == "on", Text = field[4] }); break;
						case "hotspot":
						case "prop": data.StartStates[field[1] + "." + field[2]] = field[3]; break;
					}
				}
			}
			return data;
		}

		public string HotspotCursor(string room, string hotspot)
		{
			Cursors.TryGetValue(room + "." + hotspot, out string cursor);
			return cursor ?? "Use";
		}

		public string StartState(string room, string name)
		{
			StartStates.TryGetValue(room + "." + name, out string state);
			return state;
		}
	}
}
