/*
 * Drives the hacking screen for one laptop as a dialog tree. OnStart turns on the screen prop and
 * its children and swaps in the hacking tree. OnStop reverses both steps. The only options are
 * reading the empty inbox, a random guess that fails, and exit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class DialogHackApartment101Laptop : DialogTreeScript<DialogHackApartment101Laptop> {

	public IEnumerator OnStart() {
		Globals.SetDialogZoom();
		yield return C.Player.PlayAnimation("Use");
		R.Apartment101.GetProp("LaptopScreen").Visible = true;
		// Screen children are enabled together with the prop, and OnStop disables both, so the two
		// calls must stay paired.
		Globals.EnableChildren("LaptopScreen", true);
		SystemAudio.Play("LaptopOn");

		Globals.SetHackingDialogTree();
		// With the hack skill the random-guess option is removed for good, though no hack option
		// is offered here.
		if (Globals.SkillHack) OptionOffForever("Random");

		yield return E.Break;
	}

	public IEnumerator OnStop() {
		yield return C.Player.PlayAnimation("Use");
		R.Apartment101.GetProp("LaptopScreen").Visible = false;
		Globals.EnableChildren("LaptopScreen", false);
		// Restores the normal dialog tree that OnStart replaced with the hacking one.
		Globals.SetDialogTree();
		yield return E.Break;
	}

	IEnumerator OptionEmail(IDialogOption option) {
		yield return C.Player.Say("There's nothing in the e-mail inbox.", 375);
		yield return E.Break;
	}

	IEnumerator OptionRandom(IDialogOption option) {
		yield return Globals.HackFail(true);
		yield return E.Break;
	}

	IEnumerator OptionExit(IDialogOption option) {
		Stop();
		// Exit resets the zoom itself, because OnStop does not.
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

}
