// Stand-in for the PowerQuest adventure engine (PowerTools.Quest), as customised by the game's author:
// the interfaces, enums and small types the scripts use. Headless: nothing is drawn; what a player would see or hear is printed.
using System.Collections.Generic;
using UnityEngine;

namespace PowerTools.Quest
{
	public enum eFace { None, Left, Right, Up, Down }
	public enum eEaseCurve { None, InCubic, OutCubic }
	public enum eQuestVerb { None, Walk, Use, Look, Inventory }
	public enum eQuestClickableType { None, Character, Hotspot, Prop, Inventory, Gui }

	public interface IQuestClickable
	{
		string ScriptName { get; }
		string Description { get; set; }
		string Cursor { get; set; }
		eQuestClickableType ClickableType { get; }
		MonoBehaviour Instance { get; }
	}

	public interface ICharacter : IQuestClickable
	{
		string AnimPrefix { get; set; }
		string AnimIdle { get; set; }
		string AnimWalk { get; set; }
		string AnimTalk { get; set; }
		bool NosferatuIntroCompleted { get; set; }
		Vector2 Position { get; set; }
		IRoom Room { get; set; }
		IRoom LastRoom { get; }
		bool Visible { get; set; }
		bool VisibleInRoom { get; }
		bool Clickable { get; set; }
		int UseCount { get; }
		bool HasActiveInventory { get; }
		IInventory ActiveInventory { get; set; }

		Coroutine Say(string text, int id = -1);
		Coroutine PlayAnimation(string animation);
		void PlayAnimationBG(string animation, bool pauseAtEnd = false);
		void StopAnimation();
		void SetPosition(float x, float y);
		void SetPosition(Vector2 position);
		void Enable();
		void Disable();
		T GetScript<T>() where T : QuestScript;
		Coroutine WalkTo(Vector2 position, bool anywhere = false, bool ignoreBlocking = false);
		Coroutine WalkTo(IQuestClickable clickable);
		void WalkToBG(Vector2 position, bool immediate = false, eFace thenFace = eFace.None);
		Coroutine Face(IQuestClickable clickable);
		Coroutine FaceDown(bool immediate = false);
		Coroutine FaceUp(bool immediate = false);
		Coroutine FaceLeft(bool immediate = false);
		Coroutine FaceRight(bool immediate = false);
	}

	public interface IProp : IQuestClickable
	{
		bool Visible { get; set; }
		Vector2 Position { get; set; }
		void SetPosition(float x, float y);
		Coroutine MoveTo(float x, float y, float speed, eEaseCurve curve = eEaseCurve.None);
		void MoveToBG(Vector2 position, float speed, eEaseCurve curve = eEaseCurve.None);
	}

	public interface IHotspot : IQuestClickable
	{
		bool Clickable { get; set; }
		int UseCount { get; }
		bool FirstUse { get; }
		void Enable();
		void Disable();
	}

	public interface IInventory : IQuestClickable
	{
		bool Active { get; set; }
		bool Owned { get; set; }
		bool EverCollected { get; }
		void Add(int quantity = 1);
		void Remove(int quantity = 1);
	}

	public interface IRoom
	{
		string ScriptName { get; }
		bool Active { get; set; }
		bool Current { get; }
		bool FirstTimeVisited { get; }
		int ActiveWalkableArea { get; set; }
		RoomComponent Instance { get; }
		IProp GetProp(string name);
		IHotspot GetHotspot(string name);
		Vector2 GetPoint(string name);
		List<Prop> GetProps_SaveFlagNotDirtied();
		T GetScript<T>() where T : QuestScript;
	}

	public interface IDialogOption
	{
		string ID { get; }
		bool Used { get; set; }
	}

	public interface IDialogTree
	{
		string ScriptName { get; }
		bool FirstTimeShown { get; }
		List<IDialogOption> Options { get; }
		void Start();
		void Stop();
		IDialogOption GetOption(string id);
		bool GetOptionUsed(string id);
		void OptionOn(string id);
		void OptionOff(string id);
		void OptionOffForever(string id);
		T GetScript<T>() where T : QuestScript;
		void SetDialogOption(string id, string text, string portrait = "");
		void AddDialogOption(string id, string text);
		bool HasDialogOption(string id);
		void HideAllOptions();
		void SaveAllVisibleOptions();
		void LoadLastVisibleOptions();
	}

	public interface IGui
	{
		string ScriptName { get; }
		bool Visible { get; }
		void Show();
		void Hide();
		MonoBehaviour Instance { get; }
		IGuiControl GetControl(string name);
	}

	public interface IGuiControl : IQuestClickable
	{
		bool Visible { get; set; }
	}

	public interface IButton : IGuiControl
	{
		string Anim { get; set; }
	}

	public interface ILabel : IGuiControl
	{
		string Text { get; set; }
	}

	public interface IImage : IGuiControl
	{
		string Anim { get; set; }
	}

	public interface ICamera
	{
		void SetZoom(float zoom, float transitionTime = 0);
		void ResetZoom(float transitionTime = 0);
	}

	public interface ICursor
	{
		bool NoneCursorActive { get; }
		bool InventoryCursorOverridden { get; }
	}

	/// The component on a room's object, holding the function to start in with the debug restart.
	public class RoomComponent : MonoBehaviour
	{
		public string m_debugStartFunction = "";
	}

	/// The colours of the dialog tree GUI.
	public class GuiDialogTreeComponent : MonoBehaviour
	{
		public Color ColorDefault;
		public Color ColorUsed;
	}

	/// A text on a prop, typed out letter by letter. No time passes here, so it types at once when skipped or clicked.
	public class QuestText : MonoBehaviour
	{
		string m_text = "";
		bool m_typing = true;
#pragma warning disable 0067
		/// <summary>
		/// Declared but never raised in this stub, since nothing is typed over time; PowerQuest's
		/// QuestText calls it as each character appears.
		/// </summary>
		public event System.Action CallbackOnTypeCharacter;
#pragma warning restore 0067

		public string text
		{
			get { return m_text; }
			set
			{
				m_text = value ?? "";
				m_typing = m_text.Length > 0;
				if (m_text.Length > 0)
					PowerQuest.Get.Print(m_text);
			}
		}

		public bool GetTyping() { return m_typing; }
		public void SkipTyping() { m_typing = false; }
	}

	/// <summary>
	/// Empty in this stub; PowerQuest's QuestUtils holds static helper methods, none of which is
	/// available through this one.
	/// </summary>
	public static class QuestUtils { }
}

namespace PowerTools.QuestGui
{
	public static class QuestGuiUtils { }
}
