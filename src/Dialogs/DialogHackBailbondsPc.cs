/*
 * Drives the hacking screen of one PC as a dialog tree. OnStart shows the screen and picks the
 * available routes. The hack skill offers a direct hack, while a password given by another
 * character skips hacking and opens the files at once. Four password guesses exist, and only the
 * fourth succeeds. Success closes every guessing route for good and opens the files, which in turn
 * unlock a password on another PC.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class DialogHackBailbondsPc : DialogTreeScript<DialogHackBailbondsPc> {

	// --------------------------------------------------------------------------
	// init

	public IEnumerator OnStart() {
		Globals.SetDialogZoom();
		yield return C.Player.PlayAnimation("Use");
		R.Bailbonds.GetProp("PcScreen").Visible = true;

		Globals.SetHackingDialogTree();
		// The skill block runs first and the password block second, so if both apply, Hack is
		// switched off again and only Files remains.
		if (Globals.SkillHack) {
			OptionOn("Hack");
			OptionOffForever("Random");
		}
		if (C.Killpatrick.GetScript<CharacterKillpatrick>().givesPassword) {
			OptionOffForever("Hack");
			OptionOffForever("Random");
			OptionOn("Files");
		}

		yield return E.Break;
	}

	public IEnumerator OnStop() {
		yield return C.Player.PlayAnimation("Use");
		R.Bailbonds.GetProp("PcScreen").Visible = false;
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

	IEnumerator OptionPass3(IDialogOption option) {
		yield return Globals.HackFail(false);
		yield return E.Break;
	}

	/// <summary>
	/// The fourth guess is the correct one and takes the same success path as the skill hack.
	/// </summary>
	IEnumerator OptionPass4(IDialogOption option) {
		yield return HackSuccess();
		yield return E.Break;
	}

	IEnumerator OptionHack(IDialogOption option) {
		yield return HackSuccess();
		yield return E.Break;
	}

	/// <summary>
	/// Every guessing option is turned off permanently, so on any later visit the screen offers
	/// only Files and Exit.
	/// </summary>
	IEnumerator HackSuccess() {
		yield return Globals.HackSuccess();
		OptionOffForever("Pass1");
		OptionOffForever("Pass2");
		OptionOffForever("Pass3");
		OptionOffForever("Pass4");
		OptionOffForever("Hack");
		OptionOffForever("Random");
		OptionOn("Files");
		yield return E.Break;
	}

	IEnumerator OptionFiles(IDialogOption option) {
		yield return C.Player.Say("There're a lot of criminal files in this database.", 377);
		yield return C.Player.Say("I can't read it outloud. I don't want to get sued.", 378);
		// Also covers the password route: the other PC enables this option on start only if Hack
		// was used, and that never happens when the password was given.
		D.HackBernardThungPc.OptionOn("Killpatrick");
		yield return E.Break;
	}

	IEnumerator OptionRandom(IDialogOption option) {
		yield return Globals.HackFail(true);
		yield return E.Break;
	}

	/// <summary>
	/// Exit resets the zoom itself, because OnStop does not.
	/// </summary>
	IEnumerator OptionExit(IDialogOption option) {
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}


}
