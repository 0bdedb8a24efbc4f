/*
 * Hacking dialog for the Noir Gallery PC. It shows the gallery's PcScreen prop while open and
 * switches to the hacking tree. It offers six password options, of which only Pass6 succeeds;
 * Pass1 to Pass5 call Globals.HackFail(false), and Random calls HackFail(true). With the hacking
 * skill, Hack replaces Random and also succeeds. HackSuccess retires every guessing option, opens
 * Files and turns on the NoirGallery option of HackBernardThungPc.
 */
using PowerScript;
using PowerTools.Quest;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GameAnalyticsSDK;

public class DialogHackNoirGalleryPc : DialogTreeScript<DialogHackNoirGalleryPc>
{

	public IEnumerator OnStart()
	{
		Globals.SetDialogZoom();
		yield return C.Player.PlayAnimation("Use");
		R.NoirGallery.GetProp("PcScreen").Visible = true;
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
		R.NoirGallery.GetProp("PcScreen").Visible = false;
		Globals.SetDialogTree();
		yield return E.Break;
	}

	/// <summary>
	/// Wrong guesses pass false to HackFail, unlike Random, which passes true.
	/// </summary>
	private IEnumerator OptionPass1(IDialogOption option)
	{
		yield return Globals.HackFail(false);
		yield return E.Break;
	}
	private IEnumerator OptionPass2(IDialogOption option)
	{
		yield return Globals.HackFail(false);
		yield return E.Break;
	}
	private IEnumerator OptionPass3(IDialogOption option)
	{
		yield return Globals.HackFail(false);
		yield return E.Break;
	}
	private IEnumerator OptionPass4(IDialogOption option)
	{
		yield return Globals.HackFail(false);
		yield return E.Break;
	}
	private IEnumerator OptionPass5(IDialogOption option)
	{
		yield return Globals.HackFail(false);
		yield return E.Break;
	}
	/// <summary>
	/// The one correct password; it runs the same success path as Hack.
	/// </summary>
	private IEnumerator OptionPass6(IDialogOption option)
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
	/// Turns off all six password options and both Hack and Random for good, so after one success
	/// only Files and Exit remain of the options named in this script.
	/// </summary>
	private IEnumerator HackSuccess()
	{
		yield return Globals.HackSuccess();
		OptionOffForever("Pass1");
		OptionOffForever("Pass2");
		OptionOffForever("Pass3");
		OptionOffForever("Pass4");
		OptionOffForever("Pass5");
		OptionOffForever("Pass6");
		OptionOffForever("Hack");
		OptionOffForever("Random");
		OptionOn("Files");
		D.HackBernardThungPc.OptionOn("NoirGallery");
		yield return E.Break;
	}

	private IEnumerator OptionFiles(IDialogOption option)
	{
		yield return C.Player.Say("This file contains private information about the gallery and their artists.", 379);
		yield return C.Player.Say("I can't read it outloud. I don't want to get sued.", 380);
		yield return E.Break;
	}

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
