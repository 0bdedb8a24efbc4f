// Stand-in for the PowerQuest adventure engine (PowerTools.Quest): GUIs and their controls.
// A GUI shown is printed with its labels' texts and its images' and buttons' states; controls are made on first use.
using System.Collections.Generic;
using UnityEngine;

namespace PowerTools.Quest
{
	public abstract class GuiControl : Clickable, IGuiControl
	{
		public override eQuestClickableType ClickableType { get { return eQuestClickableType.Gui; } }
		public bool Visible { get; set; } = true;
		public string Gui;

		protected GuiControl(string gui, string name) : base(name) { Gui = gui; }
	}

	/// A control is a label, an image and a button at once, since the scripts cast what GetControl gives to each.
	public class GuiControlAll : GuiControl, IButton, ILabel, IImage
	{
		public string Anim { get; set; } = "";
		string m_text = "";

		public GuiControlAll(string gui, string name) : base(gui, name) { }

		public string Text
		{
			get { return m_text; }
			set { m_text = value ?? ""; }
		}
	}

	public class Gui : IGui
	{
		public string ScriptName { get; private set; }
		public bool Visible { get; set; }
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

		public T GetScript<T>() where T : QuestScript { return E.GetScript<T>("Gui", ScriptName); }
	}
}
