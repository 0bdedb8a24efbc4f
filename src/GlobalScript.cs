/*
 * Holds game-wide state and handlers for a PowerQuest adventure: the learned skills, the chosen
 * character, quest progress and hover/click bookkeeping. Each frame Update reads keyboard
 * shortcuts through UpdateInput and plays a hover sound through UpdateMouseOver. OnMouseClick
 * routes clicks to walking, item use, the special inventory buttons, skill books and skins. Clicks
 * that nothing else handles fall to the Unhandled* coroutines, which speak a random line and
 * report the case through SendAnalytics to both Unity Analytics and GameAnalytics. Quest progress
 * lives in four lists filled by AddQuest, which depends on the Quests enum naming subtasks as
 * Parent_N. The other helpers pick random localized lines and portrait prefixes for the Nosferatu
 * and Toreador checks and play scripted hacking outcomes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Unity.Services.Analytics;
using System;
using Random = UnityEngine.Random;
using System.Runtime.InteropServices;
using GameAnalyticsSDK;

/*
	-Script to handle Global player interaction & character talking
	-This script either interprets or overrides the default commands. See manual for default command.
*/

using PowerScript;
using Debug = UnityEngine.Debug;
using PowerTools.Quest;

public class GlobalScript : GlobalScriptBase<GlobalScript>
{

    /// <summary>
    /// ScriptName of the exit the player last clicked. It is set on the first click on an exit so
    /// that a second click on the same exit can skip the walk. It is cleared on room entry and on
    /// right click.
    /// </summary>
    private string playerIsWalkingTowards;

    /// <summary>
    /// Captured when the SaveLoad inventory button is clicked, just before the title room is made
    /// active.
    /// </summary>
    public Texture2D screenshot;
    /// <summary>
    /// Skill flags. Each goes from false to true when its skill book is read in OnMouseClick, and
    /// nothing in this class sets one back to false.
    /// </summary>
    public bool SkillIntimidate;
    public bool SkillPersuade;
    public bool SkillSeduce;
    public bool SkillKick;
    public bool SkillSteal;
    public bool SkillHack;
    public bool SkillLockpicking;
    public bool SkillBribe;

    /// <summary>
    /// Set by NosferatuIntro to the NPC and dialog tree that were put aside, so they stay reachable
    /// while the NosferatuIntro dialog runs in their place.
    /// </summary>
    public IDialogTree previousDialog;
    public ICharacter previousCharacter;

    /// <summary>
    /// Clickable under the cursor on the previous and the current UpdateMouseOver pass. Comparing
    /// the two makes the hover sound play once per new target rather than on every frame.
    /// </summary>
    private IQuestClickable lastMouseOver;
    private IQuestClickable mouseOver;

    /// <summary>
    /// Quest state as filled by AddQuest. activeQuests holds top-level quests that have started,
    /// and completedQuestSteps holds finished subtasks (names with '_'). completedQuests holds
    /// parents whose subtasks are all finished, and newQuests records every quest AddQuest
    /// accepted.
    /// </summary>
    public List<Quests> activeQuests = new List<Quests>();
    public List<Quests> completedQuestSteps = new List<Quests>();
    public List<Quests> completedQuests = new List<Quests>();
    public List<Quests> newQuests = new List<Quests>();

    /// <summary>
    /// Name of the playable character. IsMale and IsNosferatu compare it to exact names, so any
    /// other value, the default included, answers false to both.
    /// </summary>
    public string Character = "Chloe";

    /// <summary>
    /// Sends one event to Unity Analytics and one to GameAnalytics. args is read as key, value,
    /// key, value..., so it needs an even length; an odd length makes args[i+1] run past the end.
    /// With no args the Unity event carries no parameters and the GameAnalytics id is eventId
    /// alone.
    /// </summary>
    public void SendAnalytics(string eventId, params string[] args)
    {
        CustomEvent e = new CustomEvent(eventId);

        // Builds a readable copy of the pairs for the console log only. The events themselves get
        // their data through e.Add and parseGameAnalyticData.
        String s = "(";

        // Steps two at a time: args[i] is the key and args[i+1] its value.
        for (int i = 0; i < args.Length; i+=2)
        {
            String key = args[i];
            String val = args[i+1];

            e.Add(key, val);

            // Adds the separator after every pair but the last. For args {Hotspot, Door, Room,
            // Bar}, i=0 passes 0 < 2 and gives "Hotspot=Door, ". Then i=2 fails 2 < 2 and gives
            // "Room=Bar", so the log shows (Hotspot=Door, Room=Bar).
            if (i < args.Length - 2)
            {
                s = s + key + "=" + val + ", ";
            } else
            {
                s = s + key + "=" + val; 
            }
        }
        
        AnalyticsService.Instance.RecordEvent(e);

        Debug.Log("Unity Analytic send: " + eventId + " " + s + ")");

        // GameAnalytics gets one colon-joined string rather than key/value parameters.
        string ga = parseGameAnalyticData(eventId, args);
        GameAnalytics.NewDesignEvent(ga);

        Debug.Log("GameAnalytics send: " + ga);
    } 

    /// <summary>
    /// Joins eventId and the values (every second arg) with colons and drops the keys. For example
    /// ("UnhandledUse", "Hotspot", "Door", "Room", "Bar") gives "UnhandledUse:Door:Bar". Like
    /// SendAnalytics, it reads args in pairs and needs an even count.
    /// </summary>
    private string parseGameAnalyticData(string eventId, params string[] args)
    {
        string s = eventId;

        for (int i = 0; i < args.Length; i += 2)
        {
            String val = args[i + 1];
            s = s + ":" + val;

        }
        return s;
    }

    /// <summary>
    /// Opens a feedback form prefilled with the game version and the platform name, then records a
    /// SendFeedback analytics event naming the current room.
    /// </summary>
    public void SendFeedback()
    {
        // Starts as "Linux", so any platform not listed in the switch, the editor included, is
        // reported as Linux.
        string platform = "Linux";

        switch (Application.platform)
        {
            case RuntimePlatform.WindowsPlayer:
                platform = "Windows";
                break;
            case RuntimePlatform.LinuxPlayer:
                platform = "Linux";
                break;
            case RuntimePlatform.WebGLPlayer:
                platform = "Browser";
                break;

        }

        // 1. Build full URL with prefilled answers

        string link = "https://docs.google.com/forms/d/e/YOUR_FORM_ID/viewform?usp=pp_url" +
                      "&entry.2112492588=" + Application.version +
                      "&entry.369557336=" + platform;

        // Opens the link outside the game first; the analytics event follows.
        Application.OpenURL(link);

        Globals.SendAnalytics("SendFeedback", "Room", R.Current.ScriptName);
    }

    /// <summary>
    /// Toggles between the default animations and a skin's. While the idle animation is the plain
    /// "Idle", the skin id becomes a prefix, so skin id Foo sets FooIdle, FooWalk and FooTalk. Any
    /// other idle value restores the plain names. Choosing a second skin while one is worn
    /// therefore returns to the default instead of switching skins.
    /// </summary>
    public void SetPlayerSkin(string SkinId)
    {
        if (C.Player.AnimIdle == "Idle")
        {
            C.Player.AnimIdle = SkinId + "Idle";
            C.Player.AnimWalk = SkinId + "Walk";
            C.Player.AnimTalk = SkinId + "Talk";
        } else
        {
            C.Player.AnimIdle = "Idle";
            C.Player.AnimWalk = "Walk";
            C.Player.AnimTalk = "Talk";
        }
    }

    /// <summary>
    /// True only for the exact, case-sensitive names Matt and Stuart.
    /// </summary>
    public bool IsMale()
    {
        if(Character == "Matt" || Character == "Stuart")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True for Jess and Stuart. NosferatuIntro uses it to decide whether an NPC reacts to the
    /// player's face.
    /// </summary>
    public bool IsNosferatu()
    {
        if (Character == "Jess" || Character == "Stuart")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets the active state of the direct children of the named prop's GameObject. The prop itself
    /// and deeper descendants are left as they are.
    /// </summary>
    public void EnableChildren(string name, bool enable)
    { 
        foreach(Transform child in Prop(name).Instance.gameObject.transform)
        {
            child.gameObject.SetActive(enable);
        }
    }

    /// <summary>
    /// Picks one of 18 localized farewells. Each Localize call pairs the English text with its
    /// string id.
    /// </summary>
    public string GetRandomBye()
    {
        string[] responses = {
                    SystemText.Localize("Goodbye.", 1172),
                    SystemText.Localize("Bye bye.", 1173),
                    SystemText.Localize("Bye.", 1174),
                    SystemText.Localize("See you.", 1175),
                    SystemText.Localize("See you soon.", 1176),
                    SystemText.Localize("See you later.", 1177),
                    SystemText.Localize("See you around.", 1178),
                    SystemText.Localize("See ya!", 1179),
                    SystemText.Localize("I'm out.", 1180),
                    SystemText.Localize("I'm leaving.", 1181),
                    SystemText.Localize("I'm outta here.", 1182),
                    SystemText.Localize("I'm gonna get going.", 1183),
                    SystemText.Localize("I have to go.", 1184),
                    SystemText.Localize("I'll talk to you later.", 1185),
                    SystemText.Localize("Talk to you later.", 1186),
                    SystemText.Localize("Enough talking.", 1187),
                    SystemText.Localize("Let's talk some other time.", 1188),
                    SystemText.Localize("Later.", 1189)
        };

        // Random.Range with int arguments excludes the upper bound, so the index runs 0 to Length
        // - 1 and every line is equally likely.
        int randomIndex = UnityEngine.Random.Range(0, responses.Length);
        return responses[randomIndex];
    }

    /// <summary>
    /// Random startled reaction for an NPC meeting a Nosferatu player. NosferatuIntro speaks it
    /// with the Horror portrait.
    /// </summary>
    public string GetRandomNosferatuIntro()
    {
        string[] responses = {
                    SystemText.Localize("Whoa! What happened to your face?", 1190),
                    SystemText.Localize("Heavens! Your face... what happened?", 1191),
                    SystemText.Localize("Good god! Are you okay? Your face is... unique.", 1192),
                    SystemText.Localize("Ah! You startled me!", 1193),
                    SystemText.Localize("Oh my gosh! You startled me...", 1194),
                    SystemText.Localize("Holy cow! Your face... it's all over the place.", 1195),
                    SystemText.Localize("Jeez! I almost got a stroke!", 1196),
                    SystemText.Localize("My god! Are you alright? Something's wrong with your face.", 1197),
                    SystemText.Localize("Argh! Please, don't hurt me...", 1198),
                    SystemText.Localize("Damn! You really gave me a fright...", 1199),
                    SystemText.Localize("Dear Lord! You're not easy to look at...", 1200),
                    SystemText.Localize("Holy moly! That face is... something else...", 1201),
                    SystemText.Localize("Oh my god! What the hell happened to your face?", 1202),
                    SystemText.Localize("Yikes! What happened to you?", 1203),
                    SystemText.Localize("Oh my! Your face is... different.", 1204),
                    SystemText.Localize("Geez! That face is... intense.", 1205),
                    SystemText.Localize("Oh! You really scared me with... that face...", 1206),
                    SystemText.Localize("Sweet Jesus! I didn't mean to stare, but... wow.", 1207),
                    SystemText.Localize("Good heavens! Is everything okay? Your face is quite... shocking.", 1208),
                    SystemText.Localize("Oh dear! Your face...", 1209),
                    SystemText.Localize("Wow! That face is... unforgettable.", 1210),
                    SystemText.Localize("Wah! What in the world happened to you?", 1084),
                    SystemText.Localize("Oh no! Your face... it's terrifying!", 1085),
                    SystemText.Localize("Ack! Don't sneak up on me like that!", 1086),
                    SystemText.Localize("Whoa, that's... quite a face you've got there.", 1307),
                    SystemText.Localize("By the gods! You gave me a fright!", 1308),
                    SystemText.Localize("Gah! Is that your actual face?", 1365),
                    SystemText.Localize("Sweet mother of mercy! You're horrifying!", 1366),
                    SystemText.Localize("Holy smokes! What's with your face?", 1367),
                    SystemText.Localize("Good grief! Are you all right? That face...", 1368),
                    SystemText.Localize("Holy macaroni! Is that your face?", 1369),
                    SystemText.Localize("Holy cannoli!", 1370),
                    SystemText.Localize("Great googly moogly! You startled me.", 1371),
                    SystemText.Localize("Oh my! Your face is...", 1378),
                    SystemText.Localize("Oh my goodness! You startled me!", 1379),
                    SystemText.Localize("Yikes! Your face is... all over the place.", 1380)
        };

        // Same uniform pick, here over all 36 reactions.
        int randomIndex = UnityEngine.Random.Range(0, responses.Length);
        return responses[randomIndex];
    }

    /// <summary>
    /// One random line out of 36 explanations for the player's face.
    /// </summary>
    public string GetNosferatuIntroCorrectResponse()
    {
        string[] responses = {
                    SystemText.Localize("Happy Halloween! Like my vampire look? The makeup artist went all out this year!", 1211),
                    SystemText.Localize("Yeah, it's bad. The things I do for method acting. I'm playing a ghoul in a play.", 1212),
                    SystemText.Localize("Don't worry, it's just a really good prosthetic. My friends dared me to wear it all day.", 1213),
                    SystemText.Localize("Oh, this? I lost a bet and had to let my kid practice their Halloween makeup on me.", 1214),
                    SystemText.Localize("Don't panic, it's just an allergic reaction.", 1215),
                    SystemText.Localize("Don't panic. Turns out, I'm allergic to bee stings and bad decisions.", 1216),
                    SystemText.Localize("I know, right? Never trust a back-alley plastic surgeon. I just wanted a nose job!", 1217),
                    SystemText.Localize("It's for charity, really. I'm raising awareness for people with unfortunate faces.", 1218),
                    SystemText.Localize("Relax, it's just a hyper-realistic mask. I'm on my way to scare the neighbors for a prank.", 1219),
                    SystemText.Localize("Yeah, I went to a really bad tanning salon. They call it the 'Nosferatu Special.'", 1220),
                    SystemText.Localize("Don't freak out, it's just makeup. I'm auditioning for the lead role in a new horror flick.", 1221),
                    SystemText.Localize("You think this is bad? You should see my driver's license photo!", 1222),
                    SystemText.Localize("It's all special effects. I'm testing out some new makeup for a haunted house attraction.", 1223),
                    SystemText.Localize("Yeah, this is what happens when you let your cat do your makeup.", 1224),
                    SystemText.Localize("It's part of my new skincare routine. They say it gets worse before it gets better, right?", 1225),
                    SystemText.Localize("Nah, I just got into a fight. You should see the other guy.", 1226),
                    SystemText.Localize("It's a side effect of my new night cream. I might have left it on a bit too long.", 1227),
                    SystemText.Localize("You think this is scary? Wait until you see me without my morning coffee...", 1228),

                    SystemText.Localize("Just getting into character for my new job as a haunted house tour guide!", 1229),
                    SystemText.Localize("Oh, this? It's my new anti-aging treatment. I think it's working... backward.", 1381),

                    SystemText.Localize("Relax, I'm just beta-testing a new horror makeup line.", 1382),
                    SystemText.Localize("Oh, this? Bad lighting and worse genetics. That's all.", 1383),
                    SystemText.Localize("Oh, this? I was born this way. My mom says it builds character.", 1384),
                    SystemText.Localize("I've got a rare skin condition. It's totally harmless, though.", 1385),
                    SystemText.Localize("Long story short: never challenge a raccoon to a staring contest.", 1393),
                    SystemText.Localize("I'm part of a medical trial. Side effects may include... this.", 1394),
                    SystemText.Localize("I've got a rare allergy. I think it's to sunlight...", 1395),
                    SystemText.Localize("I was stung by a bee... 87 times. Don't worry, I'm fine.", 1396),
                    SystemText.Localize("What can I say? Beauty is subjective, and I'm ahead of the curve.", 1397),
                    SystemText.Localize("You think this is bad? You should see the other guy.", 1398),
                    SystemText.Localize("Don't worry, it's just a Halloween mask. Happy Halloween!", 1399),
                    SystemText.Localize("Factory accident some years ago. Never got the money for reconstructive surgery.", 1400),
                    SystemText.Localize("War injury. I was lucky the bomb didn't tear my face off.", 1401),
                    SystemText.Localize("There was a fire in my apartment. I got out, but not unscathed.", 1410),
                    SystemText.Localize("Worked in a nuclear facility for years. Guess I wasn't as protected as I thought.", 1411),
                    SystemText.Localize("I used to work in a lab. One wrong move and, well, you can see the results.", 1412),
        };

        int randomIndex = UnityEngine.Random.Range(0, responses.Length);
        return responses[randomIndex];
    }

    /// <summary>
    /// Builds all 49 localized lines, shuffles them and returns the first amount of them, so the
    /// returned lines are distinct from one another. amount must lie between 0 and 49, because
    /// GetRange throws ArgumentException beyond that. A fresh list is built on every call, so one
    /// call's order never carries into the next.
    /// </summary>
    public List<string> GetNosferatuIntroWrongResponses(int amount)
    {
        List<string> responses = new List<string>();

        responses.Add(SystemText.Localize("Well, I was just heading out...", 1230));
        responses.Add(SystemText.Localize("What? No, I really need to leave.", 1231));
        responses.Add(SystemText.Localize("Forget about it.", 1232));
        responses.Add(SystemText.Localize("I'm outta here.", 1233));
        responses.Add(SystemText.Localize("I'm gone. Bye.", 1234));
        responses.Add(SystemText.Localize("Look behind you! A three-headed monkey!", 1235));
        responses.Add(SystemText.Localize("Never mind.", 1236));
        responses.Add(SystemText.Localize("I don't want any trouble, okay?", 1237));
        responses.Add(SystemText.Localize("Just leave me alone.", 1238));
        responses.Add(SystemText.Localize("Alright, I'm out. See ya!", 1239));
        responses.Add(SystemText.Localize("Well, that was a bad idea.", 1240));
        responses.Add(SystemText.Localize("Don't worry, I've heard that before.", 1241));
        responses.Add(SystemText.Localize("Yeah, whatever...", 1242));
        responses.Add(SystemText.Localize("If I had a dollar for every time I heard that...", 1243));
        responses.Add(SystemText.Localize("Uh-oh.", 1244));
        responses.Add(SystemText.Localize("Gotta run.", 1245));
        responses.Add(SystemText.Localize("Nope, I'm not dealing with this tonight.", 1246));
        responses.Add(SystemText.Localize("Gotta dash, see ya.", 1247));
        responses.Add(SystemText.Localize("Yeah, I think I'll pass on this conversation.", 1248));
        responses.Add(SystemText.Localize("Who, me?", 1249));
        responses.Add(SystemText.Localize("Oh, you must be mistaken.", 1250));
        responses.Add(SystemText.Localize("No trouble here, just passing through.", 1251));
        responses.Add(SystemText.Localize("Just passing through.", 1252));
        responses.Add(SystemText.Localize("I'm outta here. Adios!", 1253));
        responses.Add(SystemText.Localize("Well, that went south quickly...", 1254));
        responses.Add(SystemText.Localize("Join the club, buddy.", 1255));
        responses.Add(SystemText.Localize("If I had a penny for every time someone said that...", 1256));
        responses.Add(SystemText.Localize("I was just on my way out.", 1257));
        responses.Add(SystemText.Localize("Not sticking around for this.", 1258));
        responses.Add(SystemText.Localize("Nice try, but I'm leaving.", 1259));
        responses.Add(SystemText.Localize("I'm leaving.", 1260));
        responses.Add(SystemText.Localize("I'd love to stay, but I can't.", 1261));
        responses.Add(SystemText.Localize("Well, this just got awkward.", 1262));
        responses.Add(SystemText.Localize("Awkward.", 1263)); 
        responses.Add(SystemText.Localize("Thanks, but no thanks.", 1264));
        responses.Add(SystemText.Localize("This has been... interesting.", 1265));
        responses.Add(SystemText.Localize("Enough chit-chat. I must be off.", 1266));
        responses.Add(SystemText.Localize("Don't worry. You won't see me again.", 1267));
        responses.Add(SystemText.Localize("That's all you need to know. I'm leaving.", 1268));
        responses.Add(SystemText.Localize("Our time is up.", 1269));
        responses.Add(SystemText.Localize("This conversation is over. I'm leaving.", 1270));
        responses.Add(SystemText.Localize("You've seen enough. I'm out.", 1271));
        responses.Add(SystemText.Localize("It's best I leave now. ", 1272));
        responses.Add(SystemText.Localize("Our discussion ends here.", 1273));
        responses.Add(SystemText.Localize("Time for me to disappear.", 1274));
        responses.Add(SystemText.Localize("I'm done here.", 1275));
        responses.Add(SystemText.Localize("I need to go.", 1276));
        responses.Add(SystemText.Localize("I have to go now.", 1277));
        responses.Add(SystemText.Localize("Enough talk.", 1278));

        // Called for its effect on responses, and no return value is kept. Without reordering,
        // GetRange would always return the first lines in listed order.
        ExtentionMethods.Shuffle(responses);

        // GetRange copies the leading amount entries into a new list; amount 0 gives an empty
        // list.
        return responses.GetRange(0, amount);
    }

    /// <summary>
    /// One random line out of 33 short acceptances and remarks.
    /// </summary>
    public string GetRandomNosferatuOutro()
    {
        string[] responses = {
                    SystemText.Localize("Alright.", 1279),
                    SystemText.Localize("Fine.", 1280),
                    SystemText.Localize("Sure, if you say so...", 1281),
                    SystemText.Localize("Whatever.", 1282),
                    SystemText.Localize("Got it, whatever.", 1283),
                    SystemText.Localize("Yeah, okay.", 1284),
                    SystemText.Localize("Alright, whatever you say.", 1285),
                    SystemText.Localize("Fine by me.", 1286),
                    SystemText.Localize("Okay.", 1287),
                    SystemText.Localize("Okay then.", 1288),
                    SystemText.Localize("Okay, sure.", 1289),
                    SystemText.Localize("Sure thing.", 1290),
                    SystemText.Localize("Alright, I guess.", 1291),
                    SystemText.Localize("Yeah, sure, whatever.", 1292),
                    SystemText.Localize("Alright, I'll go with it.", 1293),
                    SystemText.Localize("Sure, why not.", 1294),
                    SystemText.Localize("Sure.", 1295),
                    SystemText.Localize("Fine, if that's how it is.", 1296),
                    SystemText.Localize("Sure, let's go with that.", 1297),

                    SystemText.Localize("You must have some intense allergies...", 1298),
                    SystemText.Localize("Wow, you must have a great story behind that face...", 1299),
                    SystemText.Localize("Okay, that's a new one for me.", 1300),
                    SystemText.Localize("I must be seeing things...", 1301),
                    SystemText.Localize("Well, I didn't expect that answer.", 1302),
                    SystemText.Localize("Yeah, your face is quite... unique.", 1303),
                    SystemText.Localize("Sorry, you just caught me off guard.", 1304),
                    SystemText.Localize("Right... got it.", 1305),
                    SystemText.Localize("Wow, I've seen a lot, but this is... something else.", 1306),

                    SystemText.Localize("If you say so.", 1413),
                    SystemText.Localize("Yeah, whatever.", 1414),
                    SystemText.Localize("I'm not sure about that. But let's go with it.", 1415),
                    SystemText.Localize("I've heard some weird stuff, but I'm not sure about this one.", 1416),


                    SystemText.Localize("Anyways.", 1423),
        };

        int randomIndex = UnityEngine.Random.Range(0, responses.Length);
        return responses[randomIndex];
    }

    /// <summary>
    /// Coroutine that wraps the start of a conversation. If the player is a Nosferatu and npc has
    /// not had its intro, npc says a startled line, npc and dialogTree are kept in
    /// previousCharacter and previousDialog, and the NosferatuIntro dialog starts instead of
    /// dialogTree. Otherwise dialogTree starts directly. NosferatuIntroCompleted is only read here,
    /// so unless it is set elsewhere the intro plays on every talk.
    /// </summary>
    public IEnumerator NosferatuIntro(ICharacter npc, IDialogTree dialogTree)
    {
        if (Globals.IsNosferatu() && npc.NosferatuIntroCompleted == false)
        {
            // The Horror prefix lasts for this one line and is cleared afterwards, so later speech
            // uses the normal portrait.
            npc.AnimPrefix = TalkPrefix.Horror.ToString();
            yield return npc.Say(Globals.GetRandomNosferatuIntro());
            npc.AnimPrefix = "";
            previousCharacter = npc;
            previousDialog = dialogTree;
            // dialogTree is not started on this path; it is only stored in previousDialog.
            D.NosferatuIntro.Start();
            yield return E.Break;
        } else {
            dialogTree.Start();
            
        }
        yield return E.Break;
    }

    /// <summary>
    /// Portrait prefix for a wrong answer, with a one-in-three chance each. The empty string keeps
    /// the default portrait, and the other two choices are Surprise and Confused.
    /// </summary>
    public string GetNosferatuWrongPortrait()
    {
        string[] responses = {
                    "",
                    TalkPrefix.Surprise.ToString(),
                    TalkPrefix.Confused.ToString(),
                };

        int randomIndex = UnityEngine.Random.Range(0, responses.Length);
        return responses[randomIndex];
    }

    /// <summary>
    /// Either the empty string (default portrait) or Smile, each with chance one half.
    /// </summary>
    public string GetNosferatuCorrectPortrait()
    {
        string[] responses = {
                    "",
                    TalkPrefix.Smile.ToString(),
                };

        int randomIndex = UnityEngine.Random.Range(0, responses.Length);
        return responses[randomIndex];
    }

    /// <summary>
    /// Same pattern as GetNosferatuIntroWrongResponses, over 78 lines: build, shuffle, take the
    /// first amount. amount must not exceed 78.
    /// </summary>
    public List<string> GetToreadorWrongResponses(int amount)
    {
        List<string> responses = new List<string>();

        responses.Add(SystemText.Localize("Such beauty...", 1424));
        responses.Add(SystemText.Localize("The canvas breathes life itself.", 1425));
        responses.Add(SystemText.Localize("Every stroke tells a story.", 1426));
        responses.Add(SystemText.Localize("The colors, the light...", 1427));
        responses.Add(SystemText.Localize("I am one with this masterpiece.", 1428));
        responses.Add(SystemText.Localize("Each detail whispers secrets meant only for my soul.", 1429));
        responses.Add(SystemText.Localize("This... this is perfection.", 1430));

        responses.Add(SystemText.Localize("I could lose myself in it forever.", 1438));
        responses.Add(SystemText.Localize("Every brushstroke whispers secrets of eternity.", 1439));
        responses.Add(SystemText.Localize("I can feel it pulling at my very soul.", 1440));
        responses.Add(SystemText.Localize("The colors... they're alive.", 1441));
        responses.Add(SystemText.Localize("How can I ever look away?", 1442));
        responses.Add(SystemText.Localize("Each detail is a universe.", 1443));
        responses.Add(SystemText.Localize("This painting holds a story...", 1444));
        responses.Add(SystemText.Localize("I could stare at this forever.", 1445));
        responses.Add(SystemText.Localize("I can almost feel the artist's heartbeat.", 1446));
        responses.Add(SystemText.Localize("How can something so still feel so alive?", 1447));
        responses.Add(SystemText.Localize("I can't leave it... not yet.", 1448));

        responses.Add(SystemText.Localize("Oh! The brushstrokes...", 1459));
        responses.Add(SystemText.Localize("It whispers from the artist's soul.", 1460));
        responses.Add(SystemText.Localize("The light dances so perfectly.", 1461));
        responses.Add(SystemText.Localize("The canvas breathes with life of its own.", 1462));
        responses.Add(SystemText.Localize("These colors are eternal.", 1463));
        responses.Add(SystemText.Localize("Such harmony in chaos...", 1464));
        responses.Add(SystemText.Localize("I can hear the music of this painting.", 1465));
        responses.Add(SystemText.Localize("The brushstrokes are pulling me in...", 1466));
        responses.Add(SystemText.Localize("I'm part of the canvas.", 1467));
        responses.Add(SystemText.Localize("The colors are so alive.", 1468));

        responses.Add(SystemText.Localize("It's wrapping around me, swallowing me whole.", 1482));
        responses.Add(SystemText.Localize("The light... it's so warm.", 1483));
        responses.Add(SystemText.Localize("It's calling me deeper, into its heart.", 1484));
        responses.Add(SystemText.Localize("Every detail grows sharper...", 1485));
        responses.Add(SystemText.Localize("I can see worlds within this frame.", 1486));
        responses.Add(SystemText.Localize("I can hear the laughter that lives inside this painting.", 1487));
        responses.Add(SystemText.Localize("The brushstrokes are rivers.", 1488));
        responses.Add(SystemText.Localize("The colors are all around me.", 1489));
        responses.Add(SystemText.Localize("This world is so vivid, so perfect.", 1490));
        responses.Add(SystemText.Localize("Why would I ever want to leave?", 1491));

        responses.Add(SystemText.Localize("Every detail feels alive...", 1510));
        responses.Add(SystemText.Localize("It's breathing, and I'm breathing with it.", 1511));
        responses.Add(SystemText.Localize("The shadows in the painting whisper my name...", 1512));
        responses.Add(SystemText.Localize("This painting knows I belong here.", 1513));
        responses.Add(SystemText.Localize("I'm becoming one with the painting.", 1514));
        responses.Add(SystemText.Localize("I can feel the canvas wrapping around me...", 1515));
        responses.Add(SystemText.Localize("These colors have devoured me...", 1516));
        responses.Add(SystemText.Localize("I am nothing but a reflection of its beauty now.", 1517));
        responses.Add(SystemText.Localize("I can hear the heartbeat of the painting...", 1518));
        responses.Add(SystemText.Localize("Its heart is beating in time with mine.", 1519));
        responses.Add(SystemText.Localize("The air here tastes of eternity...", 1520));

        responses.Add(SystemText.Localize("I can never leave. I don't want to leave.", 1531));
        responses.Add(SystemText.Localize("I am becoming the painting.", 1532));
        responses.Add(SystemText.Localize("My thoughts are its shadows, my soul its light.", 1533));
        responses.Add(SystemText.Localize("Time has stopped, space has vanished...", 1534));
        responses.Add(SystemText.Localize("Only this endless beauty remains.", 1535));

        responses.Add(SystemText.Localize("Every stroke is perfection, every color a hymn to eternity.", 1540));
        responses.Add(SystemText.Localize("This painting holds the secrets of the universe within its frame.", 1541));
        responses.Add(SystemText.Localize("The light in this piece feels as though it was stolen from the heavens.", 1542));
        responses.Add(SystemText.Localize("It's not just art.", 1543));
        responses.Add(SystemText.Localize("It's a window into the soul of creation itself.", 1544));
        responses.Add(SystemText.Localize("The colors hum with life, each one a symphony of emotion.", 1545));
        responses.Add(SystemText.Localize("The composition is so flawless.", 1546));

        responses.Add(SystemText.Localize("It feels as though the world revolves around it.", 1553));
        responses.Add(SystemText.Localize("This beauty transcends time.", 1554));
        responses.Add(SystemText.Localize("It feels older than the stars yet eternally fresh.", 1555));
        responses.Add(SystemText.Localize("It's breathing beauty into the air around it.", 1556));
        responses.Add(SystemText.Localize("I need to see the brushstrokes up close...", 1557));
        responses.Add(SystemText.Localize("The closer I get, the more alive it feels.", 1558));
        responses.Add(SystemText.Localize("I could reach out and touch its soul.", 1559));
        responses.Add(SystemText.Localize("Every detail pulls me further in...", 1560));
        responses.Add(SystemText.Localize("I can almost feel the artist's hand guiding me.", 1561));

        responses.Add(SystemText.Localize("The shadows deepen as I approach...", 1570));
        responses.Add(SystemText.Localize("It's whispering secrets only I am meant to hear.", 1571));
        responses.Add(SystemText.Localize("This painting is growing, expanding to welcome me into its world.", 1572));
        responses.Add(SystemText.Localize("Each step brings me closer to perfection.", 1573));
        responses.Add(SystemText.Localize("The canvas itself is pulling me in.", 1574));
        responses.Add(SystemText.Localize("Just a step closer.", 1575));
        responses.Add(SystemText.Localize("I need to see this masterpiece up close.", 1576));
        responses.Add(SystemText.Localize("A little closer.", 1577));

        ExtentionMethods.Shuffle(responses);

        return responses.GetRange(0, amount);
    }

    /// <summary>
    /// One random line out of 32 in which the player pulls away from the artwork.
    /// </summary>
    public string GetToreadorCorrectResponse()
    {
        string[] responses = {
                    SystemText.Localize("Focus... art can wait.", 1585),
                    SystemText.Localize("Beauty is eternal, but I won't be if I stare too long.", 1586),
                    SystemText.Localize("Control yourself. You're more than just a slave to beauty.", 1587),
                    SystemText.Localize("Art is timeless. This moment isn't. Stay sharp.", 1588),
                    SystemText.Localize("This is not the time for indulgence.", 1589),
                    SystemText.Localize("There's work to be done.", 1590),
                    SystemText.Localize("I can appreciate it later.", 1591),
                    SystemText.Localize("Right now, I must act.", 1592),


                    SystemText.Localize("This is a beautiful distraction, not a necessity.", 1613),
                    SystemText.Localize("Move on.", 1614),
                    SystemText.Localize("Even the most beautiful things will fade if I lose myself now.", 1615),
                    SystemText.Localize("I control my desires. They do not control me.", 1616),
                    SystemText.Localize("Right now I must keep going.", 1617),
                    SystemText.Localize("This perfection is fleeting; I cannot afford to be.", 1618),
                    SystemText.Localize("Stay in the moment.", 1619),
                    SystemText.Localize("Every second I waste could be my last.", 1620),
                    SystemText.Localize("Keep moving.", 1621),

                    SystemText.Localize("Art is eternal, but my time is not.", 1630),
                    SystemText.Localize("Focus.", 1631),
                    SystemText.Localize("Focus, focus, focus.", 1632),
                    SystemText.Localize("Admiration can wait.", 1633),
                    SystemText.Localize("Other things demands my attention now.", 1634),
                    SystemText.Localize("It pains me, but I must keep going.", 1635),
                    SystemText.Localize("The show must go on.", 1636),
                    SystemText.Localize("I must go on.", 1637),
                    SystemText.Localize("I cannot afford to be distracted now.", 1638),

                    SystemText.Localize("Remember what happened last time.", 1647),
                    SystemText.Localize("I don't need more distractions.", 1648),
                    SystemText.Localize("Not again. I must go on.", 1649),
                    SystemText.Localize("Please, I must keep going forward.", 1650),
                    SystemText.Localize("Be strong.", 1651),
                    SystemText.Localize("There's things to do elsewhere.", 1656),
        };

        int randomIndex = UnityEngine.Random.Range(0, responses.Length);
        return responses[randomIndex];
    }

    /// <summary>
    /// Uniform pick among four prefixes. Unlike the Nosferatu helpers this list has no empty entry,
    /// so a non-default portrait is always chosen.
    /// </summary>
    public string GetToreadorWrongPortrait()
    {
        string[] responses = {
                    TalkPrefix.Smile.ToString(),
                    TalkPrefix.Surprise.ToString(),
                    TalkPrefix.Confused.ToString(),
                    TalkPrefix.Blood.ToString(),
                };

        int randomIndex = UnityEngine.Random.Range(0, responses.Length);
        return responses[randomIndex];
    }

    /// <summary>
    /// Either the empty string (default portrait) or Angry, one half each.
    /// </summary>
    public string GetToreadorCorrectPortrait()
    {
        string[] responses = {
                    "",
                    TalkPrefix.Angry.ToString(),
                };

        int randomIndex = UnityEngine.Random.Range(0, responses.Length);
        return responses[randomIndex];
    }

    /// <summary>
    /// Cutscene that moves the player out of the room and has them say they lost consciousness. The
    /// room switch happens while the screen is faded out. SuitesHallway, SuitesCarlton and
    /// NoirGallery lead to MainStreet, and MadhouseOffice leads to SecondStreet. In any other room
    /// the player stays where they are, but the fades and lines still play.
    /// </summary>
    public IEnumerator ToreadorPenalty()
    {
        E.StartCutscene();
        yield return E.FadeOut(0.2f);
        switch (R.Current.ScriptName)
        {
            case "SuitesHallway":
            case "SuitesCarlton":
            case "NoirGallery":
                E.ChangeRoom(R.MainStreet);
                break;
            case "MadhouseOffice":
                E.ChangeRoom(R.SecondStreet);
                break;
        }
        yield return E.FadeIn(0.2f);
        yield return E.WaitSkip(1f);
        // Each prefix lasts for one line. The last is cleared before EndCutscene, so speech after
        // the cutscene uses the default portrait.
        C.Player.AnimPrefix = TalkPrefix.Surprise.ToString();
        yield return C.Player.Say("Oh! I lost track of time.", 549);
        C.Player.AnimPrefix = TalkPrefix.Confused.ToString();
        yield return C.Player.Say("I must have lost consciousness.", 550);
        C.Player.AnimPrefix = "";
        E.EndCutscene();

        yield return E.Break;
    }

    /// <summary>
    /// Also bound to F1 in UpdateInput.
    /// </summary>
    public void ShowHelpDialog()
    {
        G.Controls.Show();
    }

    /// <summary>
    /// Registers a quest or subtask once; HasQuest makes repeats a no-op. Every accepted quest
    /// plays the QuestUpdated sound and joins newQuests. A subtask (name with '_') counts as done
    /// on arrival: it joins completedQuestSteps, its parent becomes active if it was not, and the
    /// parent joins completedQuests when this was its last open subtask. A top-level quest only
    /// joins activeQuests.
    /// </summary>
    public void AddQuest(Quests quest)
    {
        if (!HasQuest(quest))
        {
            PowerTools.Quest.SystemAudio.Play("QuestUpdated");
            newQuests.Add(quest);

            // Worked example: with Bullock_1 done, AddQuest(Bullock_2) adds Bullock_2 to
            // completedQuestSteps, and Bullock is already active. IsQuestComplete(Bullock) then
            // finds Bullock_3 missing, so completedQuests stays as it was.
            if (quest.ToString().Contains("_"))
            {
                completedQuestSteps.Add(quest);

                Quests parentQuest = GetQuestFromSubtask(quest);

                // A subtask arriving before its parent still makes the parent active. The parent's
                // own later AddQuest is then a no-op through HasQuest.
                if (!activeQuests.Contains(parentQuest))
                {
                    activeQuests.Add(parentQuest);

                    Debug.Log("Added parent quest: " + parentQuest.ToString());
                }

                if (IsQuestComplete(parentQuest))
                {
                    completedQuests.Add(parentQuest);
                }
            }
            else
            {
                activeQuests.Add(quest);
            }
        }
    }

    /// <summary>
    /// Relies on the enum convention that only subtasks carry an underscore.
    /// </summary>
    public bool IsQuestSubtask(Quests quest)
    {
        string questName = quest.ToString();

        return questName.Contains("_");
    }

    /// <summary>
    /// Maps Parent_N to Parent by parsing the text before the first '_'. Top-level quests map to
    /// Quests.None. If the prefix names no enum value, TryParse fails and result is left at
    /// default(Quests), which is None, the first member.
    /// </summary>
    public Quests GetQuestFromSubtask(Quests quest)
    {
        string questName = quest.ToString();

        if (IsQuestSubtask(quest))
        {
            Enum.TryParse(questName.Split('_')[0], out Quests result);

            return result;
        }

        return Quests.None;
    }

    /// <summary>
    /// A quest counts as held if it is active or is a finished subtask. completedQuests is not
    /// consulted, so a parent is recognized only through activeQuests.
    /// </summary>
    public bool HasQuest(Quests quest)
    {
        return activeQuests.Contains(quest) || completedQuestSteps.Contains(quest);
    }

    /// <summary>
    /// Scans every Quests value for names whose prefix before '_' equals this quest's prefix, then
    /// requires each of them to be in completedQuestSteps. Since only the prefix is used, passing a
    /// subtask checks its parent. A quest with no subtasks gets an empty list and returns true.
    /// Example: Dog has only Dog_1, so Dog is complete once Dog_1 is in completedQuestSteps.
    /// </summary>
    public bool IsQuestComplete(Quests quest)
    {
        string questName = quest.ToString().Split('_')[0]; // gets the part before _ (e.g., Bullock from Bullock_3)
        List<Quests> subtasks = new List<Quests>();

        // Collect all subtasks of the quest
        foreach (Quests value in Enum.GetValues(typeof(Quests)))
        {
            // The prefixes are compared for exact equality, which keeps similar names apart; for
            // example Dog_1 never counts toward Doomsayer.
            if (value != Quests.None && Globals.IsQuestSubtask(value))
            {
                if (value.ToString().Split('_')[0] == questName)
                {
                    subtasks.Add(value);
                }
            }
        }

        int completedSubtasks = 0;

        // Check if all subtasks are in the completedQuestSteps list
        foreach (Quests subtask in subtasks)
        {
            if (!completedQuestSteps.Contains(subtask))
            {
                return false; // One subtask is incomplete, so the quest is not complete
            }
            completedSubtasks++;
        }

        // Only mark the quest as complete if all subtasks are done
        if (completedSubtasks != subtasks.Count)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Zooms the camera in for conversations. ResetDialogZoom takes it back and gets the same 1f
    /// second argument.
    /// </summary>
    public void SetDialogZoom()
    {
        Camera.SetZoom(1.5f, 1f);
    }

    public void ResetDialogZoom()
    {
        Camera.ResetZoom(1f);
    }

    /// <summary>
    /// Sets the two colours of the dialog tree GUI, ColorDefault and ColorUsed, for ordinary
    /// conversations. If a hex string fails to parse, the colour already set stays.
    /// SetHackingDialogTree writes the same two fields, so whichever ran last decides the look;
    /// call the matching one before showing a tree.
    /// </summary>
    public void SetDialogTree()
    {
        GuiDialogTreeComponent guiDialogTreeComponent = G.DialogTree.Instance.GetComponent<GuiDialogTreeComponent>();

        Color color;
        if (ColorUtility.TryParseHtmlString("#B4202A", out color))
        {
            guiDialogTreeComponent.ColorDefault = color;
        }

        if (ColorUtility.TryParseHtmlString("#73172D", out color))
        {
            guiDialogTreeComponent.ColorUsed = color;
        }
    }

    /// <summary>
    /// Hacking counterpart of SetDialogTree, writing other hex colours into the same two fields.
    /// </summary>
    public void SetHackingDialogTree()
    {
        GuiDialogTreeComponent guiDialogTreeComponent = G.DialogTree.Instance.GetComponent<GuiDialogTreeComponent>();

        Color color;
        if (ColorUtility.TryParseHtmlString("#14A02E", out color))
        {
            guiDialogTreeComponent.ColorDefault = color;
        }

        if (ColorUtility.TryParseHtmlString("#1A7A3E", out color))
        {
            guiDialogTreeComponent.ColorUsed = color;
        }
    }

    /// <summary>
    /// Scripted successful hack. The player speaks a line, then the Hack animation and its sound
    /// run for a skippable 2 seconds, then one of three success lines follows. The animation and
    /// sound are stopped before the final line so neither outlasts the wait.
    /// </summary>
    public IEnumerator HackSuccess()
    {
        yield return C.Player.Say("Let me put my hacking skills to the test...", 390);
        // The background animation lets the coroutine continue into the wait; StopAnimation after
        // the wait ends it.
        C.Player.PlayAnimationBG("Hack", false);
        SystemAudio.Play("Hacking");
        yield return E.WaitSkip(2f);
        C.Player.StopAnimation();
        SystemAudio.Stop("Hacking", 0f);

        // Range(0, 3) yields 0, 1 or 2, one for each case, so a line is always spoken.
        int randomValue = UnityEngine.Random.Range(0, 3);

        switch (randomValue)
        {
            case 0:
                yield return C.Player.Say("I'm in!", 391);
                break;
            case 1:
                yield return C.Player.Say("Hacked!", 392);
                break;
            case 2:
                yield return C.Player.Say("Yeah! Password hacked.", 393);
                break;
        }

        yield return E.Break;
    }

    /// <summary>
    /// Random password for display. Range(6, 11) on ints excludes 11, so lengths run from 6 to 10,
    /// with each character drawn independently.
    /// </summary>
    private string GetRandomPassword()
    {
        string result = "";
        int minLength = 6;
        int maxLength = 11;
        int lengthOfPassword = UnityEngine.Random.Range(minLength, maxLength);

        for(int i = 0; i < lengthOfPassword; i++)
        {
            result += GetRandomLetter().ToString();
        }

        return result;
    }

    /// <summary>
    /// Uniform pick from 62 characters: lower-case letters, digits and upper-case letters.
    /// </summary>
    public char GetRandomLetter()
    {
        string characters = "abcdefghijklmnopqrstuvwxyz1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        int randomIndex = UnityEngine.Random.Range(0, characters.Length);

        return characters[randomIndex];
    }

    /// <summary>
    /// Scripted failed hack. It has the same opening as HackSuccess; then, unless randomPassword is
    /// false, the player reads out a made-up password, followed by one of five angry lines. The
    /// Angry prefix is cleared at the end so later speech is normal.
    /// </summary>
    public IEnumerator HackFail(bool randomPassword = true)
    {
        yield return C.Player.Say("Let me put my hacking skills to the test...", 394);
        C.Player.PlayAnimationBG("Hack", false);
        SystemAudio.Play("Hacking");
        yield return E.WaitSkip(2f);
        C.Player.StopAnimation();
        SystemAudio.Stop("Hacking", 0f);
        

        if (randomPassword == true)
        {
            // Passed without a string id, because the text is built at run time from
            // GetRandomPassword.
            yield return C.Player.Say("Password: " + GetRandomPassword());
        }


        // Range(0, 5) gives 0 to 4, matching the five cases.
        int randomValue = UnityEngine.Random.Range(0, 5);
        C.Player.AnimPrefix = TalkPrefix.Angry.ToString();



        switch (randomValue)
        {
            case 0:                
                yield return C.Player.Say("Oh! Shit! Wrong password!", 395);
                break;
            case 1:                
                yield return C.Player.Say("Dang! It's the wrong password!", 396);
                break;
            case 2:                
                yield return C.Player.Say("Crap! Not the correct password!", 397);
                break;
            case 3:                
                yield return C.Player.Say("Arg! It's not the right password!", 467);
                break;
            case 4:
                yield return C.Player.Say("Shoot! Wrong password!", 468);
                break;
        }

        C.Player.AnimPrefix = "";

        yield return E.Break;
    }

    public void OnGameStart()
    {
    }

    public void OnPostRestore(int version)
    {
    }

    /// <summary>
    /// Clears the recorded exit, so a click on an exit in the new room starts fresh instead of
    /// matching a name from the old room.
    /// </summary>
    public void OnEnterRoom()
    {
        playerIsWalkingTowards = null;
    }

    /// <summary>
    /// Reports every room entry as an EnterRoom event with the room's script name.
    /// </summary>
    public IEnumerator OnEnterRoomAfterFade()
    {
        Globals.SendAnalytics("EnterRoom", "Room", R.Current.ScriptName);
        yield return E.Break;
    }

    public IEnumerator OnExitRoom(IRoom oldRoom, IRoom newRoom)
    {
        yield return E.Break;
    }

    public IEnumerator UpdateBlocking()
    {
        yield return E.Break;
    }

    /// <summary>
    /// Input is read before the hover check on each frame.
    /// </summary>
    public void Update()
    {
        UpdateInput();
        UpdateMouseOver();
    }

    public void UpdateNoPause()
    {
    }

    /// <summary>
    /// Order matters here. Cutscene skip, help and dialog skip run first, even in the title room
    /// and while blocked. The title room and the blocked state then cut off the rest. Debug keys
    /// come last and need a debug build with backquote or backslash held.
    /// </summary>
    private void UpdateInput()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            E.SkipCutscene();
        }

        if (Input.GetKeyUp(KeyCode.F1))
        {
            ShowHelpDialog();
        }

        // GetKey on Escape is true on every frame it is held, so holding Escape keeps skipping
        // dialog lines. Space and the right mouse button act once per press.
        if (Input.GetKey(KeyCode.Escape) || Input.GetMouseButtonDown(1) || Input.GetKeyDown(KeyCode.Space))
        {
            E.SkipDialog(false);
        }

        // The title room accepts only the keys above.
        if (R.Current == R.Title)
        {
            return;
        }

        // Computed before the blocked check so the F9 handling can use it. It is always false in a
        // non-debug build.
        bool debugKeyHeld = Debug.isDebugBuild && (Input.GetKey(KeyCode.BackQuote) || Input.GetKey(KeyCode.Backslash));

        if (E.GetBlocked())
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Tab))
        {
            G.Hints.Show();
        }

        // Q toggles the journal, and closing it also shows the inventory bar. With the debug key
        // held, the same Q press also runs the debug quest grant further down.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            if (G.QuestJournal.Visible == false)
            {
                G.QuestJournal.Show();
            }
            else
            {
                G.QuestJournal.Hide();
                G.InventoryBar.Show();
            }
        }

        // F5 and F7 share save slot 1, so each quicksave overwrites the last and a quickload
        // restores the latest.
        if (Input.GetKeyDown(KeyCode.F5))
        {
            E.Save(1, "Quicksave");
        }

        if (Input.GetKeyDown(KeyCode.F7))
        {
            E.RestoreSave(1);
        }

        // With the debug key held, the restart keeps the current room and runs its
        // m_debugStartFunction; otherwise it is a plain E.Restart.
        if (Input.GetKeyDown(KeyCode.F9))
        {
            if (debugKeyHeld)
            {
                E.Restart(E.GetCurrentRoom(), E.GetCurrentRoom().Instance.m_debugStartFunction);
            }
            else
            {
                E.Restart();
            }
        }

        // Everything below is a debug cheat.
        if (debugKeyHeld == false)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.T) && R.MainStreet.Current)
        {
            R.MainStreet.GetScript<RoomMainStreet>().ShowTaxi();
        }

        // Starts every top-level quest. Subtasks are skipped, so nothing is marked complete.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            foreach (Quests quest in Enum.GetValues(typeof(Quests)))
            {
                if (!IsQuestSubtask(quest))
                {
                    AddQuest(quest);
                }
            }
        }

        // Adds every value in declaration order. Parents come before their subtasks, so each
        // subtask lands in completedQuestSteps, and at its last subtask the parent joins
        // completedQuests.
        if (Input.GetKeyDown(KeyCode.C))
        {
            foreach (Quests quest in Enum.GetValues(typeof(Quests)))
            {
                AddQuest(quest);
            }
        }

        // Marks every inventory item returned by the save-flag-not-dirtied accessor as owned.
        if (Input.GetKeyDown(KeyCode.I))
        {
            PowerQuest.Get.GetInventoryItems_SaveFlagNotDirtied().ForEach(item => item.Owned = true);
        }

        // PageDown scales the multiplier by 0.8 and PageUp adds 0.2. From 1, down gives 0.8 then
        // 0.64, and up from 0.64 gives 0.84. End resets it to 1.
        if (Input.GetKeyDown(KeyCode.PageDown))
        {
            Systems.Time.SetDebugTimeMultiplier(Systems.Time.GetDebugTimeMultiplier() * 0.8f);
        }

        if (Input.GetKeyDown(KeyCode.PageUp))
        {
            Systems.Time.SetDebugTimeMultiplier(Systems.Time.GetDebugTimeMultiplier() + 0.2f);
        }

        if (Input.GetKeyDown(KeyCode.End))
        {
            Systems.Time.SetDebugTimeMultiplier(1f);
        }
    }

    public IEnumerator OnAnyClick()
    {
        yield return E.Break;
    }

    public IEnumerator OnWalkTo()
    {
        yield return E.Break;
    }

    /// <summary>
    /// Routes a click by priority: a held item is dropped first, then a hidden cursor blocks the
    /// click, then GUI clicks stop early. Left clicks cover walking, using the held item, inventory
    /// buttons, skill books, skins, picking up an item and using a hotspot. Right clicks on
    /// inventory look. Every handled case returns, so the first match wins.
    /// </summary>
    public void OnMouseClick(bool leftClick, bool rightClick)
    {
        // Read once and reused by the drop rule and by the walk case.
        bool mouseOverSomething = E.GetMouseOverClickable() != null;

        // Drop the held item on right click, on a click at nothing, or when no cursor is shown
        if (C.Plr.HasActiveInventory && (rightClick || (!mouseOverSomething && leftClick) || Cursor.NoneCursorActive))
        {
            // Clearing I.Active drops the held item and ends the click with no other action.
            I.Active = null;
            return;
        }

        // A hidden cursor blocks all further handling; any held item was already dropped above.
        if (Cursor.NoneCursorActive)
        {
            return;
        }

        // A GUI click gets only the click sound here.
        if (E.GetMouseOverType() == eQuestClickableType.Gui)
        {
            SystemAudio.Play("Click");
            return;
        }

        if (leftClick)
        {
            if (mouseOverSomething == false)
            {
                E.ProcessClick(eQuestVerb.Walk);
                return;
            }

            // With an item held and the cursor not overridden, the click uses that item on
            // whatever is under the mouse.
            if (C.Plr.HasActiveInventory && !Cursor.InventoryCursorOverridden)
            {
                SystemAudio.Play("Click");
                E.ProcessClick(eQuestVerb.Inventory);
                return;
            }

            // Clicking an item in the inventory. The four button items act at once, then skill
            // books and skins are checked, and any other item becomes the held item.
            if (E.GetMouseOverType() == eQuestClickableType.Inventory)
            {
                IInventory item = (IInventory)E.GetMouseOverClickable();

                // QuestJournal toggles the journal; unlike the Q key, closing it here does not
                // also show the inventory bar.
                if (item == I.QuestJournal)
                {
                    SystemAudio.Play("Click");
                    if (G.QuestJournal.Visible)
                    {
                        G.QuestJournal.Hide();
                    }
                    else
                    {
                        G.QuestJournal.Show();
                    }
                    return;
                }

                if (item == I.Hints)
                {
                    SystemAudio.Play("Click");
                    G.Hints.Show();
                    return;
                }

                // The screenshot is taken before the title room is activated, so it shows the game
                // scene rather than the menu.
                if (item == I.SaveLoad)
                {
                    SystemAudio.Play("Click");
                    screenshot = PowerQuest.Get.TakeSaveScreenshot();
                    R.Title.Active = true;
                    return;
                }

                if (item == I.Feedback)
                {
                    SystemAudio.Play("Click");
                    SendFeedback();
                    return;
                }

                // Reading a skill book teaches the skill, except in the starting apartment
                if (R.Apartment101.Current == false)
                {
                    // Learning a skill consumes its book. Bribe, Hack, Kick, Lockpick and Steal
                    // also add a matching skill item, while Intimidate, Persuasion and Seduction
                    // only set the flag. A book whose skill is already known, or any book clicked
                    // in Apartment101, falls through and becomes the held item.
                    if (item == I.SkillBookBribe && SkillBribe == false)
                    {
                        SkillBribe = true;
                        SystemAudio.Play("QuestUpdated");
                        I.SkillBookBribe.Remove();
                        C.Player.Say("Now I know how to bribe.", 398);
                        I.SkillBribe.Add();
                        return;
                    }
                    else if (item == I.SkillBookHack && SkillHack == false)
                    {
                        SkillHack = true;
                        SystemAudio.Play("QuestUpdated");
                        I.SkillBookHack.Remove();
                        C.Player.Say("Now I'm a pro hacker.", 399);
                        I.SkillHack.Add();
                        return;
                    }
                    else if (item == I.SkillBookIntimidate && SkillIntimidate == false)
                    {
                        SkillIntimidate = true;
                        SystemAudio.Play("QuestUpdated");
                        I.SkillBookIntimidate.Remove();
                        C.Player.Say("Now I know how to intimidate people.", 400);
                        return;
                    }
                    else if (item == I.SkillBookKick && SkillKick == false)
                    {
                        SkillKick = true;
                        SystemAudio.Play("QuestUpdated");
                        I.SkillBookKick.Remove();
                        C.Player.Say("Now I know how to kick like a pro.", 401);
                        I.SkillKick.Add();
                        return;
                    }
                    else if (item == I.SkillBookLockpick && SkillLockpicking == false)
                    {
                        SkillLockpicking = true;
                        SystemAudio.Play("QuestUpdated");
                        I.SkillBookLockpick.Remove();
                        C.Player.Say("Now I know how to lockpick.", 402);
                        I.SkillLockpick.Add();
                        return;
                    }
                    else if (item == I.SkillBookPersuasion && SkillPersuade == false)
                    {
                        SkillPersuade = true;
                        SystemAudio.Play("QuestUpdated");
                        I.SkillBookPersuasion.Remove();
                        C.Player.Say("Now I know how to persuade people into doing what I want.", 403);
                        return;
                    }
                    else if (item == I.SkillBookSeduction && SkillSeduce == false)
                    {
                        SkillSeduce = true;
                        SystemAudio.Play("QuestUpdated");
                        I.SkillBookSeduction.Remove();
                        C.Player.Say("Now I know how to seduce people.", 404);
                        return;
                    }
                    else if (item == I.SkillBookSteal && SkillSteal == false)
                    {
                        SkillSteal = true;
                        SystemAudio.Play("QuestUpdated");
                        I.SkillBookSteal.Remove();
                        C.Player.Say("Now I know how to steal things without being noticed.", 405);
                        I.SkillSteal.Add();
                        return;
                    }
                }

                // Any item whose ScriptName contains Skin toggles a skin, and every Skin substring
                // is removed, so SkinFoo gives Foo. Skill books are tested before this and their
                // names do not contain Skin.
                if (item.ScriptName.Contains("Skin"))
                {
                    string skinId = item.ScriptName.Replace("Skin", "");
                    SetPlayerSkin(skinId);
                    return;
                }

                // Otherwise the clicked item becomes the held item for the next click.
                I.Active = item;
                return;
            }

            SystemAudio.Play("Click");

            // A second click on the same exit skips the walk
            IQuestClickable clickable = E.GetMouseOverClickable();
            // Exits are recognized by their directional cursor names. A first click records the
            // exit. A click on a different exit while one is recorded leaves the recorded name
            // unchanged.
            bool isExit = clickable.Cursor == "Up" || clickable.Cursor == "Down" || clickable.Cursor == "Left" || clickable.Cursor == "Right";
            if (isExit)
            {
                if (playerIsWalkingTowards == null)
                {
                    playerIsWalkingTowards = clickable.ScriptName;
                }
                else if (clickable.ScriptName == playerIsWalkingTowards)
                {
                    E.SkipCutscene();
                }
            }

            // Exit or not, the click ends as a Use on the hovered clickable.
            E.ProcessClick(eQuestVerb.Use);
            return;
        }

        // A right click clears the recorded exit whatever it hit. With an item held, the drop rule
        // has already returned, so the recorded exit stays in that case.
        if (rightClick)
        {
            if (E.GetMouseOverType() == eQuestClickableType.Inventory)
            {
                E.ProcessClick(eQuestVerb.Look);
            }
            playerIsWalkingTowards = null;
        }
    }

    /// <summary>
    /// Plays the Select sound once each time the cursor moves onto a different clickable whose
    /// cursor is one of the listed kinds. While paused, or while a speech, dialog or display box is
    /// shown, both fields keep their old values. Moving onto nothing stores null, so hovering A,
    /// then nothing, then A again plays the sound twice.
    /// </summary>
    public void UpdateMouseOver()
    {
        if (E.Paused || G.SpeechBox.Visible || G.DialogTree.Visible || G.DisplayBox.Visible)
        {
            return;
        }

        lastMouseOver = mouseOver;
        mouseOver = E.GetMouseOverClickable();

        if (mouseOver == null || mouseOver == lastMouseOver)
        {
            return;
        }

        switch (mouseOver.Cursor)
        {
            case "Look":
            case "Use":
            case "Talk":
            case "Up":
            case "Down":
            case "Left":
            case "Right":
                SystemAudio.Play("Select");
                break;
        }
    }

    /// <summary>
    /// Fallback when a click has no handler. An inventory item becomes the held item. Anything else
    /// gets one of five refusals and an UnhandledUse event naming the hotspot and room.
    /// </summary>
    public IEnumerator UnhandledInteract(IQuestClickable mouseOver)
    {
        if (mouseOver.ClickableType == eQuestClickableType.Inventory)
        {
            E.ActiveInventory = (IInventory)mouseOver;
        }
        else
        {
            int randomValue = UnityEngine.Random.Range(0, 5);

            switch (randomValue)
            {
                case 0:
                    yield return C.Player.Say("It doesn't work like that.", 406);
                    break;
                case 1:
                    yield return C.Player.Say("Nothing.", 407);
                    break;
                case 2:
                    yield return C.Player.Say("Forget it.", 408);
                    break;
                case 3:
                    yield return C.Player.Say("I can't do that.", 409);
                    break;
                case 4:
                    yield return C.Player.Say("Not a good idea.", 410);
                    break;
            }

            Globals.SendAnalytics("UnhandledUse", "Hotspot", mouseOver.ScriptName, "Room", R.Current.ScriptName);
        }
    }

    /// <summary>
    /// Fallback look. It does nothing in the Title room; elsewhere it speaks one of four lines and
    /// sends an UnhandledLook event.
    /// </summary>
    public IEnumerator UnhandledLookAt(IQuestClickable mouseOver)
    {
        if (R.Current.ScriptName == "Title")
        {
            yield break;
        }

        int randomValue = UnityEngine.Random.Range(0, 4);

        switch (randomValue)
        {
            case 0:
                yield return C.Player.Say("Nothing of interest.", 411);
                break;
            case 1:
                yield return C.Player.Say("Nothing.", 412);
                break;
            case 2:
                yield return C.Player.Say("Nah.", 413);
                break;
            case 3:
                yield return C.Player.Say("Never mind.", 414);
                break;
        }

        Globals.SendAnalytics("UnhandledLook", "Hotspot", mouseOver.ScriptName, "Room", R.Current.ScriptName);
    }

    /// <summary>
    /// Fallback for combining two items: one of four lines, then an UnhandledCombine event. Its
    /// value joins both names with '-', as in "Key-Box", and no room is sent.
    /// </summary>
    public IEnumerator UnhandledUseInvInv(Inventory invA, Inventory invB)
    {
        int randomValue = UnityEngine.Random.Range(0, 4);

        switch (randomValue)
        {
            case 0:
                yield return C.Player.Say("I can't use these two things together.", 415);
                break;
            case 1:
                yield return C.Player.Say("Nope.", 416);
                break;
            case 2:
                yield return C.Player.Say("This doesn't make any sense.", 417);
                break;
            case 3:
                yield return C.Player.Say("Forget it.", 418);
                break;
        }

        Globals.SendAnalytics("UnhandledCombine", "UnhandledCombine_Items", invA.ScriptName + "-" + invB.ScriptName);
    }

    /// <summary>
    /// Fallback for using an item on something. Characters get the named refusal from
    /// UnhandledItemToCharacter, and everything else gets one of four lines. Either way an
    /// UnhandledInv event is sent with the target and item names and the room.
    /// </summary>
    public IEnumerator UnhandledUseInv(IQuestClickable mouseOver, Inventory item)
    {
        if (mouseOver.ClickableType == eQuestClickableType.Character)
        {
            yield return UnhandledItemToCharacter(mouseOver);
        }
        else
        {
            int randomValue = UnityEngine.Random.Range(0, 4);

            switch (randomValue)
            {
                case 0:
                    yield return C.Player.Say("I can't use that.", 419);
                    break;
                case 1:
                    yield return C.Player.Say("Doesn't make any sense.", 420);
                    break;
                case 2:
                    yield return C.Player.Say("It's not gonna work.", 421);
                    break;
                case 3:
                    yield return C.Player.Say("Forget it.", 422);
                    break;
            }
        }

        Globals.SendAnalytics("UnhandledInv", "Inv", mouseOver.ScriptName + "-" + item.ScriptName, "Room", R.Current.ScriptName);
    }

    /// <summary>
    /// Walks to the clicked character first, then puts the localized description into one of four
    /// templates. The template is formatted before Localize is called, so the finished sentence,
    /// name included, is what gets looked up.
    /// </summary>
    public IEnumerator UnhandledItemToCharacter(IQuestClickable mouseOver)
    {
        yield return C.WalkToClicked();

        int randomValue = UnityEngine.Random.Range(0, 4);
        string characterName = SystemText.Localize(mouseOver.Description);

        switch (randomValue)
        {
            case 0:
                yield return C.Player.Say(SystemText.Localize(string.Format("I can't give that to {0}.", characterName)));
                break;
            case 1:
                yield return C.Player.Say(SystemText.Localize(string.Format("I don't think {0} needs that.", characterName)));
                break;
            case 2:
                yield return C.Player.Say(SystemText.Localize(string.Format("I'm not sure why {0} might need that.", characterName)));
                break;
            case 3:
                yield return C.Player.Say(SystemText.Localize(string.Format("Forget it. I'm not giving that to {0}.", characterName)));
                break;
        }
    }

    /// <summary>
    /// Quest ids. Subtasks are named Parent_N, and top-level quests have no underscore; AddQuest,
    /// GetQuestFromSubtask and IsQuestComplete all rely on this. Any new Parent_N entry
    /// automatically becomes required for Parent to complete. None must stay the first member,
    /// since a failed parse in GetQuestFromSubtask yields default(Quests).
    /// </summary>
    public enum Quests
    {
        None,
        FirstSteps,
        FirstSteps_1,
        FirstSteps_2,
        FirstSteps_3,       
        Astrolite,
        Astrolite_1,
        Astrolite_2,
        Astrolite_3,
        Astrolite_4,
        Painkillers,
        Painkillers_1,
        Painkillers_2,
        DrugTrip,
        DrugTrip_1,
        DrugTrip_2,
        MissWebster,
        MissWebster_1,
        MissWebster_2,
        MissWebster_3,
        Vodka,
        Vodka_1,
        Vodka_2,
        Vodka_3,
        Vodka_4,
        Bullock,
        Bullock_1,
        Bullock_2,
        Bullock_3, 
        Elliot,
        Elliot_1,
        Elliot_2,
        Elliot_3,
        Elliot_4,
        Cooper, 
        Cooper_1,
        Cooper_2,
        Cooper_3,
        Cooper_4,
        Rose,
        Rose_1, 
        Rose_2, 
        Rose_3,
        Jules,
        Jules_1,
        Jules_2,
        Jules_3, 
        PoliceOfficers, 
        PoliceOfficers_1,
        PoliceOfficers_2,
        Claire,
        Claire_1,
        Claire_2,
        Claire_3,
        BernardThung,
        BernardThung_1,
        BernardThung_2,
        BernardThung_3,
        Barman,
        Barman_1,
        Barman_2,
        Barman_3,
        Barman_4,
        Juliette,
        Juliette_1,
        Juliette_2,
        Juliette_3,
        Juliette_4,
        Tess,
        Tess_1,
        Tess_2,
        Tess_3,
        Tess_4,
        Dilemma,
        Dilemma_1,
        Dilemma_2,
        Dilemma_3,
        Data,
        Data_1,
        Data_2,
        Hacking,
        Hacking_1,
        Hacking_2,
        Hacking_3,
        Killpatrick,
        Killpatrick_1,
        Killpatrick_2,
        Killpatrick_3,
        SkillBooks,
        SkillBooks_1,
        SkillBooks_2,
        SkillBooks_3,
        SkillBooks_4,
        Dog, 
        Dog_1,
        RedHerring,
        RedHerring_1,
        RedHerring_2,
        Doomsayer,
        Doomsayer_1,
        Doomsayer_2,
        Doomsayer_3
    }

    /// <summary>
    /// Portrait variants. ToString of a member is the string stored in AnimPrefix, and an empty
    /// string means no variant.
    /// </summary>
    public enum TalkPrefix
    {
        Talk,
        Smile,
        Surprise,
        Confused,
        Angry,
        Blood,
        Horror,
        End
    }

    /// <summary>
    /// Room script names; starts empty.
    /// </summary>
    public List<string> visitedRooms = new List<string>();
}
