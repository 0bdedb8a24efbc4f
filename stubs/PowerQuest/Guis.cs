// Stand-in for the PowerQuest adventure engine (PowerTools.Quest): GUIs and their controls.
// A GUI shown is printed with its labels' texts, its images' and buttons' states and the buttons its script handles,
// and printed again when a control changes while it is shown; controls are made on first use.
using System.Collections.Generic;
using UnityEngine;

namespace PowerTools.Quest
{
	public abstract class GuiControl : Clickable, IGuiControl
	{
		public override eQuestClickableType ClickableType { get { return eQuestClickableType.Gui; } }
		public string Gui;
		bool m_visible = true;

		protected GuiControl(string gui, string name) : base(name) { Gui = gui; }

		public bool Visible
		{
			get { return m_visible; }
			set { Change(ref m_visible, value); }
		}

		/// Sets a state of the control, marking its GUI changed when the state differs.
		protected void Change<T>(ref T state, T value)
		{
			if (EqualityComparer<T>.Default.Equals(state, value))
				return;
			state = value;
			E.Guis[Gui].Changed = true;
		}
	}

	/// A control is a label, an image and a button at once, since the scripts cast what GetControl gives to each.
	public class GuiControlAll : GuiControl, IButton, ILabel, IImage
	{
		string m_anim = "";
		string m_text = "";

		public GuiControlAll(string gui, string name) : base(gui, name) { }

		public string Anim
		{
			get { return m_anim; }
			set { Change(ref m_anim, value ?? ""); }
		}

		public string Text
		{
			get { return m_text; }
			set { Change(ref m_text, value ?? ""); }
		}
	}

	public class Gui : IGui
	{
		public string ScriptName { get; private set; }
		public bool Visible { get; set; }
		/// Whether a control changed since the GUI was last printed.
		public bool Changed;
		public readonly Dictionary<string, GuiControlAll> Controls = new Dictionary<string, GuiControlAll>();
		MonoBehaviour m_instance;

		public Gui(string name) { ScriptName = name; }

		static PowerQuest E { get { return PowerQuest.Get; } }

		public MonoBehaviour Instance
		{
			get
			{
				if (m_instance == null)
					m_instance = (MonoBehaviour)new GameObject("Gui" + ScriptName).AddComponent(typeof(MonoBehaviour));
				return m_instance;
			}
		}

		public void Show()
		{
			Visible = true;
			E.Print("[" + ScriptName + " shown]");
			E.CallScript(E.FindScript("Gui", ScriptName), "OnShow");
			E.PrintGui(this);
		}

		public void Hide()
		{
			if (!Visible)
				return;
			Visible = false;
			E.Print("[" + ScriptName + " hidden]");
		}

		public IGuiControl GetControl(string name)
		{
			if (!Controls.TryGetValue(name, out GuiControlAll control))
				Controls[name] = control = new GuiControlAll(ScriptName, name);
			return control;
		}

		/// Whether the mouse can be over the control: it is not hidden, or not made yet and the script handles its click.
		public bool CanClick(string name)
		{
			if (Controls.TryGetValue(name, out GuiControlAll control))
				return control.Visible;
			return E.HasMethod(E.FindScript("Gui", ScriptName), "OnClick" + name);
		}
	}
}
