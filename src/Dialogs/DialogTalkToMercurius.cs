/*
 * Runs the conversation with Mercurius. OnStart registers every option's text and talk prefix,
 * switches some options on from quest state and Mercurius's use count, then plays either the
 * first-meeting intro or a short greeting. Each Option coroutine runs when the matching option is
 * picked: Mercurius speaks, often with a temporary animation prefix, and then options are turned
 * on or off to open the next branch. Quests are added along the way (FirstSteps_3, Astrolite,
 * Painkillers), and OptionExit stops the dialog and resets the dialog zoom.
 */
using PowerScript;
using PowerTools.Quest;
using System.Collections;
using System.Collections.Generic;

public class DialogTalkToMercurius : DialogTreeScript<DialogTalkToMercurius>
{

  public IEnumerator OnStart()
  {    
    // Every option is defined again on each start with its localized text and the talk prefix for
    // the player's line; defining an option does not decide whether it is visible, which is left
    // to OptionOn, OptionOff and the choice helpers below.
    D.Current.SetDialogOption("Intro1", SystemText.Localize("Are you Mercurius?", 1705), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Intro2", SystemText.Localize("You want me to call an ambulance?", 1706), GlobalScript.TalkPrefix.Surprise.ToString());
    D.Current.SetDialogOption("Intro3", SystemText.Localize("What happened?", 1707), GlobalScript.TalkPrefix.Confused.ToString());    
    D.Current.SetDialogOption("Who", SystemText.Localize("Who did this to you?", 1708), GlobalScript.TalkPrefix.Angry.ToString());
    D.Current.SetDialogOption("Astrolite", SystemText.Localize("What is this astrolite thing?", 1709), GlobalScript.TalkPrefix.Confused.ToString());
    D.Current.SetDialogOption("Where", SystemText.Localize("Where are those thugs?", 1710), GlobalScript.TalkPrefix.Angry.ToString());
    D.Current.SetDialogOption("Joke", SystemText.Localize("I don't mean to be disrespectful, but you're starting to smell dead.", 1711), GlobalScript.TalkPrefix.Confused.ToString());
    D.Current.SetDialogOption("Joke2", SystemText.Localize("If you don't stop crying like a little baby I'll finish the job myself!", 1712), GlobalScript.TalkPrefix.Blood.ToString());
    D.Current.SetDialogOption("Holding", SystemText.Localize("How are you holding up, Mercurius?", 1713), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Help", SystemText.Localize("Is there anything I can do to help you?", 1714), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Tess", SystemText.Localize("Tell me more about Tess Voermann.", 1715), GlobalScript.TalkPrefix.Angry.ToString());
    D.Current.SetDialogOption("Juliette", SystemText.Localize("Tell me more about Juliette Voermann.", 1716), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Thung", SystemText.Localize("Tell me more about Bernard Thung.", 1717), GlobalScript.TalkPrefix.Confused.ToString());
    // The exit line comes from Globals.GetRandomBye, so its wording can differ from one
    // conversation to the next.
    D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

    // Once the Bernard Thung quest is active, the question about where the thugs are is retired
    // for good, and the three background questions about Tess, Juliette and Thung become
    // available.
    if (Globals.HasQuest(GlobalScript.Quests.BernardThung))
    {
      OptionOffForever("Where");
      OptionOn("Tess");
      OptionOn("Juliette");
      OptionOn("Thung");
    }

    // Holding is offered only when UseCount is above 1: a count of 1 leaves it hidden, and a count
    // of 2 shows it.
    if (C.Mercurius.UseCount > 1)
    {
      OptionOn("Holding");
    }

    // The first showing plays the intro, which replaces the visible set with the three intro
    // questions. Later showings only play the greeting and keep whatever options were left visible
    // last time.
    if (D.Current.FirstTimeShown)
    {
      yield return Intro();
    }
    else
    {
      yield return HelloAgain();
    }
    yield return E.Break;
  }

  /// <summary>
  /// HideAllOptions runs first so that only the three opening questions remain; Intro is the only
  /// caller.
  /// </summary>
  private void IntroChoice()
  {
    D.Current.HideAllOptions();
    OptionOn("Intro1");
    OptionOn("Intro2");
    OptionOn("Intro3");
  }

  /// <summary>
  /// Called from OptionIntro3, it hides any intro question or Astrolite still showing and offers
  /// Who, Joke and Exit. In a first conversation this is the only place where Exit is switched on.
  /// </summary>
  private void MercuriusChoice()
  {
    D.Current.HideAllOptions();
    OptionOn("Who");
    OptionOn("Joke");
    OptionOn("Exit");
  }
  public IEnumerator Intro()
  {
    // The first conversation adds FirstSteps_3. The prefix is set only for this line and cleared
    // after it, so Mercurius's later lines use the default animation; the handlers below follow
    // the same set, say, clear pattern.
    Globals.AddQuest(GlobalScript.Quests.FirstSteps_3);
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Mercurius.Say("Oh! These muffin-suckers ripped me apart... I'm dying here!", 0);
    C.Mercurius.AnimPrefix = "";
    IntroChoice();
    yield return E.Break;
  }

  public IEnumerator HelloAgain()
  {
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Mercurius.Say("Arg! Oh! I'm still bleeding...", 1);
    C.Mercurius.AnimPrefix = "";
    yield return E.Break;
  }

  /// <summary>
  /// Answering who he is unlocks the astrolite follow-up. If Intro3 is picked first,
  /// MercuriusChoice hides both this option and Astrolite.
  /// </summary>
  IEnumerator OptionIntro1(IDialogOption option)
  {
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
    yield return C.Mercurius.Say("Yeah, and you must be the guy Delacroix send to help me with the astrolite.", 15);
    C.Mercurius.AnimPrefix = "";
    OptionOff("Intro1");
    OptionOn("Astrolite");
    yield return E.Break;
  }

  IEnumerator OptionIntro2(IDialogOption option)
  {
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Mercurius.Say("What? No! I have a police record back in the east. No goddamn cops! Alright?", 16);
    C.Mercurius.AnimPrefix = "";
    OptionOff("Intro2");
    yield return E.Break;
  }
  IEnumerator OptionIntro3(IDialogOption option)
  {
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Mercurius.Say("Freaking pricks! They beat me up and left me for dead. I think I lost a rib or two...", 17);
    C.Mercurius.AnimPrefix = "";
    OptionOff("Intro3");
    // Ends the intro phase: any intro options still visible disappear together with everything
    // else in MercuriusChoice.
    MercuriusChoice();
    yield return E.Break;
  }
  IEnumerator OptionAstrolite(IDialogOption option)
  {
    yield return C.Mercurius.Say("A liquid explosive... twice as powerful as TNT. If you want to blow something really big, astrolite's your best choice.", 18);
    OptionOff("Astrolite");
    yield return E.Break;
  }

  /// <summary>
  /// Adds the Astrolite quest and passes the conversation on to Where. Who is only switched off
  /// here, not retired forever.
  /// </summary>
  IEnumerator OptionWho(IDialogOption option)
  {
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Mercurius.Say("The chemist and maybe three or four of 'em. Hit me with baseball bats, like a filthy rat.", 19);
    yield return C.Mercurius.Say("You have to get the astrolite back. And the money! The cocksuckers stole my money too!", 20);
    C.Mercurius.AnimPrefix = "";
    Globals.AddQuest(GlobalScript.Quests.Astrolite);
    OptionOff("Who");
    OptionOn("Where");
    yield return E.Break;
  }
  /// <summary>
  /// Where does not switch itself off, and it switches Joke back on, so Joke can reappear after it
  /// has already been used.
  /// </summary>
  IEnumerator OptionWhere(IDialogOption option)
  {
    yield return C.Mercurius.Say("They live in a dump near the beach. The chemist is a local dealer who goes by the name of Dennis.", 21);
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Mercurius.Say("You gotta find him and make him suffer. I want him to suffer!", 22);
    C.Mercurius.AnimPrefix = "";
    yield return C.Mercurius.Say("But don't forget about getting the astrolite back...", 23);
    OptionOn("Joke");
    yield return E.Break;
  }
  /// <summary>
  /// Joke and Joke2 form a two-step chain: each one turns itself off, and the first opens the
  /// second.
  /// </summary>
  IEnumerator OptionJoke(IDialogOption option)
  {
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Mercurius.Say("Geez! I'm laying in a pool of my own blood and you still have time for cracking jokes. Un-freaking-believable!", 24);
    C.Mercurius.AnimPrefix = "";
    OptionOff("Joke");
    OptionOn("Joke2");
    yield return E.Break;
  }
  IEnumerator OptionJoke2(IDialogOption option)
  {
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Mercurius.Say("Hey! No need to be a such a freakin' prick! I'm losing my guts here, just give me a goddamn minute to breath...", 25);
    C.Mercurius.AnimPrefix = "";
    OptionOff("Joke2");
    yield return E.Break;
  }

  /// <summary>
  /// Holding is retired forever, so the UseCount check in OnStart cannot bring it back. It opens
  /// Help, which in turn adds the Painkillers quest.
  /// </summary>
  IEnumerator OptionHolding(IDialogOption option)
  {
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
    yield return C.Mercurius.Say("Ahh... I can't barely breathe. And every time I move something starts bleeding. Other from that, I'm having a great night...", 26);
    C.Mercurius.AnimPrefix = "";
    OptionOffForever("Holding");
    OptionOn("Help");
    yield return E.Break;
  }

  IEnumerator OptionHelp(IDialogOption option)
  {    
    yield return C.Mercurius.Say("Yeah, now that you mention it... I could use some painkillers. This leaking is killing me...", 27);
    Globals.AddQuest(GlobalScript.Quests.Painkillers);
    OptionOff("Help");
    yield return E.Break;
  }

  /// <summary>
  /// Each background topic is retired forever after one telling, so the Bernard Thung branch in
  /// OnStart does not offer it again.
  /// </summary>
  IEnumerator OptionTess(IDialogOption option)
  {
    yield return C.Mercurius.Say("Tess Voermann is one of the most influential vampires in Santa Monica.", 28);
    yield return C.Mercurius.Say("She runs the Madhouse club and owns half of the business in the whole bay area.", 29);
    yield return C.Mercurius.Say("Never met her in person so I can't give any more details about her.", 30);
    OptionOffForever("Tess");
    yield return E.Break;
  }

  IEnumerator OptionJuliette(IDialogOption option)
  {
    yield return C.Mercurius.Say("Juliette is the evil twin sister of Tess Voermann. She's beautiful and apparently more passionate than the average vampire.", 31);
    yield return C.Mercurius.Say("They say she's into some nasty perversions with mortals... but who knows, maybe it's all just gossip.", 32);
    OptionOffForever("Juliette");
    yield return E.Break;
  }

  IEnumerator OptionThung(IDialogOption option)
  {
    yield return C.Mercurius.Say("I've heard a lot of stories about this Bernard Thung fella. He was a spy for Delacroix and then he went freelance.", 33);
    yield return C.Mercurius.Say("The poor bastard has crossed too many interests and now he's hiding in some shitty rathole, waiting for the storm to pass.", 34);
    OptionOffForever("Thung");
    yield return E.Break;
  }

  /// <summary>
  /// Stop ends the dialog, and then Globals.ResetDialogZoom runs.
  /// </summary>
  IEnumerator OptionExit(IDialogOption option)
  {
    C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Mercurius.Say("Ahh...", 35);
    C.Mercurius.AnimPrefix = "";
    Stop();
    Globals.ResetDialogZoom();
    yield return E.Break;
  }
}
