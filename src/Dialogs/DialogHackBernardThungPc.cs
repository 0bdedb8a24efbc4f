/*
 * Drives a PC where passwords gathered elsewhere are entered. OnStart shows the screen and enables
 * a password option for each other screen whose Hack option has been used. The Carlton option is
 * instead switched on by the Carlton laptop's success routine, and the Killpatrick option also by
 * the bail bonds files. Each password option adds one and then turns itself off for good. The
 * sixth password records a quest step and unlocks the spyware option.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class DialogHackBernardThungPc : DialogTreeScript<DialogHackBernardThungPc> {

	/// <summary>
	/// Counts passwords entered so far, starting at zero; OnStart does not reset it.
	/// </summary>
	int Passwords;

	// --------------------------------------------------------------------------
	// init

	public IEnumerator OnStart() {
		Globals.SetDialogZoom();
		yield return C.Player.PlayAnimation("Use");
		R.Silo.GetProp("PcScreen").Visible = true;

		Globals.SetHackingDialogTree();
		// Only options whose source screen was hacked are turned on; Carlton is absent from this
		// list.
		if (D.HackJayPc.GetOption("Hack").Used) OptionOn("Jay");
		if (D.HackBailbondsPc.GetOption("Hack").Used) OptionOn("Killpatrick");
		if (D.HackNoirGalleryPc.GetOption("Hack").Used) OptionOn("NoirGallery");
		if (D.HackJulietteLaptop.GetOption("Hack").Used) OptionOn("Juliette");
		if (D.HackTessPc.GetOption("Hack").Used) OptionOn("Tess");

		yield return E.Break;
	}

	public IEnumerator OnStop() {
		yield return C.Player.PlayAnimation("Use");
		R.Silo.GetProp("PcScreen").Visible = false;
		Globals.SetDialogTree();
		yield return E.Break;
	}

	// --------------------------------------------------------------------------
	// hacking

	IEnumerator OptionPasswords(IDialogOption option) {
		// Reports the running count, for example "3 of 6" after three password options have been
		// chosen.
		yield return C.Player.Say($"The screen says that there are {Passwords} of 6 passwords successfully added.", 386);
		yield return E.Break;
	}

	/// <summary>
	/// There are six password options, each switched off after one use, so the count reaches at
	/// most six. Example: the sixth call moves Passwords from 5 to 6, records Hacking_1 and turns
	/// on Spyware; calls one to five only confirm that one more password was added.
	/// </summary>
	IEnumerator AddPassword() {
		Passwords++;
		if (Passwords == 6) {
			yield return C.Player.Say("That was the last password! Time to re-install the spyware.", 387);
			Globals.AddQuest(GlobalScript.Quests.Hacking_1);
			OptionOn("Spyware");
		} else {
			yield return C.Player.Say("Okay, one more password in the system.", 388);
		}
		yield return E.Break;
	}

	IEnumerator OptionJay(IDialogOption option) {
		yield return AddPassword();
		// Switched off after counting, so this source can never add a second password.
		OptionOffForever("Jay");
		yield return E.Break;
	}

	IEnumerator OptionKillpatrick(IDialogOption option) {
		yield return AddPassword();
		OptionOffForever("Killpatrick");
		yield return E.Break;
	}

	IEnumerator OptionNoirGallery(IDialogOption option) {
		yield return AddPassword();
		OptionOffForever("NoirGallery");
		yield return E.Break;
	}

	IEnumerator OptionCarlton(IDialogOption option) {
		yield return AddPassword();
		OptionOffForever("Carlton");
		yield return E.Break;
	}

	IEnumerator OptionJuliette(IDialogOption option) {
		yield return AddPassword();
		OptionOffForever("Juliette");
		yield return E.Break;
	}

	IEnumerator OptionTess(IDialogOption option) {
		yield return AddPassword();
		OptionOffForever("Tess");
		yield return E.Break;
	}

	IEnumerator OptionSpyware(IDialogOption option) {
		// The hack animation and sound run in the background for two seconds, which the player can
		// skip, and are then stopped explicitly.
		C.Player.PlayAnimationBG("Hack", false);
		SystemAudio.Play("Hacking");
		yield return E.WaitSkip(2);
		C.Player.StopAnimation();
		SystemAudio.Stop("Hacking");
		yield return C.Player.Say("And... it's done!", 389);
		Globals.AddQuest(GlobalScript.Quests.Hacking_2);
		yield return E.Break;
	}

	IEnumerator OptionExit(IDialogOption option) {
		Stop();
		// Exit resets the zoom itself, because OnStop does not.
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

}
