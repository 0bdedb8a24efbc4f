// Stand-in for the PowerQuest adventure engine (PowerTools.Quest): the engine object (E), its script binding,
// coroutines, rooms, clicks and dialogs. Headless: no time passes, coroutines run to their end at once, and what a
// player would see or hear is printed a line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace PowerTools.Quest
{
	public partial class PowerQuest
	{
		public static PowerQuest Get;

		/// Where the lines a player would see and hear go.
		public Action<string> Output = Console.WriteLine;

		public readonly Coroutine Done = new Coroutine();
		public YieldInstruction Break { get; } = new YieldInstruction();
		public YieldInstruction ConsumeEvent { get; } = new YieldInstruction();
		/// <summary>
		/// Always false in this stub, whereas PowerQuest reports whether the game is paused.
		/// </summary>
		public bool Paused { get { return false; } }
		public bool IsDebugBuild { get { return Debug.isDebugBuild; } }
		public readonly GameData Data;

		internal GlobalScript Globals;
		readonly Dictionary<string, Room> m_rooms = new Dictionary<string, Room>();
		readonly Dictionary<string, Character> m_characters = new Dictionary<string, Character>();
		readonly Dictionary<string, Inventory> m_inventory = new Dictionary<string, Inventory>();
		readonly Dictionary<string, DialogTree> m_dialogs = new Dictionary<string, DialogTree>();
		readonly Dictionary<string, Gui> m_guis = new Dictionary<string, Gui>();
		readonly Dictionary<string, QuestScript> m_scripts = new Dictionary<string, QuestScript>();
		readonly Dictionary<string, int> m_occurrences = new Dictionary<string, int>();
		string m_player;
		string m_currentRoom;
		string m_currentDialog;
		string m_previousDialog;
		IQuestClickable m_mouseOver;
		int m_running;
		bool m_offered;

		public PowerQuest()
		{
			Get = this;
			Data = GameData.Load();
			Globals = new GlobalScript();
			m_player = Data.Player;
			foreach (KeyValuePair<string, string> placed in Data.CharacterRooms)
				((Character)GetCharacter(placed.Key)).RoomName = placed.Value;
			foreach (string gui in Data.VisibleGuis)
				((Gui)GetGui(gui)).Visible = true;
			foreach (string icon in Data.Icons)
				((Inventory)GetInventory(icon)).Quantity = 1;
		}

		public void Print(string line) { Output(line); }

		// Objects by name, each made on first use ---------------------------------------------------------

		public IRoom GetRoom(string name)
		{
			if (!m_rooms.TryGetValue(name, out Room room))
				m_rooms[name] = room = new Room(name);
			return room;
		}

		public ICharacter GetCharacter(string name)
		{
			if (!m_characters.TryGetValue(name, out Character character))
				m_characters[name] = character = new Character(name);
			return character;
		}

		public IInventory GetInventory(string name)
		{
			if (!m_inventory.TryGetValue(name, out Inventory item))
				m_inventory[name] = item = new Inventory(name);
			return item;
		}

		public IDialogTree GetDialogTree(string name)
		{
			if (!m_dialogs.TryGetValue(name, out DialogTree dialog))
			{
				m_dialogs[name] = dialog = new DialogTree(name);
				foreach (GameData.OptionData option in Data.Options.FindAll(o => o.Dialog == name))
					dialog.OptionList.Add(new DialogOption(option.Id, option.Text) { Visible = option.On });
			}
			return dialog;
		}

		public IGui GetGui(string name)
		{
			if (!m_guis.TryGetValue(name, out Gui gui))
				m_guis[name] = gui = new Gui(name);
			return gui;
		}

		public ICharacter GetPlayer() { return GetCharacter(m_player); }
		public void SetPlayer(ICharacter character) { m_player = character.ScriptName; }
		public IRoom GetCurrentRoom() { return m_currentRoom == null ? null : GetRoom(m_currentRoom); }
		public IDialogTree GetCurrentDialog() { return m_currentDialog == null ? null : GetDialogTree(m_currentDialog); }
		public IDialogTree GetPreviousDialog() { return m_previousDialog == null ? null : GetDialogTree(m_previousDialog); }
		public IInventory ActiveInventory { get { return GetPlayer().ActiveInventory; } set { GetPlayer().ActiveInventory = value; } }

		/// Every item of the game, as the game's item registry (PowerScript.I) names them.
		public List<Inventory> GetInventoryItems_SaveFlagNotDirtied()
		{
			List<Inventory> items = new List<Inventory>();
			foreach (PropertyInfo property in typeof(PowerScript.I).GetProperties(BindingFlags.Public | BindingFlags.Static))
				if (property.PropertyType == typeof(IInventory) && property.Name != "Active" && property.Name != "Current")
					items.Add((Inventory)GetInventory(property.Name));
			return items;
		}

		/// <summary>
		/// Returns an empty texture named Screenshot instead of capturing the screen.
		/// </summary>
		public Texture2D TakeSaveScreenshot() { return new Texture2D { name = "Screenshot" }; }

		// Scripts: bound by PowerQuest's naming convention (Room<Name>, Character<Name>, ...), one instance each ----------

		public QuestScript FindScript(string kind, string name)
		{
			string typeName = kind + name;
			if (m_scripts.TryGetValue(typeName, out QuestScript script))
				return script;
			Type type = typeof(GlobalScript).Assembly.GetType(typeName);
			if (type == null || !typeof(QuestScript).IsAssignableFrom(type))
				return null;
			script = (QuestScript)Activator.CreateInstance(type, true);
			script.m_owner = kind + ":" + name;
			m_scripts[typeName] = script;
			return script;
		}

		public T GetScript<T>(string kind, string name) where T : QuestScript { return FindScript(kind, name) as T; }

		static MethodInfo FindMethod(object script, string method)
		{
			return script?.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		public bool HasMethod(object script, string method) { return FindMethod(script, method) != null; }

		/// Calls a script's method by name, with as many of the arguments as it takes, and runs what it returns to its end.
		/// Returns null when the script has no such method, else whether it yielded E.ConsumeEvent.
		public bool? CallScript(object script, string method, params object[] args)
		{
			MethodInfo info = FindMethod(script, method);
			if (info == null)
				return null;
			object[] used = new object[info.GetParameters().Length];
			Array.Copy(args, used, Math.Min(args.Length, used.Length));
			object result = info.Invoke(script, used);
			return result is IEnumerator routine ? Run(routine) : false;
		}

		/// Runs a coroutine to its end, following nested coroutines. Returns whether it yielded E.ConsumeEvent.
		public bool Run(IEnumerator routine)
		{
			bool consumed = false;
			Stack<IEnumerator> stack = new Stack<IEnumerator>();
			stack.Push(routine);
			m_running++;
			try
			{
				while (stack.Count > 0)
				{
					IEnumerator top = stack.Peek();
					if (!top.MoveNext())
					{
						stack.Pop();
						continue;
					}
					if (top.Current is IEnumerator nested)
						stack.Push(nested);
					else if (top.Current == ConsumeEvent)
						consumed = true;
				}
			}
			finally
			{
				m_running--;
			}
			return consumed;
		}

		// Rooms ---------------------------------------------------------------------------------------------

		public void ChangeRoom(IRoom room)
		{
			// Runs the exit and enter handlers back to back with no fade, calling
			// OnEnterRoomAfterFade right after OnEnterRoom, whereas PowerQuest fades between rooms
			// and calls OnEnterRoomAfterFade once the fade-in ends.
			Room oldRoom = (Room)GetCurrentRoom();
			Character player = (Character)GetPlayer();
			if (oldRoom != null)
			{
				CallScript(FindScript("Room", oldRoom.ScriptName), "OnExitRoom", oldRoom, room);
				CallScript(Globals, "OnExitRoom", oldRoom, room);
			}
			player.LastRoomName = oldRoom?.ScriptName;
			player.RoomName = room.ScriptName;
			m_currentRoom = room.ScriptName;
			((Room)room).TimesVisited++;
			m_mouseOver = null;
			Print("== " + room.ScriptName + " ==");
			QuestScript script = FindScript("Room", room.ScriptName);
			CallScript(Globals, "OnEnterRoom");
			CallScript(script, "OnEnterRoom");
			CallScript(Globals, "OnEnterRoomAfterFade");
			CallScript(script, "OnEnterRoomAfterFade");
		}

		// Cutscenes, waits and fades: no time passes --------------------------------------------------------

		public void StartCutscene() { }
		/// <summary>
		/// These and StartCutscene do nothing here, so nothing marks a cutscene as skippable,
		/// whereas in PowerQuest they mark a stretch the player can skip.
		/// </summary>
		public void EndCutscene() { }
		public void SkipCutscene() { }
		public void SkipDialog(bool skipAll) { }
		/// <summary>
		/// Returns a finished coroutine at once, whereas in PowerQuest it waits the given time
		/// unless the player skips.
		/// </summary>
		public Coroutine WaitSkip(float time = 0.5f) { return Done; }
		/// <summary>
		/// No fade and no wait: FadeIn and FadeOut return a finished coroutine, whereas PowerQuest
		/// fades the screen over the given time.
		/// </summary>
		public Coroutine FadeIn(float time = 0.2f, bool skippable = true) { return Done; }
		public Coroutine FadeOut(float time = 0.2f, bool skippable = true) { return Done; }
		public bool GetBlocked() { return m_running > 0; }

		/// <summary>
		/// Prints the text and returns at once, ignoring id, whereas PowerQuest shows it on screen
		/// and waits for it to time out or be skipped.
		/// </summary>
		public Coroutine Display(string text, int id = -1)
		{
			Print(text);
			return Done;
		}

		public int Occurrence(string name)
		{
			m_occurrences.TryGetValue(name, out int count);
			m_occurrences[name] = count + 1;
			return count;
		}

		// Clicks ----------------------------------------------------------------------------------------------

		public IQuestClickable GetMouseOverClickable() { return m_mouseOver; }
		public eQuestClickableType GetMouseOverType() { return m_mouseOver == null ? eQuestClickableType.None : m_mouseOver.ClickableType; }

		/// Runs the handler for the thing under the mouse, or Globals' Unhandled... when there is none.
		public void ProcessClick(eQuestVerb verb)
		{
			IQuestClickable clicked = m_mouseOver;
			QuestScript room = FindScript("Room", m_currentRoom);
			CallScript(room, "OnAnyClick");
			Character player = (Character)GetPlayer();
			IInventory held = player.ActiveInventory;
			// A walk or a click on nothing leaves the player where it stands, through WalkTo to
			// its own position, whereas in PowerQuest the player walks to the clicked point.
			if (verb == eQuestVerb.Walk || clicked == null)
			{
				player.WalkTo(player.Position);
				return;
			}
			string kind = clicked.ClickableType.ToString();
			if (clicked is Character character)
			{
				QuestScript script = FindScript("Character", character.ScriptName);
				if (verb == eQuestVerb.Use)
				{
					character.UseCount++;
					if (CallScript(script, "OnInteract") == null && CallScript(room, "OnInteractCharacter" + clicked.ScriptName, clicked) == null)
						CallScript(Globals, "UnhandledInteract", clicked);
				}
				else if (verb == eQuestVerb.Look)
				{
					if (CallScript(script, "OnLookAt") == null && CallScript(room, "OnLookAtCharacter" + clicked.ScriptName, clicked) == null)
						CallScript(Globals, "UnhandledLookAt", clicked);
				}
				else if (verb == eQuestVerb.Inventory)
				{
					if (CallScript(script, "OnUseInv", held) == null && CallScript(room, "OnUseInvCharacter" + clicked.ScriptName, clicked, held) == null)
						CallScript(Globals, "UnhandledUseInv", clicked, held);
				}
			}
			else if (clicked is Inventory item)
			{
				QuestScript script = FindScript("Inventory", item.ScriptName);
				if (verb == eQuestVerb.Use)
				{
					if (CallScript(script, "OnInteractInventory", item) == null)
						CallScript(Globals, "UnhandledInteract", clicked);
				}
				else if (verb == eQuestVerb.Look)
				{
					if (CallScript(script, "OnLookAtInventory", item) == null)
						CallScript(Globals, "UnhandledLookAt", clicked);
				}
				else if (verb == eQuestVerb.Inventory)
				{
					if (CallScript(script, "OnUseInvInventory", item, held) != true)
						CallScript(Globals, "UnhandledUseInvInv", item, held);
				}
			}
			else
			{
				if (verb == eQuestVerb.Use)
				{
					if (clicked is Hotspot hotspot)
						hotspot.UseCount++;
					else if (clicked is Prop prop)
						prop.UseCount++;
					if (CallScript(room, "OnInteract" + kind + clicked.ScriptName, clicked) == null)
						CallScript(Globals, "UnhandledInteract", clicked);
				}
				else if (verb == eQuestVerb.Look)
				{
					if (CallScript(room, "OnLookAt" + kind + clicked.ScriptName, clicked) == null)
						CallScript(Globals, "UnhandledLookAt", clicked);
				}
				else if (verb == eQuestVerb.Inventory)
				{
					if (CallScript(room, "OnUseInv" + kind + clicked.ScriptName, clicked, held) == null)
						CallScript(Globals, "UnhandledUseInv", clicked, held);
				}
			}
		}

		// Dialogs -----------------------------------------------------------------------------------------------

		public void StartDialog(DialogTree dialog)
		{
			if (m_currentDialog != dialog.ScriptName)
				m_previousDialog = m_currentDialog;
			m_currentDialog = dialog.ScriptName;
			dialog.StopRequested = false;
			dialog.TimesShown++;
			m_offered = false;
			CallScript(FindScript("Dialog", dialog.ScriptName), "OnStart");
		}

		/// The player chooses the n-th option offered (from 1): says it, marks it used and runs its handler.
		public bool ChooseOption(int number)
		{
			DialogTree dialog = (DialogTree)GetCurrentDialog();
			if (dialog == null)
				return false;
			List<DialogOption> options = dialog.VisibleOptions();
			if (number < 1 || number > options.Count)
				return false;
			DialogOption option = options[number - 1];
			Character player = (Character)GetPlayer();
			string prefix = player.AnimPrefix;
			player.AnimPrefix = option.Portrait ?? "";
			player.Say(option.Text);
			player.AnimPrefix = prefix;
			option.Used = true;
			m_offered = false;
			CallScript(FindScript("Dialog", dialog.ScriptName), "Option" + option.ID, option);
			AfterAction();
			return true;
		}

		/// Once an action ends: a dialog stopped runs its OnStop, and the running dialog offers its options.
		public void AfterAction()
		{
			PrintChangedGuis();
			foreach (DialogTree dialog in new List<DialogTree>(m_dialogs.Values))
			{
				if (!dialog.StopRequested)
					continue;
				dialog.StopRequested = false;
				if (m_currentDialog == dialog.ScriptName)
				{
					m_previousDialog = m_currentDialog;
					m_currentDialog = null;
				}
				CallScript(FindScript("Dialog", dialog.ScriptName), "OnStop");
			}
			DialogTree current = (DialogTree)GetCurrentDialog();
			if (current == null || m_offered)
				return;
			m_offered = true;
			List<DialogOption> options = current.VisibleOptions();
			if (options.Count == 0)
			{
				m_currentDialog = null;
				return;
			}
			for (int i = 0; i < options.Count; i++)
				Print("  " + (i + 1) + ". " + options[i].Text);
		}

		// The host's frame ---------------------------------------------------------------------------------------

		/// One frame of the game: the mouse over a thing (or nothing), the key pressed and held, and a click.
		/// Runs Update of GlobalScript, of the current room's script and of the visible GUIs' scripts, then the click.
		public void Frame(IQuestClickable mouseOver, KeyCode pressed, IEnumerable<KeyCode> held, bool leftClick, bool rightClick)
		{
			m_mouseOver = mouseOver;
			Input.SetFrame(pressed, held, leftClick ? 0 : rightClick ? 1 : -1);
			CallScript(Globals, "Update");
			CallScript(FindScript("Room", m_currentRoom), "Update");
			foreach (Gui gui in new List<Gui>(m_guis.Values))
				if (gui.Visible)
					CallScript(FindScript("Gui", gui.ScriptName), "Update");
			if (leftClick || rightClick)
			{
				if (mouseOver is GuiControl control && leftClick)
					CallScript(FindScript("Gui", control.Gui), "OnClick" + control.ScriptName, control);
				Globals.OnMouseClick(leftClick, rightClick);
			}
			Input.SetFrame(KeyCode.None, new KeyCode[0], -1);
			AfterAction();
			Action afterFrame = m_afterFrame;
			m_afterFrame = null;
			afterFrame?.Invoke();
		}

		/// Starts a new game in the first room.
		public void StartGame(IRoom room)
		{
			m_startRoom = room.ScriptName;
			Globals.OnGameStart();
			ChangeRoom(room);
			AfterAction();
		}

		public Dictionary<string, Character> Characters { get { return m_characters; } }
		public Dictionary<string, Inventory> Items { get { return m_inventory; } }
		public Dictionary<string, Gui> Guis { get { return m_guis; } }

		public void PrintGui(Gui gui)
		{
			foreach (GuiControlAll control in gui.Controls.Values)
			{
				if (!control.Visible)
					continue;
				if (control.Text.Length > 0)
					Print("  " + control.ScriptName + ": " + control.Text);
				else if (control.Anim.Length > 0)
					Print("  " + control.ScriptName + " [" + control.Anim + "]");
			}
			List<string> buttons = new List<string>();
			QuestScript script = FindScript("Gui", gui.ScriptName);
			if (script != null)
				foreach (MethodInfo method in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (method.Name.StartsWith("OnClick") && gui.CanClick(method.Name.Substring("OnClick".Length)))
						buttons.Add(method.Name.Substring("OnClick".Length));
			if (buttons.Count > 0)
				Print("  buttons: " + string.Join(", ", buttons));
			gui.Changed = false;
		}

		/// Prints again each shown GUI whose controls changed since it was printed (a page turned while it is shown).
		void PrintChangedGuis()
		{
			foreach (Gui gui in new List<Gui>(m_guis.Values))
			{
				if (!gui.Visible || !gui.Changed)
					continue;
				Print("[" + gui.ScriptName + "]");
				PrintGui(gui);
			}
		}
	}
}
