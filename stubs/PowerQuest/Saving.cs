// Stand-in for the PowerQuest adventure engine (PowerTools.Quest): saving, restoring and restarting the game.
// A save is a JSON file a slot in SaveFolder: the state of each engine object made so far and the fields of each
// script object, engine objects referred to by name ("Character:Jess", "Hotspot:Apartment101.Door", ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace PowerTools.Quest
{
	public partial class PowerQuest
	{
		/// The folder the saves are written to and read from.
		public static string SaveFolder = "Saves";

		string m_startRoom;
		Action m_afterFrame;

		/// <summary>
		/// Slot 1 maps to Saves/Save1.json relative to the working directory; PowerQuest keeps its
		/// saves under Application.persistentDataPath instead.
		/// </summary>
		static string SavePath(int slot) { return Path.Combine(SaveFolder, "Save" + slot + ".json"); }

		/// Writes the whole game state to the slot's file.
		public void Save(int slot, string description, Texture2D image = null)
		{
			JsonObject rooms = new JsonObject();
			foreach (Room room in m_rooms.Values)
			{
				JsonObject state = Write(room);
				state["Props"] = WriteAll(room.Props);
				state["Hotspots"] = WriteAll(room.Hotspots);
				rooms[room.ScriptName] = state;
			}
			JsonObject dialogs = new JsonObject();
			foreach (DialogTree dialog in m_dialogs.Values)
			{
				JsonObject state = Write(dialog);
				JsonArray options = new JsonArray();
				foreach (IDialogOption option in dialog.OptionList)
					options.Add(Write(option));
				state["Options"] = options;
				dialogs[dialog.ScriptName] = state;
			}
			JsonObject guis = new JsonObject();
			foreach (Gui gui in m_guis.Values)
			{
				JsonObject state = Write(gui);
				state["Controls"] = WriteAll(gui.Controls);
				guis[gui.ScriptName] = state;
			}
			JsonObject scripts = new JsonObject { ["Global"] = Write(Globals) };
			foreach (QuestScript script in m_scripts.Values)
				scripts[script.m_owner] = Write(script);
			// Only the screenshot texture's name goes into the save, not its pixels; PowerQuest's
			// save stores the image itself with the slot.
			JsonObject save = new JsonObject
			{
				["Description"] = description,
				["Image"] = image?.name,
				["Player"] = m_player,
				["Room"] = m_currentRoom,
				["Occurrences"] = JsonSerializer.SerializeToNode(m_occurrences),
				["Rooms"] = rooms,
				["Characters"] = WriteAll(m_characters),
				["Items"] = WriteAll(m_inventory),
				["Dialogs"] = dialogs,
				["Guis"] = guis,
				["Scripts"] = scripts,
			};
			Directory.CreateDirectory(SaveFolder);
			File.WriteAllText(SavePath(slot), save.ToJsonString());
			Print("(saved in slot " + slot + ": " + description + ")");
		}

		/// Reads the slot's save, if there is one, and once the frame ends puts the game in its state, the player in its room.
		public bool RestoreSave(int slot)
		{
			if (!File.Exists(SavePath(slot)))
				return false;
			JsonObject save = JsonNode.Parse(File.ReadAllText(SavePath(slot))).AsObject();
			m_afterFrame = () =>
			{
				PowerQuest game = new PowerQuest { Output = Output, m_startRoom = m_startRoom };
				game.Print("(restored slot " + slot + ": " + (string)save["Description"] + ")");
				game.Load(save);
				game.Print("== " + game.m_currentRoom + " ==");
			};
			return true;
		}

		/// Starts a new game in the first room, once the frame ends.
		public void Restart() { Restart(GetRoom(m_startRoom), null); }

		/// Starts a new game in the given room, once the frame ends.
		public void Restart(IRoom room, string function)
		{
			// The function argument is ignored here: the new game simply starts in the room,
			// whereas PowerQuest plays from the named function when restarting into a room.
			string name = room.ScriptName;
			m_afterFrame = () =>
			{
				PowerQuest game = new PowerQuest { Output = Output };
				game.Print("(restart)");
				game.StartGame(game.GetRoom(name));
				game.m_startRoom = m_startRoom;
			};
		}

		void Load(JsonObject save)
		{
			m_player = (string)save["Player"];
			m_currentRoom = (string)save["Room"];
			foreach (KeyValuePair<string, JsonNode> occurrence in save["Occurrences"].AsObject())
				m_occurrences[occurrence.Key] = (int)occurrence.Value;
			foreach (KeyValuePair<string, JsonNode> state in save["Rooms"].AsObject())
			{
				IRoom room = GetRoom(state.Key);
				Read(room, state.Value);
				foreach (KeyValuePair<string, JsonNode> prop in state.Value["Props"].AsObject())
					Read(room.GetProp(prop.Key), prop.Value);
				foreach (KeyValuePair<string, JsonNode> hotspot in state.Value["Hotspots"].AsObject())
					Read(room.GetHotspot(hotspot.Key), hotspot.Value);
			}
			foreach (KeyValuePair<string, JsonNode> state in save["Characters"].AsObject())
				Read(GetCharacter(state.Key), state.Value);
			foreach (KeyValuePair<string, JsonNode> state in save["Items"].AsObject())
				Read(GetInventory(state.Key), state.Value);
			foreach (KeyValuePair<string, JsonNode> state in save["Dialogs"].AsObject())
			{
				DialogTree dialog = (DialogTree)GetDialogTree(state.Key);
				Read(dialog, state.Value);
				dialog.OptionList.Clear();
				foreach (JsonNode saved in state.Value["Options"].AsArray())
				{
					DialogOption option = new DialogOption(null, null);
					Read(option, saved);
					dialog.OptionList.Add(option);
				}
			}
			foreach (KeyValuePair<string, JsonNode> state in save["Guis"].AsObject())
			{
				IGui gui = GetGui(state.Key);
				Read(gui, state.Value);
				foreach (KeyValuePair<string, JsonNode> control in state.Value["Controls"].AsObject())
					Read(gui.GetControl(control.Key), control.Value);
			}
			foreach (KeyValuePair<string, JsonNode> state in save["Scripts"].AsObject())
			{
				string[] owner = state.Key.Split(':');
				Read(owner.Length == 1 ? Globals : FindScript(owner[0], owner[1]), state.Value);
			}
		}

		// Fields, values and references ------------------------------------------------------------------------

		/// The instance fields of an object up to the script base class, named as their auto-properties are.
		static IEnumerable<FieldInfo> Fields(object target)
		{
			for (Type type = target.GetType(); type != typeof(object) && type != typeof(QuestScript); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return field;
		}

		static string FieldName(FieldInfo field)
		{
			return field.Name.StartsWith("<") ? field.Name.Substring(1, field.Name.IndexOf('>') - 1) : field.Name;
		}

		/// Whether a save keeps a field of the type: plain values, lists of them and, in scripts, engine objects by name.
		static bool Kept(Type type, bool script)
		{
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				return Kept(type.GetGenericArguments()[0], script);
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Vector2) || type == typeof(Texture2D))
				return true;
			return script && (typeof(IQuestClickable).IsAssignableFrom(type) || type == typeof(IRoom) || type == typeof(IDialogTree)
				|| type == typeof(IGui) || typeof(Component).IsAssignableFrom(type));
		}

		JsonObject Write(object target)
		{
			JsonObject fields = new JsonObject();
			foreach (FieldInfo field in Fields(target))
				if (Kept(field.FieldType, target is QuestScript))
					fields[FieldName(field)] = ToJson(field.GetValue(target));
			return fields;
		}

		JsonObject WriteAll<T>(Dictionary<string, T> objects)
		{
			JsonObject all = new JsonObject();
			foreach (KeyValuePair<string, T> entry in objects)
				all[entry.Key] = Write(entry.Value);
			return all;
		}

		void Read(object target, JsonNode fields)
		{
			foreach (FieldInfo field in Fields(target))
				if (Kept(field.FieldType, target is QuestScript) && fields.AsObject().TryGetPropertyValue(FieldName(field), out JsonNode value))
					field.SetValue(target, FromJson(field.FieldType, value));
		}

		JsonNode ToJson(object value)
		{
			switch (value)
			{
				case null: return null;
				case string text: return text;
				case Enum choice: return choice.ToString();
				case Vector2 position: return new JsonArray(position.x, position.y);
				case Texture2D image: return image.name;
				case IList list:
					JsonArray array = new JsonArray();
					foreach (object element in list)
						array.Add(ToJson(element));
					return array;
				default: return value.GetType().IsPrimitive ? JsonSerializer.SerializeToNode(value) : Reference(value);
			}
		}

		object FromJson(Type type, JsonNode value)
		{
			if (value == null)
				return null;
			if (type.IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (JsonNode element in value.AsArray())
					list.Add(FromJson(type.GetGenericArguments()[0], element));
				return list;
			}
			if (type == typeof(Vector2))
				return new Vector2((float)value[0], (float)value[1]);
			if (type.IsPrimitive)
				return value.Deserialize(type);
			string text = (string)value;
			if (type == typeof(string))
				return text;
			if (type.IsEnum)
				return Enum.Parse(type, text);
			if (type == typeof(Texture2D))
				return new Texture2D { name = text };
			return Resolve(text, type);
		}

		/// An engine object's name as a save refers to it, or null for other values.
		string Reference(object value)
		{
			switch (value)
			{
				case Character character: return "Character:" + character.ScriptName;
				case Inventory item: return "Inventory:" + item.ScriptName;
				case GuiControl control: return "Control:" + control.Gui + "." + control.ScriptName;
				case Clickable clickable: return clickable.ClickableType + ":" + RoomOf(clickable) + "." + clickable.ScriptName;
				case Room room: return "Room:" + room.ScriptName;
				case DialogTree dialog: return "Dialog:" + dialog.ScriptName;
				case Gui gui: return "Gui:" + gui.ScriptName;
				case Component component: Prop prop = PropOf(component); return prop == null ? null : "Component:" + Reference(prop);
				default: return null;
			}
		}

		/// The engine object a reference names, made in this game.
		object Resolve(string reference, Type type)
		{
			string[] kind = reference.Split(':', 2);
			string[] name = kind[1].Split('.');
			switch (kind[0])
			{
				case "Character": return GetCharacter(kind[1]);
				case "Inventory": return GetInventory(kind[1]);
				case "Control": return GetGui(name[0]).GetControl(name[1]);
				case "Hotspot": return GetRoom(name[0]).GetHotspot(name[1]);
				case "Prop": return GetRoom(name[0]).GetProp(name[1]);
				case "Room": return GetRoom(kind[1]);
				case "Dialog": return GetDialogTree(kind[1]);
				case "Gui": return GetGui(kind[1]);
				default:
					GameObject owner = ((IProp)Resolve(kind[1], typeof(IProp))).Instance.gameObject;
					return typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(owner, null);
			}
		}

		string RoomOf(Clickable clickable)
		{
			foreach (Room room in m_rooms.Values)
				if (room.Props.ContainsValue(clickable as Prop) || room.Hotspots.ContainsValue(clickable as Hotspot))
					return room.ScriptName;
			return null;
		}

		/// The prop whose object a component (a prop's text) is on.
		Prop PropOf(Component component)
		{
			foreach (Room room in m_rooms.Values)
				foreach (Prop prop in room.Props.Values)
					if (prop.Instance.gameObject == component.gameObject)
						return prop;
			return null;
		}
	}
}
