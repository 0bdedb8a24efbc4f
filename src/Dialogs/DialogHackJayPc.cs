/*
 * Hacking dialog for Jay's PC in the beach house. OnStart switches to the hacking dialog tree, and
 * with the hacking skill it swaps the Random option for Hack. Pass or Hack lead to HackSuccess,
 * which retires those options, opens Files and turns on the Jay option of HackBernardThungPc.
 * Random is a failed attempt, and Exit hides the PC screen prop before stopping.
 */
using PowerScript;
using PowerTools.Quest;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GameAnalyticsSDK;

public class DialogHackJayPc : DialogTreeScript<DialogHackJayPc>
{

	public IEnumerator OnStart()
	{
		Globals.SetDialogZoom();
		Globals.SetHackingDialogTree();
		// Checked on every start, so gaining the skill later still swaps Random for Hack the next
		// time the PC is opened.
		if (Globals.SkillHack)
		{
			OptionOn("Hack");
			OptionOffForever("Random");
		}
		yield return E.Break;
	}

	public IEnumerator OnStop()
	{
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

	private IEnumerator HackSuccess()
	{
		yield return Globals.HackSuccess();
		OptionOffForever("Pass");
		OptionOffForever("Hack");
		OptionOffForever("Random");
		OptionOn("Files");
		D.HackBernardThungPc.OptionOn("Jay");
		yield return E.Break;
	}

	private IEnumerator OptionFiles(IDialogOption option)
	{
		yield return C.Player.Say("Here's the code to open the safe.", 376);
		yield return E.Break;
	}

	private IEnumerator OptionRandom(IDialogOption option)
	{
		yield return Globals.HackFail(true);
		yield return E.Break;
	}

	private IEnumerator OptionExit(IDialogOption option)
	{
		R.BeachHouseInterior.GetProp("PcScreen").Visible = false;
		// The screen prop is hidden by this exit option rather than in OnStop, so only this path
		// hides it.
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}
