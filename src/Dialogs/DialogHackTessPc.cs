/*
 * Hacking dialog for Tess's PC in the Madhouse office. OnStart plays the Use animation and the
 * Hacking sound, shows the PcScreen prop and switches to the hacking tree; OnStop hides the prop
 * again and restores the normal tree. It has no password option, so Hack, offered only with the
 * hacking skill, is the only way this script reaches success.
 */
using PowerScript;
using PowerTools.Quest;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GameAnalyticsSDK;

public class DialogHackTessPc : DialogTreeScript<DialogHackTessPc>
{

	public IEnumerator OnStart()
	{
		Globals.SetDialogZoom();
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("Hacking");
		R.MadhouseOffice.GetProp("PcScreen").Visible = true;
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
		R.MadhouseOffice.GetProp("PcScreen").Visible = false;
		Globals.SetDialogTree();
		yield return E.Break;
	}


	/// <summary>
	/// Does the success steps inline, with no separate HackSuccess: it waits for
	/// Globals.HackSuccess, retires Hack and Random for good, opens Files and turns on the Tess
	/// option of HackBernardThungPc.
	/// </summary>
	private IEnumerator OptionHack(IDialogOption option)
	{
		yield return Globals.HackSuccess();
		OptionOffForever("Hack");
		OptionOffForever("Random");
		OptionOn("Files");
		D.HackBernardThungPc.OptionOn("Tess");
		yield return E.Break;
	}

	private IEnumerator OptionFiles(IDialogOption option)
	{
		yield return C.Player.Say("There's a log of Tess' most private financial activities.", 384);
		yield return C.Player.Say("I can't read it outloud. I'm sure they're ilegal, at least in some states.", 385);
		yield return E.Break;
	}

	/// <summary>
	/// Passes true to HackFail; without the hacking skill this is the only attempt this script
	/// handles.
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
