// Stand-in for the PowerQuest adventure engine (PowerTools.Quest): its rooms, characters, hotspots, props and items.
// There are no scenes: an object is made on first use, visible, enabled and clickable (or as GameData.txt says its scene starts it),
// at (0,0), described by its script name.
using System.Collections.Generic;
using UnityEngine;

namespace PowerTools.Quest
{
	public abstract class Clickable : IQuestClickable
	{
		public string ScriptName { get; protected set; }
		public string Description { get; set; }
		public string Cursor { get; set; } = "";
		public abstract eQuestClickableType ClickableType { get; }
		MonoBehaviour m_instance;

		public MonoBehaviour Instance
		{
			get
			{
				if (m_instance == null)
				{
					GameObject gameObject = new GameObject(ClickableType + ScriptName);
					m_instance = (MonoBehaviour)gameObject.AddComponent(typeof(MonoBehaviour));
				}
				return m_instance;
			}
		}

		protected Clickable(string name)
		{
			ScriptName = name;
			Description = name;
		}

		protected static PowerQuest E { get { return PowerQuest.Get; } }
	}

	public class Character : Clickable, ICharacter
	{
		public override eQuestClickableType ClickableType { get { return eQuestClickableType.Character; } }
		public string AnimPrefix { get; set; } = "";
		public string AnimIdle { get; set; } = "Idle";
		public string AnimWalk { get; set; } = "Walk";
		public string AnimTalk { get; set; } = "Talk";
		public bool NosferatuIntroCompleted { get; set; }
		public Vector2 Position { get; set; }
		public bool Visible { get; set; } = true;
		public bool Clickable { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public int UseCount { get; set; }
		public string RoomName;
		public string LastRoomName;
		public string ActiveInventoryName;

		public Character(string name) : base(name) { }

		public IRoom Room
		{
			get { return RoomName == null ? null : E.GetRoom(RoomName); }
			set
			{
				if (E.GetPlayer() == this && value != null && value.ScriptName != RoomName)
					E.ChangeRoom(value);
				else
					RoomName = value == null ? null : value.ScriptName;
			}
		}

		public IRoom LastRoom { get { return LastRoomName == null ? null : E.GetRoom(LastRoomName); } }
		public bool VisibleInRoom { get { return Visible && Enabled && RoomName != null && RoomName == E.GetCurrentRoom()?.ScriptName; } }
		public bool HasActiveInventory { get { return ActiveInventoryName != null; } }

		public IInventory ActiveInventory
		{
			get { return ActiveInventoryName == null ? null : E.GetInventory(ActiveInventoryName); }
			set { ActiveInventoryName = value == null ? null : value.ScriptName; }
		}

		/// <summary>
		/// Prints the line after the speaker's description and returns at once, ignoring id,
		/// whereas PowerQuest shows the line on screen and waits for it to time out or be skipped.
		/// </summary>
		public Coroutine Say(string text, int id = -1)
		{
			E.Print(Description + ": " + text);
			return E.Done;
		}

		/// <summary>
		/// Plays nothing and returns a finished coroutine at once, whereas in PowerQuest the
		/// character plays the animation and the coroutine ends with it.
		/// </summary>
		public Coroutine PlayAnimation(string animation) { return E.Done; }
		public void PlayAnimationBG(string animation, bool pauseAtEnd = false) { }
		public void StopAnimation() { }
		public void SetPosition(float x, float y) { Position = new Vector2(x, y); }
		public void SetPosition(Vector2 position) { Position = position; }
		public void Enable() { Enabled = true; Visible = true; }
		public void Disable() { Enabled = false; Visible = false; }
		public T GetScript<T>() where T : QuestScript { return E.GetScript<T>("Character", ScriptName); }

		/// <summary>
		/// Sets Position at once and returns a finished coroutine, ignoring anywhere and
		/// ignoreBlocking, whereas in PowerQuest the character walks there over time along its
		/// walkable area.
		/// </summary>
		public Coroutine WalkTo(Vector2 position, bool anywhere = false, bool ignoreBlocking = false)
		{
			Position = position;
			return E.Done;
		}

		/// Walks to the clicked thing: to a prop's or character's position, else stays where it stands.
		public Coroutine WalkTo(IQuestClickable clickable)
		{
			return WalkTo(clickable is IProp prop ? prop.Position : clickable is ICharacter character ? character.Position : Position);
		}

		public void WalkToBG(Vector2 position, bool immediate = false, eFace thenFace = eFace.None) { WalkTo(position); }
		/// <summary>
		/// Face and the FaceDown, FaceUp, FaceLeft and FaceRight methods below change nothing here,
		/// while PowerQuest turns the character.
		/// </summary>
		public Coroutine Face(IQuestClickable clickable) { return E.Done; }
		public Coroutine FaceDown(bool immediate = false) { return E.Done; }
		public Coroutine FaceUp(bool immediate = false) { return E.Done; }
		public Coroutine FaceLeft(bool immediate = false) { return E.Done; }
		public Coroutine FaceRight(bool immediate = false) { return E.Done; }
	}

	public class Prop : Clickable, IProp
	{
		public override eQuestClickableType ClickableType { get { return eQuestClickableType.Prop; } }
		public bool Visible { get; set; } = true;
		public Vector2 Position { get; set; }
		public int UseCount { get; set; }

		public Prop(string name) : base(name) { }

		public void SetPosition(float x, float y) { Position = new Vector2(x, y); }

		/// <summary>
		/// Jumps to (x, y) at once, ignoring speed and curve, whereas in PowerQuest the prop moves
		/// there over time at that speed.
		/// </summary>
		public Coroutine MoveTo(float x, float y, float speed, eEaseCurve curve = eEaseCurve.None)
		{
			SetPosition(x, y);
			return E.Done;
		}

		public void MoveToBG(Vector2 position, float speed, eEaseCurve curve = eEaseCurve.None) { Position = position; }
	}

	public class Hotspot : Clickable, IHotspot
	{
		public override eQuestClickableType ClickableType { get { return eQuestClickableType.Hotspot; } }
		public bool Enabled { get; set; } = true;
		public bool Clickable { get; set; } = true;
		public int UseCount { get; set; }
		public bool FirstUse { get { return UseCount <= 1; } }

		public Hotspot(string name) : base(name) { }

		public void Enable() { Enabled = true; }
		public void Disable() { Enabled = false; }
	}

	public class Inventory : Clickable, IInventory
	{
		public override eQuestClickableType ClickableType { get { return eQuestClickableType.Inventory; } }
		public int Quantity;
		public bool EverCollected { get; set; }

		public Inventory(string name) : base(name) { }

		public bool Owned
		{
			get { return Quantity > 0; }
			set
			{
				if (value && Quantity <= 0)
					Add();
				else if (!value && Quantity > 0)
					Remove(Quantity);
			}
		}

		public bool Active
		{
			get { return E.GetPlayer().ActiveInventory == this; }
			set
			{
				if (value)
					E.GetPlayer().ActiveInventory = this;
				else if (Active)
					E.GetPlayer().ActiveInventory = null;
			}
		}

		public void Add(int quantity = 1)
		{
			Quantity += quantity;
			EverCollected = true;
			E.Print("(item gained: " + Description + ")");
		}

		public void Remove(int quantity = 1)
		{
			if (Quantity <= 0)
				return;
			Quantity = System.Math.Max(0, Quantity - quantity);
			if (Quantity == 0)
				Active = false;
			E.Print("(item lost: " + Description + ")");
		}
	}

	public class Room : IRoom
	{
		public string ScriptName { get; private set; }
		public int TimesVisited;
		public int ActiveWalkableArea { get; set; }
		public readonly Dictionary<string, Prop> Props = new Dictionary<string, Prop>();
		public readonly Dictionary<string, Hotspot> Hotspots = new Dictionary<string, Hotspot>();
		public readonly Dictionary<string, Vector2> Points = new Dictionary<string, Vector2>();
		RoomComponent m_instance;

		public Room(string name) { ScriptName = name; }

		static PowerQuest E { get { return PowerQuest.Get; } }

		public bool Active
		{
			get { return Current; }
			set
			{
				if (value)
					E.ChangeRoom(this);
			}
		}

		public bool Current { get { return E.GetCurrentRoom() == this; } }
		public bool FirstTimeVisited { get { return TimesVisited <= 1; } }

		public RoomComponent Instance
		{
			get
			{
				if (m_instance == null)
					m_instance = (RoomComponent)new GameObject("Room" + ScriptName).AddComponent(typeof(RoomComponent));
				return m_instance;
			}
		}

		public IProp GetProp(string name)
		{
			if (!Props.TryGetValue(name, out Prop prop))
				Props[name] = prop = new Prop(name) { Visible = E.Data.StartState(ScriptName, name) != "hidden" };
			return prop;
		}

		public IHotspot GetHotspot(string name)
		{
			if (!Hotspots.TryGetValue(name, out Hotspot hotspot))
			{
				Hotspots[name] = hotspot = new Hotspot(name);
				hotspot.Cursor = E.Data.HotspotCursor(ScriptName, name);
				hotspot.Enabled = E.Data.StartState(ScriptName, name) != "off";
				hotspot.Clickable = E.Data.StartState(ScriptName, name) != "unclickable";
			}
			return hotspot;
		}

		public Vector2 GetPoint(string name)
		{
			Points.TryGetValue(name, out Vector2 point);
			return point;
		}

		public List<Prop> GetProps_SaveFlagNotDirtied() { return new List<Prop>(Props.Values); }
		public T GetScript<T>() where T : QuestScript { return E.GetScript<T>("Room", ScriptName); }
	}
}
