/*
 * Gives scripts short static accessors into the running PowerQuest game. There is one property per
 * character, each fetching the character by a name string identical to the property name. Two
 * aliases give the current player, and three helpers display text, walk the player to the
 * clickable under the mouse, or turn the player toward it. Nothing is cached: each access and each
 * call goes to PowerQuest.Get at that moment, so results follow the game's state at the time of
 * use.
 */
using UnityEngine;
using PowerTools.Quest;

namespace PowerScript
{
	public static class C
    {
        /// <summary>
        /// Every getter looks its character up by string on each access. A character renamed in the
        /// game must have its string changed here too, since the property name itself is never used
        /// for the lookup; the string alone decides which character GetCharacter returns.
        /// </summary>
        static public ICharacter Alpha					{ get { return PowerQuest.Get.GetCharacter("Alpha");			} }
        static public ICharacter Ash					{ get { return PowerQuest.Get.GetCharacter("Ash");				} }
        static public ICharacter Ballerina				{ get { return PowerQuest.Get.GetCharacter("Ballerina");		} }
        static public ICharacter Barman					{ get { return PowerQuest.Get.GetCharacter("Barman");			} }
        static public ICharacter BernardThung			{ get { return PowerQuest.Get.GetCharacter("BernardThung");		} }
        static public ICharacter Bullock				{ get { return PowerQuest.Get.GetCharacter("Bullock");			} }
        static public ICharacter Cat					{ get { return PowerQuest.Get.GetCharacter("Cat");				} }
        static public ICharacter Chloe					{ get { return PowerQuest.Get.GetCharacter("Chloe");			} }
        static public ICharacter Claire					{ get { return PowerQuest.Get.GetCharacter("Claire");			} }
        static public ICharacter Cook					{ get { return PowerQuest.Get.GetCharacter("Cook");				} }
        static public ICharacter Cooper					{ get { return PowerQuest.Get.GetCharacter("Cooper");			} }
        static public ICharacter Cowboy					{ get { return PowerQuest.Get.GetCharacter("Cowboy");			} }
        static public ICharacter Delacroix				{ get { return PowerQuest.Get.GetCharacter("Delacroix");		} }
        static public ICharacter Dennis					{ get { return PowerQuest.Get.GetCharacter("Dennis");			} }
        static public ICharacter Detective				{ get { return PowerQuest.Get.GetCharacter("Detective");		} }
        static public ICharacter Doctor					{ get { return PowerQuest.Get.GetCharacter("Doctor");			} }
        static public ICharacter Dog					{ get { return PowerQuest.Get.GetCharacter("Dog");				} }
        static public ICharacter Doomsayer				{ get { return PowerQuest.Get.GetCharacter("Doomsayer");		} }
        static public ICharacter Doris					{ get { return PowerQuest.Get.GetCharacter("Doris");			} }
        static public ICharacter Elliot					{ get { return PowerQuest.Get.GetCharacter("Elliot");			} }
        static public ICharacter Exorcist				{ get { return PowerQuest.Get.GetCharacter("Exorcist");			} }
        static public ICharacter Gianna					{ get { return PowerQuest.Get.GetCharacter("Gianna");			} }
        static public ICharacter GothGirl				{ get { return PowerQuest.Get.GetCharacter("GothGirl");			} }
        static public ICharacter HomelessDoug			{ get { return PowerQuest.Get.GetCharacter("HomelessDoug");		} }
        static public ICharacter Jack					{ get { return PowerQuest.Get.GetCharacter("Jack");				} }
        static public ICharacter Jay					{ get { return PowerQuest.Get.GetCharacter("Jay");				} }
        static public ICharacter Jess					{ get { return PowerQuest.Get.GetCharacter("Jess");				} }
        static public ICharacter JimmyJohnson			{ get { return PowerQuest.Get.GetCharacter("JimmyJohnson");		} }
        static public ICharacter Jules					{ get { return PowerQuest.Get.GetCharacter("Jules");			} }
        static public ICharacter Juliette				{ get { return PowerQuest.Get.GetCharacter("Juliette");			} }
        static public ICharacter Kev					{ get { return PowerQuest.Get.GetCharacter("Kev");				} }
        static public ICharacter Killpatrick			{ get { return PowerQuest.Get.GetCharacter("Killpatrick");		} }
        static public ICharacter Matt					{ get { return PowerQuest.Get.GetCharacter("Matt");				} }
        static public ICharacter Mercurius				{ get { return PowerQuest.Get.GetCharacter("Mercurius");		} }
        static public ICharacter MetalGirl				{ get { return PowerQuest.Get.GetCharacter("MetalGirl");		} }
        static public ICharacter MiamiViceGuy			{ get { return PowerQuest.Get.GetCharacter("MiamiViceGuy");		} }
        static public ICharacter MissWebster			{ get { return PowerQuest.Get.GetCharacter("MissWebster");		} }
        static public ICharacter MissYang				{ get { return PowerQuest.Get.GetCharacter("MissYang");			} }
        static public ICharacter MrD					{ get { return PowerQuest.Get.GetCharacter("MrD");				} }
        static public ICharacter OfficerCarter			{ get { return PowerQuest.Get.GetCharacter("OfficerCarter");	} }
        static public ICharacter OfficerChunk			{ get { return PowerQuest.Get.GetCharacter("OfficerChunk");		} }
        static public ICharacter OfficerJohnson			{ get { return PowerQuest.Get.GetCharacter("OfficerJohnson");	} }
        static public ICharacter OldButler				{ get { return PowerQuest.Get.GetCharacter("OldButler");		} }
        static public ICharacter OldCop					{ get { return PowerQuest.Get.GetCharacter("OldCop");			} }
        static public ICharacter Photographer			{ get { return PowerQuest.Get.GetCharacter("Photographer");		} }
        static public ICharacter Receptionist			{ get { return PowerQuest.Get.GetCharacter("Receptionist");		} }
        static public ICharacter RichGirl				{ get { return PowerQuest.Get.GetCharacter("RichGirl");			} }
        static public ICharacter Roberta				{ get { return PowerQuest.Get.GetCharacter("Roberta");			} }
        static public ICharacter Rose					{ get { return PowerQuest.Get.GetCharacter("Rose");				} }
        static public ICharacter SecurityGuard			{ get { return PowerQuest.Get.GetCharacter("SecurityGuard");	} }
        static public ICharacter Shadow					{ get { return PowerQuest.Get.GetCharacter("Shadow");			} }
        static public ICharacter Stuart					{ get { return PowerQuest.Get.GetCharacter("Stuart");			} }
        static public ICharacter Tess					{ get { return PowerQuest.Get.GetCharacter("Tess");				} }
        static public ICharacter Trip					{ get { return PowerQuest.Get.GetCharacter("Trip");				} }
        static public ICharacter YoungButler			{ get { return PowerQuest.Get.GetCharacter("YoungButler");		} }

		/// <summary>
		/// Read through GetPlayer on every access, so a script that stores C.Player in a variable
		/// keeps that character even if the player changes later, while writing C.Player each time
		/// follows the change.
		/// </summary>
		static public ICharacter Player					{ get { return PowerQuest.Get.GetPlayer();					} }
		/// <summary>
		/// Plr is a second name for exactly the same lookup as Player, so the two are
		/// interchangeable in scripts.
		/// </summary>
		static public ICharacter Plr						{ get { return PowerQuest.Get.GetPlayer();					} }

		// Utility
		static public Coroutine Display(string text, int id = -1)
		{
			// Returns the engine's Coroutine, so a script can yield it to wait for the text before
			// going on; id is passed through unchanged, -1 when the caller gives none.
			return PowerQuest.Get.Display(text, id);
		}
		static public Coroutine WalkToClicked()
		{
			// The target is whatever clickable the mouse is over at the moment of the call, not
			// where an earlier click landed, so calling this after the mouse has moved sends the
			// player to the new target.
			return Player.WalkTo(PowerQuest.Get.GetMouseOverClickable());
		}
		static public Coroutine FaceClicked()
		{
			// Like WalkToClicked, reads the clickable under the mouse at call time, so the player
			// turns toward what is hovered then.
			return Player.Face(PowerQuest.Get.GetMouseOverClickable());
		}
	}
}
