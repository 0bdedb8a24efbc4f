/*
 * Gives scripts short static names for rooms, each fetched by a fixed name string from
 * PowerQuest.Get.GetRoom on every read. It also exposes the current and previous room and two
 * flags derived from them.
 */
using UnityEngine;
using PowerTools.Quest;

namespace PowerScript
{
	public static class R
    {
		/// <summary>
		/// Title is listed first, but nothing here orders rooms; each property is an independent
		/// lookup.
		/// </summary>
		static public IRoom Title						{ get { return PowerQuest.Get.GetRoom("Title");							} }
        static public IRoom Apartment101				{ get { return PowerQuest.Get.GetRoom("Apartment101");					} }
        static public IRoom ApartmentsHallway			{ get { return PowerQuest.Get.GetRoom("ApartmentsHallway");				} }
        static public IRoom MainStreet					{ get { return PowerQuest.Get.GetRoom("MainStreet");					} }
        static public IRoom Pawnshop					{ get { return PowerQuest.Get.GetRoom("Pawnshop");						} }
        static public IRoom SuitesHallway				{ get { return PowerQuest.Get.GetRoom("SuitesHallway");					} }
        static public IRoom SuitesMercurius				{ get { return PowerQuest.Get.GetRoom("SuitesMercurius");				} }
        static public IRoom Apartment102				{ get { return PowerQuest.Get.GetRoom("Apartment102");					} }
        static public IRoom Bailbonds					{ get { return PowerQuest.Get.GetRoom("Bailbonds");						} }
        static public IRoom Beach						{ get { return PowerQuest.Get.GetRoom("Beach");							} }
        static public IRoom BeachHouseExterior			{ get { return PowerQuest.Get.GetRoom("BeachHouseExterior");			} }
        static public IRoom BeachHouseInterior			{ get { return PowerQuest.Get.GetRoom("BeachHouseInterior");			} }
        static public IRoom Diner						{ get { return PowerQuest.Get.GetRoom("Diner");							} }
        static public IRoom Elevator					{ get { return PowerQuest.Get.GetRoom("Elevator");						} }
        static public IRoom Hospital					{ get { return PowerQuest.Get.GetRoom("Hospital");						} }
        static public IRoom HospitalOffice				{ get { return PowerQuest.Get.GetRoom("HospitalOffice");				} }
        static public IRoom Intro						{ get { return PowerQuest.Get.GetRoom("Intro");							} }
        static public IRoom MadhouseClub				{ get { return PowerQuest.Get.GetRoom("MadhouseClub");					} }
        static public IRoom MadhouseOffice				{ get { return PowerQuest.Get.GetRoom("MadhouseOffice");				} }
        static public IRoom NoirGallery					{ get { return PowerQuest.Get.GetRoom("NoirGallery");					} }
        static public IRoom Parking						{ get { return PowerQuest.Get.GetRoom("Parking");						} }
        static public IRoom SecondStreet				{ get { return PowerQuest.Get.GetRoom("SecondStreet");					} }
        static public IRoom Silo						{ get { return PowerQuest.Get.GetRoom("Silo");							} }
        static public IRoom SuitesCarlton				{ get { return PowerQuest.Get.GetRoom("SuitesCarlton");					} }
        static public IRoom CharacterSelection			{ get { return PowerQuest.Get.GetRoom("CharacterSelection");			} }
        static public IRoom EndGame						{ get { return PowerQuest.Get.GetRoom("EndGame");						} }
        static public IRoom Disclaimer					{ get { return PowerQuest.Get.GetRoom("Disclaimer");					} }

		/// <summary>
		/// Current comes from GetCurrentRoom while Previous comes from the player's LastRoom, so
		/// the two values are read from different sources.
		/// </summary>
		static public IRoom Current						{ get { return PowerQuest.Get.GetCurrentRoom();							} }
		/// <summary>
		/// Previous returns whatever LastRoom holds, including null, which is the case
		/// EnteredFromEditor tests for.
		/// </summary>
		static public IRoom Previous					{ get { return PowerQuest.Get.GetPlayer().LastRoom;						} }

		// Utility
		static public bool EnteredFromEditor 
		{ 
			// The && short-circuits, so outside a debug build the player is never fetched and the
			// result is false. In a debug build it is true only when LastRoom is null, meaning the
			// player has no previous room.
			get { return PowerQuest.Get.IsDebugBuild && PowerQuest.Get.GetPlayer().LastRoom == null; }
		}
		static public bool FirstTimeVisited
		{
			// Reads through Current, so the answer is for whatever GetCurrentRoom returns at the
			// moment of the call, not for a room fixed earlier.
			get { return Current.FirstTimeVisited; }
		}
	}
}
