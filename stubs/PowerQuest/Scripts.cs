// Stand-in for the PowerQuest adventure engine (PowerTools.Quest): the script base classes and the engine's systems
// (camera, cursor, time, audio, text) as the scripts reach them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PowerTools.Quest
{
	public class QuestScript
	{
		/// The object this script belongs to, as "Kind:Name" (Room:Title, Dialog:TalkToJack, ...)
		internal string m_owner;

		public static PowerQuest E { get { return PowerQuest.Get; } }
		public static GlobalScript Globals { get { return PowerQuest.Get.Globals; } }
		public static ICamera Camera { get; } = new QuestCamera();
		public static ICursor Cursor { get; } = new QuestCursor();
		public static QuestSystems Systems { get; } = new QuestSystems();

		public static IProp Prop(string name) { return E.GetCurrentRoom().GetProp(name); }
		public static IHotspot Hotspot(string name) { return E.GetCurrentRoom().GetHotspot(name); }
		public static Vector2 Point(string name) { return E.GetCurrentRoom().GetPoint(name); }
	}

	public class RoomScript<T> : QuestScript where T : QuestScript { }
	public class CharacterScript<T> : QuestScript where T : QuestScript { }
	public class InventoryScript<T> : QuestScript where T : QuestScript { }

	public class DialogTreeScript<T> : QuestScript where T : QuestScript
	{
		IDialogTree Tree { get { return E.GetDialogTree(m_owner.Substring("Dialog:".Length)); } }

		public void OptionOn(string id) { Tree.OptionOn(id); }
		public void OptionOff(string id) { Tree.OptionOff(id); }
		public void OptionOffForever(string id) { Tree.OptionOffForever(id); }
		public void Stop() { Tree.Stop(); }
	}

	public class GuiScript<T> : QuestScript where T : QuestScript
	{
		public IGui Gui { get { return E.GetGui(m_owner.Substring("Gui:".Length)); } }
	}

	public class GlobalScriptBase<T> : QuestScript where T : QuestScript
	{
		public static T Script { get { return (T)(object)E.Globals; } }
	}

	public class QuestCamera : ICamera
	{
		public float Zoom = 1;
		/// <summary>
		/// Sets the zoom at once and ignores transitionTime, whereas PowerQuest eases the camera to
		/// it over that time.
		/// </summary>
		public void SetZoom(float zoom, float transitionTime = 0) { Zoom = zoom; }
		public void ResetZoom(float transitionTime = 0) { Zoom = 1; }
	}

	public class QuestCursor : ICursor
	{
		/// <summary>
		/// Always false here, so scripts never see the none cursor in use.
		/// </summary>
		public bool NoneCursorActive { get { return false; } }
		public bool InventoryCursorOverridden { get { return false; } }
	}

	public class QuestSystems
	{
		public SystemTime Time { get; } = new SystemTime();
	}

	public class SystemTime
	{
		float m_multiplier = 1;
		public void SetDebugTimeMultiplier(float multiplier) { m_multiplier = multiplier; PowerQuest.Get.Print("(time x" + multiplier + ")"); }
		public float GetDebugTimeMultiplier() { return m_multiplier; }
	}

	public static class SystemAudio
	{
		/// <summary>
		/// Prints the cue instead of playing it and ignores emitter; Stop and StopAmbientSound
		/// below do nothing.
		/// </summary>
		public static void Play(string cue, Transform emitter = null) { PowerQuest.Get.Print("(sound: " + cue + ")"); }
		public static void Stop(string cue, float overTime = 0) { }
		public static void PlayMusic(string cue, float fadeOut = 0, float fadeIn = 0) { PowerQuest.Get.Print("(music: " + cue + ")"); }
		public static void PlayAmbientSound(string cue, float fadeTime = 0) { PowerQuest.Get.Print("(ambient: " + cue + ")"); }
		public static void StopAmbientSound(float overTime = 0) { }
	}

	/// The game's texts are in one language here: Localize gives the text back.
	public static class SystemText
	{
		public static string Localize(string text, int id = -1) { return text; }
	}
}
