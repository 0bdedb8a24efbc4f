using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using PowerTools.QuestGui;
using static PowerTools.Quest.QuestText;

/// <summary>
/// Dialog tree for Bullock. The first showing offers only four intro replies, and each one leads
/// into BullockIntro. Later showings keep whatever options were left on.
/// </summary>
public class DialogTalkToBullock : DialogTreeScript<DialogTalkToBullock>
{
    private IEnumerator OnStart()
    {
        // Options are registered again on every start. The optional third argument is the name of
        // a TalkPrefix value.
        D.Current.SetDialogOption("Intro1", SystemText.Localize("Of course. What can I do to help?", 1386), GlobalScript.TalkPrefix.Smile.ToString()); // Of course. What can I do to help?
        D.Current.SetDialogOption("Intro2", SystemText.Localize("What kind of help do you need?", 1387), GlobalScript.TalkPrefix.Confused.ToString()); // What kind of help do you need?
        D.Current.SetDialogOption("Intro3", SystemText.Localize("A hand... where, exactly?", 1388), GlobalScript.TalkPrefix.Blood.ToString()); // A hand... where, exactly?
        D.Current.SetDialogOption("Intro4", SystemText.Localize("It depends. How much are you paying?", 1389), GlobalScript.TalkPrefix.Smile.ToString()); // It depends. How much are you paying?
        D.Current.SetDialogOption("Default1", SystemText.Localize("Why are you leaving Santa Monica?", 1390)); // Why are you leaving Santa Monica?
        D.Current.SetDialogOption("Default2", SystemText.Localize("Are you in some kind of trouble?", 1391), GlobalScript.TalkPrefix.Surprise.ToString()); // Are you in some kind of trouble?
        D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1392)); // Tell me about Santa Monica.
        D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
        // The greeting and intro options appear only on the first showing. Later starts keep the
        // default set that BullockIntro switched on.
        if (D.Current.FirstTimeShown)
        {
            yield return C.Bullock.Say("Hey, you! Can you help me?", 0); // Hey, you! Can you help me?
            IntroChoice();
        }
        else
        {
            ((DialogOption)D.Current.GetOption("Exit")).Text = Globals.GetRandomBye();
            yield return C.Bullock.Say("Hey. How's it goin', pal?", 1); // Hey. How's it goin', pal?
        }
        yield return E.Break;
    }

    private void IntroChoice()
    {
        // Everything, Exit included, is hidden first, so the player must pick one of the four
        // intro replies before leaving.
        D.Current.HideAllOptions();
        OptionOn("Intro1"); // Of course. What can I do to help?
        OptionOn("Intro2"); // What kind of help do you need?
        OptionOn("Intro3"); // A hand... where, exactly?
        OptionOn("Intro4"); // It depends. How much are you paying?
    }

    /// <summary>
    /// All four intro replies end here. Quest tracking starts only after Bullock has explained what
    /// he needs.
    /// </summary>
    public IEnumerator BullockIntro()
    {
        yield return C.Bullock.Say("I'm leaving Los Angeles tonight and my bike needs some last-minute fixing.", 2); // I'm leaving Los Angeles tonight and my bike needs some last-minute fixing.
        yield return C.Bullock.Say("I can't find my 9/16 wrench.", 3); // I can't find my 9/16 wrench.
        yield return C.Bullock.Say("Also, I need some gas for the ride.", 4); // Also, I need some gas for the ride.
        Globals.AddQuest(GlobalScript.Quests.Bullock);
        // With every intro reply off, this method can't be reached again through them. The quest
        // is therefore added once per playthrough of the intro.
        OptionOff("Intro1"); // Of course. What can I do to help?
        OptionOff("Intro2"); // What kind of help do you need?
        OptionOff("Intro3"); // A hand... where, exactly?
        OptionOff("Intro4"); // It depends. How much are you paying?
        OptionOn("Default1"); // Why are you leaving Santa Monica?
        OptionOn("Default2"); // Are you in some kind of trouble?
        OptionOn("SantaMonica"); // Tell me about Santa Monica.
        // Exit has to come back here because IntroChoice hid it.
        OptionOn("Exit");
        yield return E.Break;
    }

    private IEnumerator OptionIntro1(IDialogOption option)
    {
        yield return BullockIntro();
        yield return E.Break;
    }

    private IEnumerator OptionIntro2(IDialogOption option)
    {
        yield return BullockIntro();
        yield return E.Break;
    }

    private IEnumerator OptionIntro3(IDialogOption option)
    {
        // Same intro as the other replies, with a reaction line first.
        yield return C.Bullock.Say("HA! Very funny.", 5); // HA! Very funny.
        yield return BullockIntro();
        yield return E.Break;
    }

    private IEnumerator OptionIntro4(IDialogOption option)
    {
        yield return C.Bullock.Say("Nice try, but I'm not paying.", 6); // Nice try, but I'm not paying.
        yield return BullockIntro();
        yield return E.Break;
    }

    private IEnumerator OptionDefault1(IDialogOption option)
    {
        yield return C.Bullock.Say("Well, let's say I must be somewhere else...", 7); // Well, let's say I must be somewhere else...
        yield return C.Bullock.Say("As soon as possible...", 8); // As soon as possible...
        yield return C.Bullock.Say("You know...", 9); // You know...
        yield return E.Break;
    }

    private IEnumerator OptionDefault2(IDialogOption option)
    {
        yield return C.Bullock.Say("Not if I leave town tonight.", 10); // Not if I leave town tonight.
        yield return E.Break;
    }

    private IEnumerator OptionSantaMonica(IDialogOption option)
    {
        yield return C.Bullock.Say("This city is crazy! Have you been to the Madhouse Club?", 11); // This city is crazy! Have you been to the Madhouse Club?
        yield return C.Bullock.Say("It's freaking unbelievable!", 12); // It's freaking unbelievable!
        yield return C.Bullock.Say("You should pay them a visit.", 13); // You should pay them a visit.
        yield return C.Bullock.Say("They're in the middle of second street. Can't miss it.", 14); // They're in the middle of second street. Can't miss it.
        yield return E.Break;
    }

    private IEnumerator OptionExit(IDialogOption option)
    {
        yield return C.Bullock.Say("See ya!", 15); // See ya!
        // This class has no OnStop, so the zoom is reset here after stopping.
        Stop();
        Globals.ResetDialogZoom();
        yield return E.Break;
    }
}
