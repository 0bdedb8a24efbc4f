/*
 * Gives scripts short static names for the game's GUIs. Each property asks the PowerQuest instance
 * for the GUI registered under a fixed name string on every read, and this class caches nothing.
 */
using UnityEngine;
using PowerTools.Quest;

namespace PowerScript
{
	public static class G
    {
		/// <summary>
		/// The property name and the lookup string are kept in step only by hand, so renaming a GUI
		/// means editing the quoted literal too.
		/// </summary>
		static public IGui DialogTree				{ get { return PowerQuest.Get.GetGui("DialogTree");				} }
		static public IGui SpeechBox				{ get { return PowerQuest.Get.GetGui("SpeechBox");				} }
		static public IGui HoverText				{ get { return PowerQuest.Get.GetGui("HoverText");				} }
		static public IGui DisplayBox				{ get { return PowerQuest.Get.GetGui("DisplayBox");				} }
		static public IGui Prompt					{ get { return PowerQuest.Get.GetGui("Prompt");					} }
		static public IGui InventoryBar				{ get { return PowerQuest.Get.GetGui("InventoryBar");			} }
		static public IGui Options					{ get { return PowerQuest.Get.GetGui("Options");				} }
		static public IGui Save						{ get { return PowerQuest.Get.GetGui("Save");					} }
		static public IGui Hints					{ get { return PowerQuest.Get.GetGui("Hints");					} }
		static public IGui QuestJournal				{ get { return PowerQuest.Get.GetGui("QuestJournal");			} }
		static public IGui Controls					{ get { return PowerQuest.Get.GetGui("Controls");				} }
	}
}
