/*
 * Runs the end-of-game screen. On entering, it hides the inventory bar, fills in the localized
 * game-over title and a completion percentage, and sends that percentage through the analytics
 * call. After the fade it plays an epilogue inside one cutscene. In it, each character whose quest
 * the player took says a success or a failure line, chosen by whether that quest was completed.
 * When the epilogue and closing message finish, the player is moved to the title room. Leaving the
 * room plays the same impact sound as entering it.
 */
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using System.Collections;
using System;

public class RoomEndGame : RoomScript<RoomEndGame>
{
    void OnEnterRoom()
    {
        SystemAudio.Play("CinematicImpact");
        SystemAudio.PlayMusic("MainTheme", 0f);
        G.InventoryBar.Hide();
        // The title text is set on the QuestText child of the GameOver prop, localized and then
        // upper-cased.
        Prop("GameOver").Instance.GetComponentInChildren<QuestText>().text = SystemText.Localize("Game Over", 325).ToUpper();
        // Progress is computed in OnEnterRoom, before the fade, so the percentage is already on
        // screen when the epilogue starts.
        ShowGameProgress();
    }
    
    /// <summary>
    /// Use this for initialization of a room that happens after the room change fade.
    /// </summary>
    public IEnumerator OnEnterRoomAfterFade()
    {
        // This coroutine does not finish until the whole epilogue has played, including the
        // closing message and the move to the title room.
        yield return InitSlideshows();
        yield return E.Break;
    }
    
    IEnumerator OnExitRoom(IRoom oldRoom, IRoom newRoom)
    {
        SystemAudio.Play("CinematicImpact");
        yield return E.Break;
    }
    
    /// <summary>
    /// Builds a weighted score. Every quest value except None adds to the total: 1 point if
    /// Globals.IsQuestSubtask says it is a subtask, 10 otherwise. The player earns 10 for each
    /// entry in activeQuests and 1 for each entry in completedQuestSteps. Example: 3 main quests
    /// and 4 subtasks give a total of 34. With 2 active quests and 3 completed steps, progress is
    /// 23, and 100 * 23 / 34.0 = 67.6 rounds to 68.
    /// </summary>
    void ShowGameProgress()
    {
        int progress = 0;
        int total = 0;
        foreach (var enumItem in Enum.GetValues(typeof(GlobalScript.Quests)))
        {
            var quest = (GlobalScript.Quests)enumItem;
            if (quest == GlobalScript.Quests.None) continue;
            if (Globals.IsQuestSubtask(quest)) total += 1;
            else total += 10;
        }
        foreach (var quest in Globals.activeQuests) progress += 10;
        foreach (var quest in Globals.completedQuestSteps) progress += 1;
        // The cast to double makes the division fractional. Math.Round with no mode rounds a
        // midpoint such as 62.5 to the even value, 62.
        var percent = (int)Math.Round(100 * progress / (double)total);
        // Nothing in this method keeps the earned score below the total, so the percentage is
        // capped at 100 before it is reported and shown.
        if (percent > 100) percent = 100;
        // The analytics payload is a flat array of alternating keys and values.
        GlobalScript.Script.SendAnalytics("EndGame", new string[] { "Progress", percent.ToString(), "Character", Globals.Character });
        Prop("Progress").Instance.GetComponentInChildren<QuestText>().text = SystemText.Localize($"Progress: {percent}%");
    }

    /// <summary>
    /// Each block follows the same pattern. It switches the speaker to the End talk animation, says
    /// one line chosen by completion, then clears AnimPrefix so that speaker's later dialogue uses
    /// the default animations. Quests the player never received are skipped, so the length of the
    /// epilogue depends on which quests were taken.
    /// </summary>
    IEnumerator InitSlideshows()
    {
        // The whole epilogue is one cutscene, and it is ended only after the room change at the
        // end.
        E.StartCutscene();
        if (Globals.HasQuest(GlobalScript.Quests.Painkillers))
        {
            C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.Painkillers)) yield return C.Mercurius.Say("After all the troubles with the astrolite, Mercurius returned to the streets as fresh as new.", 36);
            else yield return C.Mercurius.Say("After a painful night of unbearable suffering, Mercurius left Santa Monica for good.", 37);
            C.Mercurius.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.DrugTrip))
        {
            C.Trip.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.DrugTrip)) yield return C.Trip.Say("Trip remained happily working in the pawnshop as an everlasting landmark of Santa Monica for years to come.", 24);
            else yield return C.Trip.Say("Without the help that he needed to chill, Trip's pawnshop became a Starbucks and fell into oblivion.", 25);
            C.Trip.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.MissWebster))
        {
            C.MissWebster.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.MissWebster)) yield return C.MissWebster.Say("Miss Webster peacefully died of old age.", 22);
            else yield return C.MissWebster.Say("Miss Webster died of old age and her ghost haunted the streets of Santa Monica whispering about the golden clock.", 23);
            C.MissWebster.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.Claire))
        {
            C.Claire.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.Claire)) yield return C.Claire.Say("Claire left the streets and started working as French teacher. Her child graduated with honors and become a remarkable scientific.", 18);
            else yield return C.Claire.Say("Claire retired in the streets of Santa Monica.", 19);
            C.Claire.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.Vodka))
        {
            C.HomelessDoug.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.Vodka)) yield return C.HomelessDoug.Say("Homeless Doug finished his cumulative art project and became rich and famous again. He spent all his fortune in whores and casinos. Again.", 18);
            else yield return C.HomelessDoug.Say("Homeless Doug never finished his cumulative art project. The world lost one of the most influential works of art of the century.", 19);
            C.HomelessDoug.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.Elliot))
        {
            C.Elliot.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.Elliot)) yield return C.Elliot.Say("Elliot got over his broken heart and become a partner of the Sunset Diner, turning Doris into a vampire.", 23);
            else yield return C.Elliot.Say("Elliot and the half-vampires were finally hunted down. Those who survived the hunt, left Santa Monica forever.", 24);
            C.Elliot.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.Cooper))
        {
            C.Cooper.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.Cooper)) yield return C.Cooper.Say("Cooper got back to his philosophy studies and graduated with honors some years later.", 13);
            else yield return C.Cooper.Say("Cooper never finished his studies. He left Santa Monica for good not knowing the meaning of life.", 14);
            C.Cooper.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.Rose))
        {
            C.Rose.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            C.Exorcist.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            // Here the speaker depends on the outcome: Rose speaks on completion and the Exorcist
            // otherwise, which is why both prefixes are set and both cleared.
            if (Globals.IsQuestComplete(GlobalScript.Quests.Rose)) yield return C.Rose.Say("Rose died in a warehouse explosion. She didn't see it coming.", 17);
            else yield return C.Exorcist.Say("Father Joachim hunted down most of the vampires in Santa Monica as Rose anticipated.", 27);
            C.Rose.AnimPrefix = "";
            C.Exorcist.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.Jules))
        {
            C.Jules.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.Jules)) yield return C.Jules.Say("Jules overcome his fears and became a notable vampire as a singer in a punk rock band. His most famous song is Ch-ch-ch-changes.", 13);
            else yield return C.Jules.Say("Jules never got over his fears and was slaughtered in the beach of Santa Monica.", 14);
            C.Jules.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.Dilemma))
        {
            C.Juliette.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            C.Tess.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            // Dilemma_3 decides whether the sisters' story resolves. Within it, Dilemma_1 alone
            // gives Juliette's ending, Dilemma_2 alone gives Tess's, and both together give a
            // two-line shared ending. If Dilemma_3 is present without either of the others, no
            // line is said for this quest.
            if (Globals.HasQuest(GlobalScript.Quests.Dilemma_3))
            {
                if (Globals.HasQuest(GlobalScript.Quests.Dilemma_1) && !Globals.HasQuest(GlobalScript.Quests.Dilemma_2)) yield return C.Juliette.Say("Without the business vision of her sister, Juliette ruined the Madhouse Club in a couple of months. It finally became a pretty successful BD&SM club fulfilling the lowest desires of all Santa Monica's VIPs.", 34);
                else if (!Globals.HasQuest(GlobalScript.Quests.Dilemma_1) && Globals.HasQuest(GlobalScript.Quests.Dilemma_2)) yield return C.Tess.Say("Tess skyrocketed the finances of the Madhouse Club into a multi-million dollar emporium. She became one of the richest vampires in America.", 29);
                else if (Globals.HasQuest(GlobalScript.Quests.Dilemma_1) && Globals.HasQuest(GlobalScript.Quests.Dilemma_2))
                {
                    yield return C.Tess.Say("Working together, the Voermann sisters became unstoppable. Tess skyrocketed the finances of the Madhouse Club into a multi-million dollar emporium.", 30);
                    yield return C.Juliette.Say("Juliette started a private BD&SM club fulfilling the lowest desires of all Santa Monica's VIPs.", 35);
                }
            }
            else
            {
                yield return C.Juliette.Say("The Voermann sisters never resolved their disputes. They eventually destroyed the Madhouse Club and their influence in Santa Monica.", 36);
            }
            C.Juliette.AnimPrefix = "";
            C.Tess.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.Hacking))
        {
            C.BernardThung.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.Hacking)) yield return C.BernardThung.Say("Bernard Thung remained in the power game of Santa Monica for many years to come.", 28);
            else yield return C.BernardThung.Say("Bernard Thung disappeared from the face of earth when the CD-ROM was replaced by the DVD.", 29);
            C.BernardThung.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.Killpatrick))
        {
            C.Killpatrick.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.Killpatrick)) yield return C.Killpatrick.Say("Arthur Killpatrick found a new bounty hunter who kept the business running for many years.", 23);
            else yield return C.Killpatrick.Say("Arthur Killpatrick's bail bonds was closed due to lack of activity. Killpatrick never recovered from the loss.", 24);
            C.Killpatrick.AnimPrefix = "";
        }
        if (Globals.HasQuest(GlobalScript.Quests.SkillBooks))
        {
            C.Jack.AnimPrefix = GlobalScript.TalkPrefix.End.ToString();
            if (Globals.IsQuestComplete(GlobalScript.Quests.SkillBooks)) yield return C.Jack.Say("Jack learned a couple of tricks that saved his ass in the following years. He's probably laughing somewhere right now.", 43);
            else yield return C.Jack.Say("Jack never learned the secrets of the skill books. He laughed anyways.", 44);
            C.Jack.AnimPrefix = "";
        }
        // The closing message follows all character endings. The player is then sent to the title
        // room before the cutscene ends.
        yield return E.Display("Congratulations! You've finished Bloodlust: Santa Monica. Thanks for playing!", 9);
        C.Player.Room = R.Title;
        E.EndCutscene();
        yield return E.Break;
    }
}
