// Stand-in for the PowerQuest adventure engine (PowerTools.Quest): saving, restoring and restarting the game.
using System;

namespace PowerTools.Quest
{
	public partial class PowerQuest
	{
		string m_startRoom;
		Action m_afterFrame;

		public void Save(int slot, string description)
		{
		}

		public void RestoreSave(int slot)
		{
		}

		/// Starts a new game in the first room, once the frame ends.
		public void Restart() { Restart(GetRoom(m_startRoom), null); }

		/// Starts a new game in the given room, once the frame ends.
		public void Restart(IRoom room, string function)
		{
			string name = room.ScriptName;
			m_afterFrame = () =>
			{
				PowerQuest game = new PowerQuest { Output = Output, m_startRoom = m_startRoom };
				game.Print("(restart)");
				game.ChangeRoom(game.GetRoom(name));
				game.AfterAction();
			};
		}
	}
}
