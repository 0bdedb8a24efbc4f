/*
 * Hacking dialog for Juliette's laptop in the Madhouse office. OnStart plays the Use animation,
 * shows the LaptopScreen prop and enables its children, plays the LaptopOn sound and switches to
 * the hacking tree; OnStop hides the screen again and restores the normal tree. With the hacking
 * skill, Hack replaces Random. Pass or Hack succeed through HackSuccess, which opens Files and the
 * Juliette option of HackBernardThungPc, while Random fails.
 */
using PowerScript;
using PowerTools.Quest;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GameAnalyticsSDK;

public class DialogHackJulietteLaptop : DialogTreeScript<DialogHackJulietteLaptop>
{

	public IEnumerator OnStart()
	{
		Globals.SetDialogZoom();
		yield return C.Player.PlayAnimation("Use");
		R.MadhouseOffice.GetProp("LaptopScreen").Visible = true;
		// Done after the prop is shown so the prop and its children appear together; OnStop turns
		// both off in the same pairing.
		Globals.EnableChildren("LaptopScreen", true);
		SystemAudio.Play("LaptopOn");
		Globals.SetHackingDialogTree();

		if (Globals.SkillHack)
		{
			OptionOn("Hack");
			OptionOffForever("Random");
		}

		yield return E.Break;
	}

	public IEnumerator OnStop()
	{
		yield return C.Player.PlayAnimation("Use");
		R.MadhouseOffice.GetProp("LaptopScreen").Visible = false;
		Globals.EnableChildren("LaptopScreen", false);
		Globals.SetDialogTree();
		yield return E.Break;
	}

	private IEnumerator OptionPass(IDialogOption option)
	{
		yield return HackSuccess();
		yield return E.Break;
	}

	private IEnumerator OptionHack(IDialogOption option)
	{
		yield return HackSuccess();
		yield return E.Break;
	}

	/// <summary>
	/// Shared by Pass and Hack: it waits for Globals.HackSuccess, then retires Pass, Hack and
	/// Random for good, so a second success can't be triggered from this dialog.
	/// </summary>
	private IEnumerator HackSuccess()
	{
		yield return Globals.HackSuccess();
		OptionOffForever("Pass");
		OptionOffForever("Hack");
		OptionOffForever("Random");
		OptionOn("Files");
		D.HackBernardThungPc.OptionOn("Juliette");
		yield return E.Break;
	}

	private IEnumerator OptionFiles(IDialogOption option)
	{
		yield return C.Player.Say("There's a diary of Juliette's most recent private activities.", 382);
		yield return C.Player.Say("I can't read it outloud. It's too explicit.", 383);
		yield return E.Break;
	}

	/// <summary>
	/// Passes true to HackFail, like the Random option of the other PC dialogs.
	/// </summary>
	private IEnumerator OptionRandom(IDialogOption option)
	{
		yield return Globals.HackFail(true);
		yield return E.Break;
	}

	private IEnumerator OptionExit(IDialogOption option)
	{
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
