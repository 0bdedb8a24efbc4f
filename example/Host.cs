// The host's part: starts the game at its first room and turns typed lines into the player's mouse, keys and
// dialog choices, one action a line. What follows each action is printed by the engine stand-in.
using System;
using System.Collections.Generic;
using PowerTools.Quest;
using UnityEngine;

public class Host
{
	public const string Commands = "use NAME, look NAME (I.NAME: the item), hover NAME, click, right, N (a dialog option), key KEY[+KEY], inv, quit";

	readonly Action<string> m_output;

	public Host(Action<string> output = null)
	{
		m_output = output ?? Console.WriteLine;
	}

	static PowerQuest E { get { return PowerQuest.Get; } }

	public void Start()
	{
		PowerQuest game = new PowerQuest { Output = m_output };
		Debug.Output = m_output;
		Application.Output = m_output;
		Unity.Services.Analytics.AnalyticsService.Output = m_output;
		GameAnalyticsSDK.GameAnalytics.Output = m_output;
		game.StartGame(game.GetRoom("Title"));
	}

	/// Carries out one typed line. Returns false on quit.
	public bool Execute(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		string verb = words[0].ToLowerInvariant();
		string name = words.Length > 1 ? words[1].Trim() : null;

		if (verb == "quit")
			return false;
		if (int.TryParse(verb, out int number))
		{
			if (!E.ChooseOption(number))
				m_output("There is no option " + number + ".");
			return true;
		}
		if (verb == "inv")
		{
			List<string> owned = new List<string>();
			foreach (Inventory item in E.Items.Values)
				if (item.Owned && !E.Data.Icons.Contains(item.ScriptName))
					owned.Add(item.ScriptName + (item.Active ? " (held)" : ""));
			m_output("Items: " + (owned.Count == 0 ? "none" : string.Join(", ", owned)));
			return true;
		}
		if (verb == "key" && name != null)
		{
			List<KeyCode> keys = new List<KeyCode>();
			foreach (string part in name.Split('+'))
			{
				if (!Enum.TryParse(part.Trim(), true, out KeyCode key))
				{
					m_output("There is no key " + part.Trim() + ".");
					return true;
				}
				keys.Add(key);
			}
			KeyCode pressed = keys[keys.Count - 1];
			keys.RemoveAt(keys.Count - 1);
			E.Frame(null, pressed, keys, false, false);
			return true;
		}
		if (E.GetCurrentDialog() != null && verb != "key")
		{
			m_output("Choose an option by its number.");
			return true;
		}
		if ((verb == "click" || verb == "right") && name == null)
		{
			E.Frame(null, KeyCode.None, new KeyCode[0], verb == "click", verb == "right");
			return true;
		}
		if ((verb == "use" || verb == "look" || verb == "hover") && name != null)
		{
			IQuestClickable clickable = Find(name);
			if (clickable == null)
			{
				m_output("There is no " + name + " to click here.");
				return true;
			}
			E.Frame(clickable, KeyCode.None, new KeyCode[0], verb == "use", verb == "look");
			return true;
		}
		m_output("Unknown command: " + line.Trim() + " (" + Commands + ")");
		return true;
	}

	/// What NAME means under the mouse: a control of a visible GUI, a hotspot or prop of this room that its script
	/// handles, a character of this room, a hotspot or prop already made, or an owned item in the inventory bar while
	/// the bar is shown; I.NAME is always the bar's item.
	IQuestClickable Find(string name)
	{
		foreach (Gui gui in E.Guis.Values)
			if (gui.Visible && gui.CanClick(name))
				return gui.GetControl(name);
		bool barShown = E.GetGui("InventoryBar").Visible;
		if (name.StartsWith("I."))
			return barShown && E.Items.TryGetValue(name.Substring(2), out Inventory barItem) && barItem.Owned ? barItem : null;
		Room room = (Room)E.GetCurrentRoom();
		QuestScript script = E.FindScript("Room", room.ScriptName);
		bool hotspotHandled = E.HasMethod(script, "OnInteractHotspot" + name) || E.HasMethod(script, "OnLookAtHotspot" + name) || E.HasMethod(script, "OnUseInvHotspot" + name);
		bool propHandled = E.HasMethod(script, "OnInteractProp" + name) || E.HasMethod(script, "OnLookAtProp" + name) || E.HasMethod(script, "OnUseInvProp" + name);
		if (hotspotHandled)
			room.GetHotspot(name);
		bool hotspotOn = !room.Hotspots.TryGetValue(name, out Hotspot hotspot) || (hotspot.Enabled && hotspot.Clickable);
		bool propOn = !room.Props.TryGetValue(name, out Prop prop) || prop.Visible;
		if (hotspotHandled && hotspotOn)
			return room.GetHotspot(name);
		if (propHandled && propOn)
			return room.GetProp(name);
		if (E.Characters.TryGetValue(name, out Character character) && character.VisibleInRoom && character.Clickable)
			return character;
		if (hotspot != null && hotspotOn)
			return hotspot;
		if (prop != null && propOn)
			return prop;
		if (barShown && E.Items.TryGetValue(name, out Inventory item) && item.Owned)
			return item;
		return null;
	}
}
