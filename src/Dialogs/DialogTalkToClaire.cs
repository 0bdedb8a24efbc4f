using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using PowerTools.QuestGui;
using static PowerTools.Quest.QuestText;

/// <summary>
/// Dialog tree for Claire. Work unlocks Pimp, and Pimp unlocks Dennis, which adds the Claire quest.
/// Each topic is switched off once heard, so its lines play once.
/// </summary>
public class DialogTalkToClaire : DialogTreeScript<DialogTalkToClaire>
{
    private IEnumerator OnStart()
    {
        D.Current.SetDialogOption("Intro1", SystemText.Localize("I'm not really interested.", 1402), GlobalScript.TalkPrefix.Confused.ToString()); // I'm not really interested.
        D.Current.SetDialogOption("Intro2", SystemText.Localize("Sure! How much?", 1403), GlobalScript.TalkPrefix.Smile.ToString()); // Sure! How much?
        D.Current.SetDialogOption("About", SystemText.Localize("Tell me about yourself.", 1404)); // Tell me about yourself.
        D.Current.SetDialogOption("Work", SystemText.Localize("Tell me about your work.", 1405), GlobalScript.TalkPrefix.Confused.ToString()); // Tell me about your work.
        D.Current.SetDialogOption("Pimp", SystemText.Localize("Tell me about your pimp.", 1406), GlobalScript.TalkPrefix.Angry.ToString()); // Tell me about your pimp.
        D.Current.SetDialogOption("Dennis", SystemText.Localize("Maybe I could help you with Dennis.", 1407), GlobalScript.TalkPrefix.Smile.ToString()); // Maybe I could help you with Dennis.
        D.Current.SetDialogOption("Quest", SystemText.Localize("It's done. Dennis won't bother you anymore.", 1408), GlobalScript.TalkPrefix.Smile.ToString()); // It's done. Dennis won't bother you anymore.
        D.Current.SetDialogOption("SantaMonica", SystemText.Localize("Tell me about Santa Monica.", 1409), GlobalScript.TalkPrefix.Smile.ToString()); // Tell me about Santa Monica.
        D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());

        // Checked on every start, before the branch below. The option appears whenever Claire_2 is
        // held and stays until it is turned off forever. On the first showing, IntroChoice hides
        // it again.
        if (Globals.HasQuest(GlobalScript.Quests.Claire_2))
        {
            OptionOn("Quest");
        }

        // Only the first showing gets the intro. Later starts keep the options left on by earlier
        // visits.
        if (D.Current.FirstTimeShown)
        {
            yield return C.Claire.Say("Good night, honey. Looking for a date?", 0); // Good night, honey. Looking for a date?
            IntroChoice();
        }
        else
        {
            yield return C.Claire.Say("How you doin', honey?", 1); // How you doin', honey?
        }

        yield return E.Break;
    }

    private void IntroChoice()
    {
        // Hides every option, Exit and Quest included, so only the two intro replies are offered.
        D.Current.HideAllOptions();
        OptionOn("Intro1"); // I'm not really interested.
        OptionOn("Intro2"); // Sure! How much?
    }

    private void ClaireChoice()
    {
        // The base set leaves out Pimp, Dennis and Quest. Because of the hide above, Quest stays
        // hidden until the next start turns it back on.
        D.Current.HideAllOptions();
        OptionOn("About"); // Tell me about yourself.
        OptionOn("Work"); // Tell me about your work.
        OptionOn("SantaMonica"); // Tell me about Santa Monica.
        OptionOn("Exit");
    }

    private IEnumerator OptionIntro1(IDialogOption option)
    {
        yield return C.Claire.Say("All right. I'll be right here in case you change your mind.", 2); // All right. I'll be right here in case you change your mind.
        // The base set is switched on before stopping, so the next, non-first start opens with it.
        ClaireChoice();
        // Ends the dialog without the Exit farewell. Zoom reset for this path is left to OnStop.
        Stop();
        yield return E.Break;
    }

    private IEnumerator OptionIntro2(IDialogOption option)
    {
        yield return C.Claire.Say("It depends on the services provided, sweetheart. There's no flat rate in this line of work.", 3); // It depends on the services provided, sweetheart. There's no flat rate in this line of work.
        yield return C.Claire.Say("I do French for 10 bucks, Greek for 50 and German for 100 dollars. No kissing and no cuddles.", 4); // I do French for 10 bucks, Greek for 50 and German for 100 dollars. No kissing and no cuddles.
        yield return C.Player.Say("Oh snap! I'm here for the cuddles.", 329); // Oh snap! I'm here for the cuddles.
        yield return C.Claire.Say("My corner, my rules.", 5); // My corner, my rules.

        // Unlike Intro1, this reply stays in the conversation with the base set visible.
        ClaireChoice();
        yield return E.Break;
    }

    private IEnumerator OptionAbout(IDialogOption option)
    {
        yield return C.Claire.Say("There's not much to tell. My name's Claire and I work the streets since I came to America.", 6); // There's not much to tell. My name's Claire and I work the streets since I came to America.
        OptionOff("About"); // Tell me about yourself.
        yield return E.Break;
    }

    private IEnumerator OptionWork(IDialogOption option)
    {
        yield return C.Claire.Say("Prostitution is never easy, honey. But at least it's an honest way to put food on the table.", 7); // Prostitution is never easy, honey. But at least it's an honest way to put food on the table.
        yield return C.Claire.Say("I have a child, you know.", 8); // I have a child, you know.
        OptionOff("Work"); // Tell me about your work.
        // Pimp is reachable only after Work has been asked.
        OptionOn("Pimp"); // Tell me about your pimp.
        yield return E.Break;
    }

    private IEnumerator OptionPimp(IDialogOption option)
    {
        yield return C.Claire.Say("Don't make me talk. This freaking Dennis is killing me. Literally.", 9); // Don't make me talk. This freaking Dennis is killing me. Literally.
        yield return C.Claire.Say("But I'm planning to go freelance. As soon as I found a way to say it to Dennis.", 10); // But I'm planning to go freelance. As soon as I found a way to say it to Dennis.
        OptionOff("Pimp"); // Tell me about your pimp.
        OptionOn("Dennis"); // Maybe I could help you with Dennis.
        yield return E.Break;
    }

    private IEnumerator OptionDennis(IDialogOption option)
    {
        yield return C.Claire.Say("That would be wonderful! Maybe you could talk some sense into him.", 11); // That would be wonderful! Maybe you could talk some sense into him.
        yield return C.Claire.Say("Or break him a bone or two. Either way is fine to me.", 12); // Or break him a bone or two. Either way is fine to me.
        OptionOff("Dennis"); // Maybe I could help you with Dennis.
        // Gives the Claire quest. The Quest option used to report back depends on Claire_2, which
        // is checked in OnStart.
        Globals.AddQuest(GlobalScript.Quests.Claire);
        yield return E.Break;
    }

    private IEnumerator OptionQuest(IDialogOption option)
    {
        yield return C.Claire.Say("Oh! You did that for me?", 13); // Oh! You did that for me?
        yield return C.Claire.Say("Thank you! You're a lifesaver!", 14); // Thank you! You're a lifesaver!
        // Turned off forever so the Claire_2 check in OnStart no longer brings it back.
        OptionOffForever("Quest"); // It's done. Dennis won't bother you anymore.
        // Claire_3 marks that the result has been reported to Claire.
        Globals.AddQuest(GlobalScript.Quests.Claire_3);
        yield return E.Break;
    }

    private IEnumerator OptionSantaMonica(IDialogOption option)
    {
        yield return C.Claire.Say("This city is a beautiful mess. There's always a place open to grab a bite, even in the middle of the night.", 15); // This city is a beautiful mess. There's always a place open to grab a bite, even in the middle of the night.
        yield return C.Claire.Say("Do you know the Sunset Diner? It's at the end of second street. You should pay them a visit. Best burgers in the whole bay area.", 16); // Do you know the Sunset Diner? It's at the end of second street. You should pay them a visit. Best burgers in the whole bay area.
        yield return E.Break;
    }

    private IEnumerator OptionExit(IDialogOption option)
    {
        yield return C.Claire.Say("See you around, honey.", 17); // See you around, honey.
        Stop();
        Globals.ResetDialogZoom();
        yield return E.Break;
    }

    /// <summary>
    /// Resets the zoom whenever the dialog stops. This also covers OptionIntro1, which stops
    /// without resetting it.
    /// </summary>
    public IEnumerator OnStop()
    {
        Globals.ResetDialogZoom();
        yield return E.Break;
    }
}
