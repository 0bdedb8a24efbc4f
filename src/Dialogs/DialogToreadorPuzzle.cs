/*
 * Runs a five-step answer puzzle. When the character is Chloe, each start puts the correct
 * response under one random option of four and wrong responses under the others. A correct pick
 * moves the player forward one point and restarts the dialog. A wrong pick moves them back one
 * point, or at step 1 stops the dialog and applies a penalty. A correct pick at step 5 records the
 * current room as visited and stops. current_step persists across restarts.
 */
using PowerScript;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using PowerTools.Quest;
using PowerTools;

public class DialogToreadorPuzzle : DialogTreeScript<DialogToreadorPuzzle>
{
    /// <summary>
    /// Zero-based index of the option holding the correct answer; the integer Random.Range excludes
    /// its upper bound, so this is 0 to 3.
    /// </summary>
    public int correct_option;
    /// <summary>
    /// Position along the Toreador points; WalkToToreadorPoint clamps it to 1 to 5.
    /// </summary>
    public int current_step;

    public IEnumerator OnStart()
    {
        if (Globals.Character == "Chloe")
        {
            Globals.SetDialogZoom();
            correct_option = Random.Range(0, 4);
            List<string> possible_answers_list = Globals.GetToreadorWrongResponses(4);
            string correct_answer = Globals.GetToreadorCorrectResponse();

            // The first start creates options "1" to "4", and later restarts only retext them.
            // Example: with correct_option 2, option "3" gets the correct answer and options "1",
            // "2" and "4" get wrong entries 0, 1 and 3.
            if (D.Current.Options.Count == 0)
            {
                D.Current.AddDialogOption("1", correct_option == 0 ? correct_answer : possible_answers_list[0]);
                D.Current.AddDialogOption("2", correct_option == 1 ? correct_answer : possible_answers_list[1]);
                D.Current.AddDialogOption("3", correct_option == 2 ? correct_answer : possible_answers_list[2]);
                D.Current.AddDialogOption("4", correct_option == 3 ? correct_answer : possible_answers_list[3]);
            }
            else
            {
                (D.Current.GetOption("1") as DialogOption).Text = correct_option == 0 ? correct_answer : possible_answers_list[0];
                (D.Current.GetOption("2") as DialogOption).Text = correct_option == 1 ? correct_answer : possible_answers_list[1];
                (D.Current.GetOption("3") as DialogOption).Text = correct_option == 2 ? correct_answer : possible_answers_list[2];
                (D.Current.GetOption("4") as DialogOption).Text = correct_option == 3 ? correct_answer : possible_answers_list[3];
            }

            (D.Current.GetOption("1") as DialogOption).Portrait = correct_option == 0 ? Globals.GetToreadorCorrectPortrait() : Globals.GetToreadorWrongPortrait();
            (D.Current.GetOption("2") as DialogOption).Portrait = correct_option == 1 ? Globals.GetToreadorCorrectPortrait() : Globals.GetToreadorWrongPortrait();
            (D.Current.GetOption("3") as DialogOption).Portrait = correct_option == 2 ? Globals.GetToreadorCorrectPortrait() : Globals.GetToreadorWrongPortrait();
            (D.Current.GetOption("4") as DialogOption).Portrait = correct_option == 3 ? Globals.GetToreadorCorrectPortrait() : Globals.GetToreadorWrongPortrait();

            // Marks every option unused again so all four answers stay available after a restart.
            foreach (IDialogOption option in D.Current.Options)
            {
                option.Used = false;
            }
        }
        yield return E.Break;
    }

    public IEnumerator OnStop()
    {
        Globals.ResetDialogZoom();
        yield return E.Break;
    }

    public IEnumerator WalkToToreadorPoint()
    {
        // Clamping keeps the point name within Toreador1 to Toreador5.
        if (current_step < 1) { current_step = 1; }
        if (current_step > 5) { current_step = 5; }

        yield return C.Player.WalkTo(Point("Toreador" + current_step), false);

        yield return E.Break;
    }

    IEnumerator CorrectOption()
    {
        if (current_step == 5)
        {
            string room_name = R.Current.ScriptName;
            if (!Globals.visitedRooms.Contains(room_name))
            {
                Globals.visitedRooms.Add(room_name);
            }

            // Correct at the last step ends the puzzle instead of advancing further.
            Stop();
        }
        else
        {
            current_step += 1;
            yield return WalkToToreadorPoint();
            // Restarting re-runs OnStart, which reshuffles where the correct answer sits.
            D.ToreadorPuzzle.Start();
        }
        yield return E.Break;
    }

    IEnumerator WrongOption()
    {
        if (current_step == 1)
        {
            // The dialog is stopped before the penalty runs.
            Stop();
            yield return Globals.ToreadorPenalty();
        }
        else
        {
            current_step -= 1;
            yield return WalkToToreadorPoint();
            D.ToreadorPuzzle.Start();
        }
        yield return E.Break;
    }

    IEnumerator Option1(IDialogOption option)
    {
        // Each handler checks its own zero-based index, so Option1 is correct only when
        // correct_option is 0.
        if (correct_option == 0) yield return CorrectOption();
        else yield return WrongOption();
        yield return E.Break;
    }

    IEnumerator Option2(IDialogOption option)
    {
        if (correct_option == 1) yield return CorrectOption();
        else yield return WrongOption();
        yield return E.Break;
    }

    IEnumerator Option3(IDialogOption option)
    {
        if (correct_option == 2) yield return CorrectOption();
        else yield return WrongOption();
        yield return E.Break;
    }

    IEnumerator Option4(IDialogOption option)
    {
        if (correct_option == 3) yield return CorrectOption();
        else yield return WrongOption();
        yield return E.Break;
    }
}
