using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using PowerTools.QuestGui;
using static PowerTools.Quest.QuestText;

/// <summary>
/// Conversation with Bernard Thung. It hands out the Data and Hacking quests and reacts to the
/// later stages of each.
/// </summary>
public class DialogTalkToBernardThung : DialogTreeScript<DialogTalkToBernardThung>
{
    /// <summary>
    /// Every option is registered here and starts hidden until an OptionOn. Each id pairs with the
    /// Option&lt;id&gt; handler below.
    /// </summary>
    public IEnumerator OnStart()
    {
        D.Current.SetDialogOption("Intro1", SystemText.Localize("Are you Bernard Thung?", 1022), GlobalScript.TalkPrefix.Confused.ToString()); // Are you Bernard Thung?
        D.Current.SetDialogOption("Intro2", SystemText.Localize("You must be Bernard Thung, I presume.", 1023)); // You must be Bernard Thung, I presume.
        D.Current.SetDialogOption("Intro3", SystemText.Localize("And you think you're so freaking funny.", 1024), GlobalScript.TalkPrefix.Angry.ToString()); // And you think you're so freaking funny.
        D.Current.SetDialogOption("Warehouse", SystemText.Localize("I need to go to that warehouse for Mercurius.", 1372), GlobalScript.TalkPrefix.Angry.ToString()); // I need to go to that warehouse for Mercurius.
        D.Current.SetDialogOption("Warehouse2", SystemText.Localize("Can you get me there?", 1373)); // Can you get me there?
        D.Current.SetDialogOption("Quest1", SystemText.Localize("You can trust me. I'll do it.", 1025), GlobalScript.TalkPrefix.Smile.ToString()); // You can trust me. I'll do it.
        D.Current.SetDialogOption("Quest2", SystemText.Localize("I can't promise anything. But I'll try.", 1026), GlobalScript.TalkPrefix.Confused.ToString()); // I can't promise anything. But I'll try.
        D.Current.SetDialogOption("Quest3", SystemText.Localize("Yeah, whatever.", 1027)); // Yeah, whatever.
        D.Current.SetDialogOption("Quest", SystemText.Localize("It's done. You have all the passwords and the spyware is running.", 1374), GlobalScript.TalkPrefix.Smile.ToString()); // It's done. You have all the passwords and the spyware is running.
        D.Current.SetDialogOption("Silo", SystemText.Localize("Do you really live in this silo?", 1375), GlobalScript.TalkPrefix.Confused.ToString()); // Do you really live in this silo?
        D.Current.SetDialogOption("CdRom", SystemText.Localize("Tell me about the data in the CD-ROM.", 1912), GlobalScript.TalkPrefix.Smile.ToString()); // Tell me about the data in the CD-ROM.
        D.Current.SetDialogOption("CdRom1", SystemText.Localize("Try me. I'm smarter than you think.", 1913), GlobalScript.TalkPrefix.Smile.ToString()); // Try me. I'm smarter than you think.
        D.Current.SetDialogOption("CdRom2", SystemText.Localize("Stop using that word if you're not trying to sound stupid.", 1914), GlobalScript.TalkPrefix.Confused.ToString()); // Stop using that word if you're not trying to sound stupid.
        D.Current.SetDialogOption("CdRom3", SystemText.Localize("Sometimes I forget you're a total douchebag. Forget it.", 1915), GlobalScript.TalkPrefix.Angry.ToString()); // Sometimes I forget you're a total douchebag. Forget it.
        D.Current.SetDialogOption("Tess", SystemText.Localize("What happened between you and Tess Voermann?", 1376), GlobalScript.TalkPrefix.Smile.ToString()); // What happened between you and Tess Voermann?
        D.Current.SetDialogOption("Juliette", SystemText.Localize("What happened between you and Juliette Voermann?", 1377)); // What happened between you and Juliette Voermann?
        D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
        // IntroChoice hides everything first. The quest-gated options further down are turned on
        // after it, so they show even on the first opening.
        if (D.Current.FirstTimeShown)
        {
            IntroChoice();
        }
        ((DialogOption)D.Current.GetOption("Exit")).Text = Globals.GetRandomBye();

        // This runs on every opening. OptionCdRom only turns CdRom off, so it comes back at the
        // next opening while Data_2 is held.
        if (Globals.HasQuest(GlobalScript.Quests.Data_2))
        {
            OptionOn("CdRom");
        }
        // This runs on every opening, which is why OptionQuest turns Quest off forever rather than
        // just off.
        if (Globals.HasQuest(GlobalScript.Quests.Hacking_2))
        {
            OptionOn("Quest");
        }

        // The intro plays on the first opening. Later openings get a short greeting and the menu
        // left from last time.
        if (D.Current.FirstTimeShown)
        {
            yield return Intro();
        }
        else
        {
            yield return C.BernardThung.Say("What do you need?", 1); // What do you need?
        }
        yield return E.Break;
    }

    private void IntroChoice()
    {
        D.Current.HideAllOptions();
        OptionOn("Intro1"); // Are you Bernard Thung?
        OptionOn("Intro2"); // You must be Bernard Thung, I presume.
        OptionOn("Intro3"); // And you think you're so freaking funny.
    }

    /// <summary>
    /// This is the main menu after any intro answer. Warehouse2 is not listed; it appears only
    /// through OptionWarehouse.
    /// </summary>
    private void ThungChoice()
    {
        D.Current.HideAllOptions();
        OptionOn("Warehouse"); // I need to go to that warehouse for Mercurius.
        OptionOn("Silo"); // Do you really live in this silo?
        OptionOn("Tess"); // What happened between you and Tess Voermann?
        OptionOn("Juliette"); // What happened between you and Juliette Voermann?
        OptionOn("Exit");
    }

    /// <summary>
    /// The main menu is saved before the answers replace it, so that QuestAccept can restore it.
    /// </summary>
    private void QuestChoice()
    {
        D.Current.SaveAllVisibleOptions();
        D.Current.HideAllOptions();
        OptionOn("Quest1"); // You can trust me. I'll do it.
        OptionOn("Quest2"); // I can't promise anything. But I'll try.
        OptionOn("Quest3"); // Yeah, whatever.
    }

    /// <summary>
    /// The visible set is saved after OptionCdRom has turned CdRom off. The menu restored by
    /// HackingQuestAccept therefore no longer offers it.
    /// </summary>
    private void CdRomChoice()
    {
        D.Current.SaveAllVisibleOptions();
        D.Current.HideAllOptions();
        OptionOn("CdRom1"); // Try me. I'm smarter than you think.
        OptionOn("CdRom2"); // Stop using that word if you're not trying to sound stupid.
        OptionOn("CdRom3"); // Sometimes I forget you're a total douchebag. Forget it.
    }

    /// <summary>
    /// This is the shared ending for all three Quest answers. Warehouse2 is turned off after the
    /// restore, so the restored menu does not offer the job again.
    /// </summary>
    public IEnumerator QuestAccept()
    {
        yield return C.BernardThung.Say("Excellent! Come back when you've found the CD-ROM.", 10); // Excellent! Come back when you've found the CD-ROM.
        Globals.AddQuest(GlobalScript.Quests.Data);
        D.Current.LoadLastVisibleOptions();
        OptionOff("Warehouse2"); // Can you get me there?
        Stop();
        yield return E.Break;
    }

    /// <summary>
    /// This is the shared ending for all three CdRom answers. Only the player's line differs, not
    /// the outcome.
    /// </summary>
    public IEnumerator HackingQuestAccept()
    {
        yield return C.BernardThung.Say("You're right. You've proven yourself more than capable to tackle this issue.", 22); // You're right. You've proven yourself more than capable to tackle this issue.
        yield return C.BernardThung.Say("The CD-ROM was full of passwords and personal data about Santa Monica's VIPs.", 23); // The CD-ROM was full of passwords and personal data about Santa Monica's VIPs.
        yield return C.BernardThung.Say("The problem is that by now, most of the passwords are already obsolete.", 24); // The problem is that by now, most of the passwords are already obsolete.
        yield return C.BernardThung.Say("I need someone to hack into all the computers of Santa Monica and re-install my spyware software again.", 25); // I need someone to hack into all the computers of Santa Monica and re-install my spyware software again.
        yield return C.BernardThung.Say("With the passwords and the spyware software running, I'll be untouchable again.", 26); // With the passwords and the spyware software running, I'll be untouchable again.
        Globals.AddQuest(GlobalScript.Quests.Hacking);
        D.Current.LoadLastVisibleOptions();
        Stop();
        yield return E.Break;
    }

    /// <summary>
    /// BernardThung_3 is added on the first meeting, before any intro answer is chosen. OnStart has
    /// already shown the intro options.
    /// </summary>
    public IEnumerator Intro()
    {
        yield return C.BernardThung.Say("Look who finally made it. Thought you'd never find me, huh?", 2); // Look who finally made it. Thought you'd never find me, huh?
        Globals.AddQuest(GlobalScript.Quests.BernardThung_3);
        yield return E.Break;
    }

    private IEnumerator OptionIntro1(IDialogOption option)
    {
        yield return C.BernardThung.Say("The one and only. Don't bother with the introductions. I know who you are.", 3); // The one and only. Don't bother with the introductions. I know who you are.
        ThungChoice();
        yield return E.Break;
    }

    private IEnumerator OptionIntro2(IDialogOption option)
    {
        yield return C.BernardThung.Say("The one and only. Don't bother with the introductions. I know who you are.", 3); // The one and only. Don't bother with the introductions. I know who you are.
        ThungChoice();
        yield return E.Break;
    }

    private IEnumerator OptionIntro3(IDialogOption option)
    {
        yield return C.BernardThung.Say("Ha ha ha! C'mon, don't take it too personal. Let's get down to business.", 4); // Ha ha ha! C'mon, don't take it too personal. Let's get down to business.
        ThungChoice();
        yield return E.Break;
    }

    /// <summary>
    /// Warehouse is replaced by Warehouse2, which leads to the CD-ROM job.
    /// </summary>
    private IEnumerator OptionWarehouse(IDialogOption option)
    {
        yield return C.BernardThung.Say("I've been watching the place lately. The Cult has a bunch of lowlife humans working day and night to move stuff in there.", 5); // I've been watching the place lately. The Cult has a bunch of lowlife humans working day and night to move stuff in there.
        yield return C.BernardThung.Say("I don't know what they're up to. But there's a major staging going on. That's for sure.", 6); // I don't know what they're up to. But there's a major staging going on. That's for sure.
        OptionOff("Warehouse"); // I need to go to that warehouse for Mercurius.
        OptionOn("Warehouse2"); // Can you get me there?
        yield return E.Break;
    }

    private IEnumerator OptionWarehouse2(IDialogOption option)
    {
        yield return C.BernardThung.Say("Yes I can. But first, I need to know I can trust you.", 7); // Yes I can. But first, I need to know I can trust you.
        yield return C.BernardThung.Say("Here's the deal. Somebody stole me a CD-ROM with a lot of sensitive information about Santa Monica's VIPs.", 8); // Here's the deal. Somebody stole me a CD-ROM with a lot of sensitive information about Santa Monica's VIPs.
        yield return C.BernardThung.Say("There's a folder for everyone in this city. So I need the disc back before the info gets published. Will you help me?", 9); // There's a folder for everyone in this city. So I need the disc back before the info gets published. Will you help me?
        QuestChoice();
        yield return E.Break;
    }

    /// <summary>
    /// Reporting the hacking job done adds Hacking_3.
    /// </summary>
    private IEnumerator OptionQuest(IDialogOption option)
    {
        yield return C.BernardThung.Say("You made it! I can't thank you enough, I really owe you big time.", 11); // You made it! I can't thank you enough, I really owe you big time.
        Globals.AddQuest(GlobalScript.Quests.Hacking_3);
        OptionOffForever("Quest");
        yield return E.Break;
    }

    private IEnumerator OptionSilo(IDialogOption option)
    {
        yield return C.BernardThung.Say("I know it looks like a small rat-hole in the middle of nowhere. But I really like it here!", 12); // I know it looks like a small rat-hole in the middle of nowhere. But I really like it here!
        yield return C.BernardThung.Say("It's dark, cozy, there's no annoying neighbours... and the internet connection is great!", 13); // It's dark, cozy, there's no annoying neighbours... and the internet connection is great!
        OptionOff("Silo"); // Do you really live in this silo?
        yield return E.Break;
    }

    /// <summary>
    /// The order matters: CdRom must be turned off before CdRomChoice saves the visible options.
    /// </summary>
    private IEnumerator OptionCdRom(IDialogOption option)
    {
        yield return C.BernardThung.Say("I don't want to sound presumptuous but I'm afraid that you wouldn't understand it even if I tried.", 27); // I don't want to sound presumptuous but I'm afraid that you wouldn't understand it even if I tried.
        OptionOff("CdRom");
        CdRomChoice();
        yield return E.Break;
    }

    private IEnumerator OptionCdRom1(IDialogOption option)
    {
        yield return HackingQuestAccept();
        yield return E.Break;
    }

    private IEnumerator OptionCdRom2(IDialogOption option)
    {
        yield return HackingQuestAccept();
        yield return E.Break;
    }

    private IEnumerator OptionCdRom3(IDialogOption option)
    {
        yield return HackingQuestAccept();
        yield return E.Break;
    }

    private IEnumerator OptionTess(IDialogOption option)
    {
        yield return C.BernardThung.Say("Nothing, really. I never did anything wrong to her. I barely knew her, for god's sake!", 14); // Nothing, really. I never did anything wrong to her. I barely knew her, for god's sake!
        yield return C.BernardThung.Say("But she never liked me. And she just found a great excuse in her sister to pick on me.", 15); // But she never liked me. And she just found a great excuse in her sister to pick on me.
        OptionOff("Tess"); // What happened between you and Tess Voermann?
        yield return E.Break;
    }

    private IEnumerator OptionJuliette(IDialogOption option)
    {
        yield return C.BernardThung.Say("That's kind of a long story. We had a peculiar relationship back in the day.", 16); // That's kind of a long story. We had a peculiar relationship back in the day.
        yield return C.BernardThung.Say("We remained being close friends until her sister got in the middle, a couple of months ago.", 17); // We remained being close friends until her sister got in the middle, a couple of months ago.
        OptionOff("Juliette"); // What happened between you and Juliette Voermann?
        yield return E.Break;
    }

    private IEnumerator OptionQuest1(IDialogOption option)
    {
        yield return QuestAccept();
        yield return E.Break;
    }

    private IEnumerator OptionQuest2(IDialogOption option)
    {
        yield return QuestAccept();
        yield return E.Break;
    }

    private IEnumerator OptionQuest3(IDialogOption option)
    {
        yield return QuestAccept();
        yield return E.Break;
    }

    /// <summary>
    /// The zoom is reset here and again in OnStop.
    /// </summary>
    private IEnumerator OptionExit(IDialogOption option)
    {
        yield return C.BernardThung.Say("See ya!", 18); // See ya!
        Stop();
        Globals.ResetDialogZoom();
        yield return E.Break;
    }

    /// <summary>
    /// This runs whenever the dialog stops, including after QuestAccept and HackingQuestAccept.
    /// </summary>
    public IEnumerator OnStop()
    {
        Globals.ResetDialogZoom();
        yield return E.Break;
    }
}
