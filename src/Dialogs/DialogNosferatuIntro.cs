/*
 * Runs a four-choice quiz when Globals.IsNosferatu() holds. OnStart puts the correct response in a
 * random slot, kept in correct_option, fills the other slots with wrong responses, gives each
 * option its matching portrait and clears Used. Each OptionN handler compares its own slot with
 * correct_option. A match runs CorrectOption: Globals.previousCharacter says an outro, is marked
 * NosferatuIntroCompleted, and Globals.previousDialog is started. A miss stops the dialog. OnStop
 * resets the dialog zoom.
 */
using PowerScript;
using PowerTools.Quest;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GameAnalyticsSDK;

public class DialogNosferatuIntro : DialogTreeScript<DialogNosferatuIntro>
{
	/// <summary>
	/// Zero-based slot of the correct answer, so 2 means option "3"; it stays 0 until OnStart picks
	/// one.
	/// </summary>
	public int correct_option = 0;

	public IEnumerator OnStart()
	{
		if (Globals.IsNosferatu())
        {
			// Each slot except the correct one reads wrongs at its own index, so the list needs
			// entries 0 to 3: with correct_option 2, options 1, 2 and 4 show wrongs[0], wrongs[1]
			// and wrongs[3].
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
		// A wrong pick only calls Stop, so NosferatuIntroCompleted stays unset.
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
