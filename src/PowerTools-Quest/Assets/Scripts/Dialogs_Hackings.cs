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
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}
}

public class DialogHackJulietteLaptop : DialogTreeScript<DialogHackJulietteLaptop>
{

	public IEnumerator OnStart()
	{
		Globals.SetDialogZoom();
		yield return C.Player.PlayAnimation("Use");
		R.MadhouseOffice.GetProp("LaptopScreen").Visible = true;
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


public class DialogNosferatuIntro : DialogTreeScript<DialogNosferatuIntro>
{
	public int correct_option = 0;

	public IEnumerator OnStart()
	{
		if (Globals.IsNosferatu())
        {
			var wrongs = Globals.GetNosferatuIntroWrongResponses(4);
			var correct = Globals.GetNosferatuIntroCorrectResponse();
			correct_option = UnityEngine.Random.Range(0, 4);
			(D.Current.GetOption("1") as DialogOption).Text = correct_option == 0 ? correct : wrongs[0];
			(D.Current.GetOption("2") as DialogOption).Text = correct_option == 1 ? correct : wrongs[1];
			(D.Current.GetOption("3") as DialogOption).Text = correct_option == 2 ? correct : wrongs[2];
			(D.Current.GetOption("4") as DialogOption).Text = correct_option == 3 ? correct : wrongs[3];
			(D.Current.GetOption("1") as DialogOption).Portrait = correct_option == 0 ? Globals.GetNosferatuCorrectPortrait() : Globals.GetNosferatuWrongPortrait();
			(D.Current.GetOption("2") as DialogOption).Portrait = correct_option == 1 ? Globals.GetNosferatuCorrectPortrait() : Globals.GetNosferatuWrongPortrait();
			(D.Current.GetOption("3") as DialogOption).Portrait = correct_option == 2 ? Globals.GetNosferatuCorrectPortrait() : Globals.GetNosferatuWrongPortrait();
			(D.Current.GetOption("4") as DialogOption).Portrait = correct_option == 3 ? Globals.GetNosferatuCorrectPortrait() : Globals.GetNosferatuWrongPortrait();
			foreach (DialogOption question in D.Current.Options)
            {
				((IDialogOption)question).Used = false;
            }
		}
		yield return E.Break;
	}

	public IEnumerator OnStop()
	{
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	IEnumerator CorrectOption()
    {
		yield return Globals.previousCharacter.Say(Globals.GetRandomNosferatuOutro());
		Globals.previousCharacter.NosferatuIntroCompleted = true;
		Globals.previousDialog.Start();
		yield return E.Break;
	}

	private IEnumerator Option1(IDialogOption option)
	{
		if (correct_option == 0)
        {
			yield return CorrectOption();
        } else
        {
			Stop();
        }
		yield return E.Break;
	}

	private IEnumerator Option2(IDialogOption option)
	{
		if (correct_option == 1)
		{
			yield return CorrectOption();
		}
		else
		{
			Stop();
		}
		yield return E.Break;
	}

	private IEnumerator Option3(IDialogOption option)
	{
		if (correct_option == 2)
		{
			yield return CorrectOption();
		}
		else
		{
			Stop();
		}
		yield return E.Break;
	}

	private IEnumerator Option4(IDialogOption option)
	{
		if (correct_option == 3)
		{
			yield return CorrectOption();
		}
		else
		{
			Stop();
		}
		yield return E.Break;
	}
}
