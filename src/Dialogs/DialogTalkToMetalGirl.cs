/*
 * Runs small talk with the metal girl. OnStart defines all options, shows the starting set only on
 * the first showing, and adds the Vampire's Kiss questions once the Barman quest is active; the
 * vial line also depends on owning VialOfBlood. Asking where to buy the drink saves the visible
 * options and swaps in three cop answers. Any answer goes through CopAnswer, which restores the
 * saved set and removes the question that was asked. OptionExit stops the dialog and resets the
 * dialog zoom.
 */
using PowerScript;
using PowerTools.Quest;
using System.Collections;
using System.Collections.Generic;

public class DialogTalkToMetalGirl : DialogTreeScript<DialogTalkToMetalGirl>
{
  IEnumerator OnStart()
  {
    D.Current.SetDialogOption("Doing", SystemText.Localize("How you doing?", 1726), GlobalScript.TalkPrefix.Smile.ToString());
    // Club and VampireKiss are registered without a talk prefix, unlike the other options.
    D.Current.SetDialogOption("Club", SystemText.Localize("What's your opinion about the Madhouse Club?", 1727));
    D.Current.SetDialogOption("Drink", SystemText.Localize("What are you drinking?", 1728), GlobalScript.TalkPrefix.Confused.ToString());
    D.Current.SetDialogOption("VampireKiss", SystemText.Localize("Have you heard about the Vampire's Kiss?", 1729));
    D.Current.SetDialogOption("VampireKiss2", SystemText.Localize("Can you get me some Vampire's Kiss?", 1730), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("VampireKiss3", SystemText.Localize("Do you know where I can buy some Vampire's Kiss?", 1731), GlobalScript.TalkPrefix.Confused.ToString());
    D.Current.SetDialogOption("VampireKiss4", SystemText.Localize("I have some Vampire's Kiss and I need to find more!", 1732), GlobalScript.TalkPrefix.Angry.ToString());
    D.Current.SetDialogOption("Cop1", SystemText.Localize("Yes, I'm a police officer on vacation.", 1125), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Cop2", SystemText.Localize("Do I look like a cop?", 1126), GlobalScript.TalkPrefix.Confused.ToString());
    D.Current.SetDialogOption("Cop3", SystemText.Localize("No, I'm not a freaking cop. Just a concerned citizen.", 1127), GlobalScript.TalkPrefix.Angry.ToString());
    D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

    // Only the first showing sets up the starting four options; later showings keep the visibility
    // left from the previous talk.
    if (D.Current.FirstTimeShown)
    {
      MetalGirlChoice();      
    }

    // VampireKiss is retired forever once it has been asked, so this OptionOn matters only until
    // then. VampireKiss4 needs both the quest and the vial at the time the dialog starts.
    if (Globals.HasQuest(GlobalScript.Quests.Barman))
    {
      OptionOn("VampireKiss");
      if (I.VialOfBlood.Owned)
      {
        OptionOn("VampireKiss4");
      }
    }

    yield return E.Break;
  }

  private void MetalGirlChoice()
  {
    D.Current.HideAllOptions();
    OptionOn("Doing");
    OptionOn("Club");
    OptionOn("Drink");
    OptionOn("Exit");
  }

  /// <summary>
  /// The visible set is saved before anything is hidden, so CopAnswer can restore it after one of
  /// the three answers.
  /// </summary>
  private void CopChoice()
  {
    D.Current.SaveAllVisibleOptions();
    D.Current.HideAllOptions();
    OptionOn("Cop1");
    OptionOn("Cop2");
    OptionOn("Cop3");
  }

  IEnumerator OptionDoing(IDialogOption option)
  {
    yield return C.MetalGirl.Say("Great! Nice music and lots of beer! How could it be better?", 1);
    OptionOff("Doing");
    yield return E.Break;
  }

  IEnumerator OptionClub(IDialogOption option)
  {
    yield return C.MetalGirl.Say("Awesome! This club is really awesome! It's allways open, and allways full of people!", 2);
    OptionOff("Club");
    yield return E.Break;
  }

  IEnumerator OptionDrink(IDialogOption option)
  {
    yield return C.MetalGirl.Say("Rum, gin and a couple of shots of whiskey.", 3);
    OptionOff("Drink");
    yield return E.Break;
  }

  /// <summary>
  /// The vial check is repeated here so VampireKiss4 appears right away if the vial is already
  /// owned.
  /// </summary>
  IEnumerator OptionVampireKiss(IDialogOption option)
  {
    yield return C.MetalGirl.Say("Of course! Who doesn't?", 4);
    OptionOffForever("VampireKiss");
    OptionOn("VampireKiss2");
    OptionOn("VampireKiss3");
    if (I.VialOfBlood.Owned)
    {
      OptionOn("VampireKiss4");
    }
    yield return E.Break;
  }

  IEnumerator OptionVampireKiss2(IDialogOption option)
  {
    yield return C.MetalGirl.Say("I'm sorry! Right now I don't have any!", 5);
    OptionOff("VampireKiss2");
    yield return E.Break;
  }

  IEnumerator OptionVampireKiss3(IDialogOption option)
  {
    yield return C.MetalGirl.Say("What?! Are you a cop or something?", 6);
    CopChoice();
    yield return E.Break;
  }
  /// <summary>
  /// All three replies lead to the same answer through CopAnswer; the choice changes only the
  /// player's line.
  /// </summary>
  IEnumerator OptionCop1(IDialogOption option) 
  {
    yield return CopAnswer();
    yield return E.Break;
  }

  IEnumerator OptionCop2(IDialogOption option)
  {
    yield return CopAnswer();
    yield return E.Break;
  }

  IEnumerator OptionCop3(IDialogOption option) 
  {
    yield return CopAnswer();
    yield return E.Break;
  }

  IEnumerator CopAnswer() 
  {
    yield return C.MetalGirl.Say("Yeah! Whatever.", 7);
    // The restore comes first and the OptionOff second: the saved set still contains VampireKiss3,
    // so switching it off before the load would be undone.
    D.Current.LoadLastVisibleOptions();
    OptionOff("VampireKiss3");
    yield return E.Break;
  }
  /// <summary>
  /// Points the player to more vials and is retired forever after one use.
  /// </summary>
  IEnumerator OptionVampireKiss4(IDialogOption option)
  {
    yield return C.MetalGirl.Say("Well done, Columbo! I've heard you can get more vials from the doomsayer outside the club.", 8);
    OptionOffForever("VampireKiss4");
    yield return E.Break;
  }

  /// <summary>
  /// Stop ends the dialog, and then Globals.ResetDialogZoom runs.
  /// </summary>
  IEnumerator OptionExit(IDialogOption option)
  {
    yield return C.MetalGirl.Say("Bye!", 9);
    Stop();
    Globals.ResetDialogZoom();
    yield return E.Break;
  }
}
