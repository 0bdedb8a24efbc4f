/*
 * Scripts the diner: where the player enters and the music that plays, look-at lines for its
 * hotspots, and a two-step puzzle at the public phone. Using the tip jar or a pile of coins on the
 * phone sets PublicPhoneHasCoins. After that, using the plumber flyer on the phone calls the
 * plumbers, uses up the flyer and the coin items, and reveals their van and crew on main street.
 * The tip jar can only be taken with the steal skill. exorcistGone decides whether the Exorcist
 * appears, but only while the Rose quest is held.
 */
using PowerScript;
using PowerTools.Quest;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomDiner : RoomScript<RoomDiner>
{
	/// <summary>
	/// Read on each entry, and only while the player has the Rose quest.
	/// </summary>
	public bool exorcistGone;

	/// <summary>
	/// Set once coins go into the phone; the coin items themselves are not removed until the flyer
	/// call succeeds.
	/// </summary>
	public bool PublicPhoneHasCoins;

	private void OnEnterRoom()
	{
		SystemAudio.PlayMusic("SantaMonicaTheme", 1f);
		SystemAudio.StopAmbientSound(0.4f);
		C.Player.Position = Point("Enter");
		C.Player.FaceUp(false);


		// Without the Rose quest, the Exorcist's enabled state is left as it is here.
		if (Globals.HasQuest(GlobalScript.Quests.Rose))
		{
			if (exorcistGone) { C.Exorcist.Disable(); }
			else { C.Exorcist.Enable(); }
		}
	}

	private IEnumerator OnEnterRoomAfterFade()
	{
		C.Player.WalkToBG(Point("EnterWalk"));
		yield return E.Break;
	}

	/// <summary>
	/// Runs as a cutscene; setting Player.Room moves the player to SecondStreet.
	/// </summary>
	private IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.Room = R.SecondStreet;
		E.EndCutscene();
		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotTipJar(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.PlayAnimation("Use");
		yield return C.Doris.Say("Hey! Get your hands off the tip jar!", 1);
		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotPublicPhone(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("A public phone.", 112);
		yield return C.Player.Say("I'm going to need some coins in order to use it.", 424);
		yield return E.Break;
	}

	/// <summary>
	/// Matt gets a different reaction with a whisper sound. AnimPrefix is reset to empty after his
	/// line, so later speech uses the default talk animation.
	/// </summary>
	private IEnumerator OnInteractHotspotJukebox(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		///Matt
		if(Globals.Character == "Matt")
		{
			yield return C.Display("The coin-operated machine sings a hauntingly beautiful melody that melts the space-time continuum of reality.", 17);
			SystemAudio.Play("Whispers");
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("The night. My favorite song.", 556);
			C.Player.AnimPrefix = "";
		}
		else
		{
			yield return C.Player.Say("A coin-operated jukebox machine.", 113);
		}
		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotCounter(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("Dirty plates and moldy sandwiches.", 114);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}

	private IEnumerator OnInteractHotspotNewspaper(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("A rolled up edition of the local newspaper.", 115);
		yield return E.Break;
	}

	/// <summary>
	/// Taking the tip jar works only while the SkillSteal item is active. It hides the jar prop,
	/// adds TipJar to the inventory and disables the hotspot so the jar cannot be taken twice. Any
	/// other item gets the shared unhandled response.
	/// </summary>
	private IEnumerator OnUseInvHotspotTipJar(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if (I.SkillSteal.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
			yield return C.Player.Say("Look behind you! A three-headed monkey!", 111);
			C.Player.AnimPrefix = "";
			yield return C.Doris.Say("What?", 0);
			yield return C.Player.PlayAnimation("Use");

			Prop("TipJar").Visible = false;
			I.TipJar.Add(1);
			Hotspot("TipJar").Disable();
			// Clears the current item's active state once the skill has been used.
			if (I.Current != null)
			{
				I.Current.Active = false;
			}
		}
		else
		{
			yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
		}
		yield return E.Break;
	}

	/// <summary>
	/// The flyer check comes first, so without coins the player only explains what is missing.
	/// Coins are accepted from either the tip jar or the pile of coins.
	/// </summary>
	private IEnumerator OnUseInvHotspotPublicPhone(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if (I.PlumberBrosFlyer.Active) 
		{
			if (PublicPhoneHasCoins)
			{
				yield return C.Player.PlayAnimation("Use");
				yield return C.Player.Say("Yeah? The Plumber Bros? We need some serious plumbing on main street.", 116);
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("Aha. Right away, perfect.", 117);
				C.Player.AnimPrefix = "";
	
				I.PlumberBrosFlyer.Remove(1);

				// Both coin items are removed if owned, even though only one was put in the phone.
				if (I.TipJar.Owned) { I.TipJar.Remove(1); }
				if (I.PileOfCoins.Owned) { I.PileOfCoins.Remove(1); }

				R.MainStreet.GetProp("PlumberBrosVan").Visible = true;
				R.MainStreet.GetHotspot("PlumberBrosVan").Enable();
				R.MainStreet.GetProp("PlumberBros").Visible = true;
				R.MainStreet.GetHotspot("PlumberBros").Enable();

				// Disabling the phone ends the puzzle, so the call cannot be made again.
				Hotspot("PublicPhone").Disable();
				yield return E.Break;
			}
			else
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
				yield return C.Player.Say("Mmmm... I can call the plumbers in the flyer, but first I need to add some coins to the public phone.", 118);
				C.Player.AnimPrefix = "";

				if (I.Current != null) { I.Current.Active = false; }
				yield return E.Break;
			}

		}
		else if (I.TipJar.Active || I.PileOfCoins.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Here we go. A coin goes into the phone.", 119);
			C.Player.AnimPrefix = "";
			yield return C.Player.PlayAnimation("Use");

			PublicPhoneHasCoins = true;

			if (I.Current != null) { I.Current.Active = false; }
			yield return E.Break;
		}
		else
		{
			yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
		}
		yield return E.Break;
	}
}
