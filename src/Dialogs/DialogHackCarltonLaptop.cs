/*
 * Drives the hacking screen of one laptop. Which password guesses appear depends on whether two
 * room hotspots have been used. The guess that needs both clues, or the skill hack, succeeds.
 * Success closes every guessing route, opens the safe-code files and enables this laptop's
 * password on the central PC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class DialogHackCarltonLaptop : DialogTreeScript<DialogHackCarltonLaptop> {

	// --------------------------------------------------------------------------
	// init

	public IEnumerator OnStart() {
		Globals.SetDialogZoom();
		yield return C.Player.PlayAnimation("Use");
		R.SuitesCarlton.GetProp("LaptopScreen").Visible = true;
		SystemAudio.Play("LaptopOn");

		Globals.SetHackingDialogTree();
		// Each hotspot unlocks one guess, and using both unlocks the third. Example: cabinet used
		// once and diary never gives Pass1 alone, which fails.
		if (R.SuitesCarlton.GetHotspot("Cabinet").UseCount > 0) OptionOn("Pass1");
		if (R.SuitesCarlton.GetHotspot("CarltonDiary").UseCount > 0) OptionOn("Pass2");
		if (R.SuitesCarlton.GetHotspot("Cabinet").UseCount > 0 && R.SuitesCarlton.GetHotspot("CarltonDiary").UseCount > 0) OptionOn("Pass3");
		// The skill adds the direct hack and permanently removes the random guess.
		if (Globals.SkillHack) {
			OptionOn("Hack");
			OptionOffForever("Random");
		}

		yield return E.Break;
	}

	public IEnumerator OnStop() {
		yield return C.Player.PlayAnimation("Use");
		R.SuitesCarlton.GetProp("LaptopScreen").Visible = false;
		Globals.SetDialogTree();
		yield return E.Break;
	}

	// --------------------------------------------------------------------------
	// hacking

	IEnumerator OptionPass1(IDialogOption option) {
		yield return Globals.HackFail(false);
		yield return E.Break;
	}

	IEnumerator OptionPass2(IDialogOption option) {
		yield return Globals.HackFail(false);
		yield return E.Break;
	}

	/// <summary>
	/// Only the third guess, available after both clues, is correct.
	/// </summary>
	IEnumerator OptionPass3(IDialogOption option) {
		yield return HackSuccess();
		yield return E.Break;
	}

	IEnumerator OptionHack(IDialogOption option) {
		yield return HackSuccess();
		yield return E.Break;
	}

	/// <summary>
	/// Every guessing option is turned off permanently, so later visits show only Files and Exit.
	/// </summary>
	IEnumerator HackSuccess() {
		yield return Globals.HackSuccess();
		OptionOffForever("Pass1");
		OptionOffForever("Pass2");
		OptionOffForever("Pass3");
		OptionOffForever("Hack");
		OptionOffForever("Random");
		OptionOn("Files");
		// This is the only place in these files that enables the Carlton option on the central PC,
		// whose own OnStart does not check this laptop.
		D.HackBernardThungPc.OptionOn("Carlton");
		yield return E.Break;
	}

	IEnumerator OptionFiles(IDialogOption option) {
		yield return C.Player.Say("Here's the code to open the safe.", 381);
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
