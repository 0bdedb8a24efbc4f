// Stand-in for the PowerQuest adventure engine (PowerTools.Quest): dialog trees and their options.
// Options are offered as numbered lines once the action that started the dialog ends; the host chooses one by number.
using System.Collections.Generic;

namespace PowerTools.Quest
{
	public class DialogOption : IDialogOption
	{
		public string ID { get; set; }
		public string Text { get; set; }
		public string Portrait { get; set; } = "";
		public bool Visible = true;
		public bool Disabled;
		public bool Used { get; set; }

		public DialogOption(string id, string text)
		{
			ID = id;
			Text = text;
		}
	}

	public class DialogTree : IDialogTree
	{
		public string ScriptName { get; private set; }
		public readonly List<IDialogOption> OptionList = new List<IDialogOption>();
		public List<string> SavedVisibleOptions = new List<string>();
		public int TimesShown;
		public bool StopRequested;

		public DialogTree(string name) { ScriptName = name; }

		static PowerQuest E { get { return PowerQuest.Get; } }

		public bool FirstTimeShown { get { return TimesShown <= 1; } }
		public List<IDialogOption> Options { get { return OptionList; } }

		public void Start() { E.StartDialog(this); }

		public void Stop()
		{
			if (E.GetCurrentDialog() == this)
				StopRequested = true;
		}

		DialogOption Find(string id) { return (DialogOption)OptionList.Find(option => option.ID == id); }

		public IDialogOption GetOption(string id) { return Find(id); }
		public bool GetOptionUsed(string id) { DialogOption option = Find(id); return option != null && option.Used; }
		public bool HasDialogOption(string id) { return Find(id) != null; }

		public void OptionOn(string id)
		{
			DialogOption option = Find(id);
			if (option != null && !option.Disabled)
				option.Visible = true;
		}

		public void OptionOff(string id)
		{
			DialogOption option = Find(id);
			if (option != null)
				option.Visible = false;
		}

		public void OptionOffForever(string id)
		{
			DialogOption option = Find(id);
			if (option == null)
				OptionList.Add(option = new DialogOption(id, id));
			option.Visible = false;
			option.Disabled = true;
		}

		public void SetDialogOption(string id, string text, string portrait = "")
		{
			DialogOption option = Find(id);
			if (option == null)
				OptionList.Add(option = new DialogOption(id, text));
			option.Text = text;
			option.Portrait = portrait;
		}

		public void AddDialogOption(string id, string text) { OptionList.Add(new DialogOption(id, text)); }

		public void HideAllOptions()
		{
			foreach (DialogOption option in OptionList)
				option.Visible = false;
		}

		public void SaveAllVisibleOptions()
		{
			SavedVisibleOptions = new List<string>();
			foreach (DialogOption option in OptionList)
				if (option.Visible)
					SavedVisibleOptions.Add(option.ID);
		}

		public void LoadLastVisibleOptions()
		{
			foreach (DialogOption option in OptionList)
				option.Visible = SavedVisibleOptions.Contains(option.ID) && !option.Disabled;
		}

		/// The options a player can choose now, in order.
		public List<DialogOption> VisibleOptions()
		{
			List<DialogOption> visible = new List<DialogOption>();
			foreach (DialogOption option in OptionList)
				if (option.Visible && !option.Disabled)
					visible.Add(option);
			return visible;
		}

		public T GetScript<T>() where T : QuestScript { return E.GetScript<T>("Dialog", ScriptName); }
	}
}
