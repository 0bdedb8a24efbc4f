/*
 * Runs the barman conversation tree: OnStart fills in every option's text, and each OptionX
 * coroutine is the handler for the option with key X, speaking lines and then turning other
 * options on or off. Submenus (boss names, drinks, bribes) follow one pattern: save the visible
 * menu, hide everything, show the submenu, and later call LoadLastVisibleOptions to bring the
 * saved menu back. Progress is driven by Globals quest flags: Quests.Vodka opens the vodka
 * request, Quests.Barman is granted here, Barman_3 unlocks the drug report, and that report grants
 * Barman_4. Both ways of getting the vodka, begging or bribing, end in GiveVodka, which retires
 * the whole drinks branch, and then in Stop().
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using PowerScript;
using static GlobalScript;
using UnityEngine;

public class DialogTalkToBarman : DialogTreeScript<DialogTalkToBarman>
{
  /// <summary>
  /// Texts are set on every start, so the default lines are written first and the
  /// alternate-character branch below overwrites a subset of them by key.
  /// </summary>
  private IEnumerator OnStart()
  {
    // The third argument is a TalkPrefix name passed as a string; options without it use the
    // two-argument overload.
    D.Current.SetDialogOption("Boss", "I'm looking for your boss.".Localize(1350), GlobalScript.TalkPrefix.Angry.ToString());
    D.Current.SetDialogOption("Boss1", "Juliette Voermann.".Localize(1011), GlobalScript.TalkPrefix.Confused.ToString());
    D.Current.SetDialogOption("Boss2", "Tess Voermann.".Localize(1012), GlobalScript.TalkPrefix.Confused.ToString());
    D.Current.SetDialogOption("Boss3", "Me. I'm the freaking boss!".Localize(1013), GlobalScript.TalkPrefix.Angry.ToString());
    D.Current.SetDialogOption("Drinks", "Let's talk about drinking.".Localize(1351), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Drinks1", "Pour me a bloody drink, if you catch my drift.".Localize(1352), GlobalScript.TalkPrefix.Blood.ToString());
    D.Current.SetDialogOption("Drinks2", "I want a bottle of your finest vodka.".Localize(1353), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Drinks3", "What do you have?".Localize(1910), GlobalScript.TalkPrefix.Confused.ToString());
    D.Current.SetDialogOption("Homeless", "I need it for a homeless person.".Localize(1359));
    D.Current.SetDialogOption("Homeless2", "And he needs it very badly for his art project.".Localize(1360));
    D.Current.SetDialogOption("Homeless3", "He is poor and needs vodka. Don't you have a heart?".Localize(1361));
    D.Current.SetDialogOption("Homeless4", "Please? I'm begging you.".Localize(1362));
    D.Current.SetDialogOption("Homeless5", "Pretty please?".Localize(1363), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("DrinksBack", "On second thought, I'm not drinking tonight.".Localize(1911));
    D.Current.SetDialogOption("Drug", "Good news, I found the pusher of the Vampire's Kiss.".Localize(1354), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Club", "Tell me more about the Madhouse Club.".Localize(1355));
    D.Current.SetDialogOption("Vampire", "Do you know that your boss is... well, a vampire?".Localize(1356), GlobalScript.TalkPrefix.Confused.ToString());
    D.Current.SetDialogOption("Vampire2", "Do you have many vampire customers?".Localize(1357));
    D.Current.SetDialogOption("Bribe1", "Let me pay you for the vodka bottle.".Localize(1018), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Bribe2", "I have money burning in my pocket. Let's trade if for the vodka bottle.".Localize(1019), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Bribe3", "Let's pretend I give you this very generous tip for the bottle of vodka.".Localize(1020), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("Bribe4", "Isn't trading money for products the very foundation of capitalism?".Localize(1021), GlobalScript.TalkPrefix.Smile.ToString());
    D.Current.SetDialogOption("SantaMonica", "Tell me about Santa Monica.".Localize(1364));
    // A random farewell is picked each time the dialog starts, so the Exit wording varies between
    // visits.
    D.Current.SetDialogOption("Exit", Globals.GetRandomBye(), GlobalScript.TalkPrefix.Smile.ToString());
    // Only this character gets alternate wording; keys absent from this block, such as Boss1 to
    // Boss3, Drinks3 and DrinksBack, keep the texts set above.
    if(Globals.Character == "Matt")
    {
      ((DialogOption)D.TalkToBarman.GetOption("Boss")).Text = "I look at you but I see beyond you.".Localize(1334);
      ((DialogOption)D.TalkToBarman.GetOption("Drinks")).Text = "Do you partake in the ancient art of beverages?".Localize(1335);
      ((DialogOption)D.TalkToBarman.GetOption("Drinks1")).Text = "Fill me with blood, bartender. The joke's on you!".Localize(1336);
      ((DialogOption)D.TalkToBarman.GetOption("Drinks2")).Text = "The coldest bottle of Russia, please.".Localize(1337);
      ((DialogOption)D.TalkToBarman.GetOption("Drug")).Text = "The vampire universe called. It sends its regards and kisses.".Localize(1338);
      ((DialogOption)D.TalkToBarman.GetOption("Club")).Text = "Speak your truth about this lunatic house you call home.".Localize(1339);
      ((DialogOption)D.TalkToBarman.GetOption("Vampire")).Text = "Are you one with the vampiric truth about your superior?".Localize(1340);
      ((DialogOption)D.TalkToBarman.GetOption("Vampire2")).Text = "Tell me about your undead customers.".Localize(1341);
      ((DialogOption)D.TalkToBarman.GetOption("Homeless")).Text = "The king of the streets commands me.".Localize(1343);
      ((DialogOption)D.TalkToBarman.GetOption("Homeless2")).Text = "Can't you understand his superior purpose?".Localize(1344);
      ((DialogOption)D.TalkToBarman.GetOption("Homeless3")).Text = "He is rich in spirit but needs vodka. A prophet of the unseen.".Localize(1345);
      ((DialogOption)D.TalkToBarman.GetOption("Homeless4")).Text = "Please, let me pray to your inner truth and the Outer gods.".Localize(1346);
      ((DialogOption)D.TalkToBarman.GetOption("Homeless5")).Text = "Iä Iä! Shub-Niggurath!".Localize(1347);
      ((DialogOption)D.TalkToBarman.GetOption("SantaMonica")).Text = "What have you heard about this city of Saints?".Localize(1348);
      ((DialogOption)D.TalkToBarman.GetOption("Exit")).Text = "Ta-da!".Localize(1349);
      ((DialogOption)D.TalkToBarman.GetOption("Bribe1")).Text = "Green notes of monetary value flow towards your pocket.".Localize(1014);
      ((DialogOption)D.TalkToBarman.GetOption("Bribe2")).Text = "The fire of capitalism burns in my pocket. Let's worship a cold bottle from Russia.".Localize(1015);
      ((DialogOption)D.TalkToBarman.GetOption("Bribe3")).Text = "Be my guest, tip me with a bottle of vodka.".Localize(1016);
      ((DialogOption)D.TalkToBarman.GetOption("Bribe4")).Text = "My money screams your name. What does it say about a bottle?".Localize(1017);
    }
    else
    {
      ((DialogOption)D.Current.GetOption("Exit")).Text = Globals.GetRandomBye();
    }
    yield return C.Barman.Say("Whaddaya want?", 0);
    // The initial top-level menu is built only on the first showing; on later visits the option
    // states left by earlier choices are kept.
    if(D.Current.FirstTimeShown)
    {
      BarmanChoice();
    }
    // The drug report can appear on any visit, first or not, as soon as Quests.Barman_3 is held.
    if(Globals.HasQuest(Quests.Barman_3)) OptionOn("Drug");
    yield return E.Break;
  }
  /// <summary>
  /// Hides everything, then shows the four top-level entries; Club, Vampire and Drug are added
  /// later by quest progress.
  /// </summary>
  private void BarmanChoice()
  {
    D.Current.HideAllOptions();
    OptionOn("Boss");
    OptionOn("Drinks");
    OptionOn("SantaMonica");
    OptionOn("Exit");
  }
  /// <summary>
  /// Snapshots the current menu before replacing it, so DrinksBack and both vodka endings can
  /// restore it with LoadLastVisibleOptions.
  /// </summary>
  private void DrinksChoice()
  {
    D.Current.SaveAllVisibleOptions();
    D.Current.HideAllOptions();
    OptionOn("Drinks1");
    // The vodka line is offered only while the vodka quest is held; the other drink lines always
    // appear.
    if(Globals.HasQuest(Quests.Vodka))
    {
      OptionOn("Drinks2");
    }
    OptionOn("Drinks3");
    OptionOn("DrinksBack");
  }
  /// <summary>
  /// Public so other scripts can run it as well; it tells the MadhouseClub room script the vodka
  /// was handed over, then permanently retires Drinks, its three sub-lines and all five begging
  /// lines so the bottle cannot be asked for again. DrinksBack is not retired here; callers restore
  /// the saved menu afterwards.
  /// </summary>
  public IEnumerator GiveVodka()
  {    
    yield return C.Barman.Say("Okay, here's your vodka. Don't drink it all by yourself!", 1);    
    yield return C.Player.PlayAnimation("Use");
    R.MadhouseClub.GetScript<RoomMadhouseClub>().VodkaGiven();
    OptionOffForever("Drinks");
    OptionOffForever("Drinks1");
    OptionOffForever("Drinks2");
    OptionOffForever("Drinks3");
    OptionOffForever("Homeless");
    OptionOffForever("Homeless2");
    OptionOffForever("Homeless3");
    OptionOffForever("Homeless4");
    OptionOffForever("Homeless5");
    yield return E.Break;
  }
  /// <summary>
  /// Opens the boss-name submenu after saving the top-level menu; GiveQuest restores that snapshot
  /// whichever of the three names is picked.
  /// </summary>
  private IEnumerator OptionBoss(IDialogOption option)
  {
    yield return C.Barman.Say("And who's that?", 2);
    D.Current.SaveAllVisibleOptions();
    D.Current.HideAllOptions();
    OptionOn("Boss1");
    OptionOn("Boss2");
    OptionOn("Boss3");
    yield return E.Break;
  }
  /// <summary>
  /// Each of the three answers ends in the same GiveQuest sequence, so the choice only changes the
  /// barman's reaction line.
  /// </summary>
  private IEnumerator OptionBoss1(IDialogOption option)
  {
    yield return C.Barman.Say("Ha! That would be fun to see! Juliette's a regular at the Madhouse but she's not in charge around here.", 3);    
    yield return C.Barman.Say("Tess is the real owner of the whole freakin' club.", 4); 
    yield return GiveQuest();
    yield return E.Break;
  }
  private IEnumerator OptionBoss2(IDialogOption option)
  {
    yield return C.Barman.Say("Yeah, she's the boss. Bingo! Go get your freakin' prize.", 5);    
    yield return GiveQuest();
    yield return E.Break;
  }
  private IEnumerator OptionBoss3(IDialogOption option)
  {
    yield return C.Barman.Say("Ha! You're truly hilarious.", 6);
    yield return C.Barman.Say("Tess is the real owner of the whole freakin' club.", 7); 
    yield return GiveQuest();
    yield return E.Break;
  }
  /// <summary>
  /// The saved menu is restored before Boss is retired for good and Club is switched on, so Club
  /// joins the top-level menu rather than the boss submenu. The quest flag is added only after the
  /// last line is spoken.
  /// </summary>
  private IEnumerator GiveQuest()
  {
    D.Current.LoadLastVisibleOptions();
    OptionOffForever("Boss");
    OptionOn("Club");
    yield return C.Barman.Say("But she's too busy running the club. If you want to meet with Tess, you have to help me with a little problem first.", 8);
    yield return C.Barman.Say("There's a new drug coming into the club. It's some kind of chemical shit that messes with your brains.", 9);
    yield return C.Barman.Say("They call it the 'Vampire's Kiss'. Fuck me if I know why. You gotta find who's pushing the drug and make it stop.", 10);
    yield return C.Barman.Say("Then I'll give you an audience with Tess.", 11);
    Globals.AddQuest(Quests.Barman);
    yield return E.Break;
  }
  /// <summary>
  /// Switches to the drinks submenu after the barman's reply.
  /// </summary>
  private IEnumerator OptionDrinks(IDialogOption option)
  {
    yield return C.Barman.Say("Sure. What can I get you?", 37);
    DrinksChoice();
    yield return E.Break;
  }
  /// <summary>
  /// After the refusal only this line is hidden with OptionOff, so the rest of the drinks submenu
  /// stays as it is.
  /// </summary>
  private IEnumerator OptionDrinks1(IDialogOption option)
  {
    yield return C.Barman.Say("Hey! You lost your freakin' mind?", 13);    
    yield return C.Barman.Say("You can't just walk into a bar and order a pint o' blood. This ain't a freakin' Dracula joke!", 14);
    if(Globals.Character == "Matt")
    {
      // The player's retort depends on which character is being played.
      yield return C.Player.Say("Oh! I'm the joke on the joker's head.", 324);
    }
    else
    {
      yield return C.Player.Say("Sorry, I thought...", 325);
    }
    yield return C.Barman.Say("Nah, don't even say it.", 15);
    OptionOff("Drinks1");
    yield return E.Break;
  }
  /// <summary>
  /// The refusal is spoken regardless, but only with the vodka quest held does this line give way
  /// to the first begging line. Homeless then appears inside the drinks submenu, beside Drinks1,
  /// Drinks3 and DrinksBack.
  /// </summary>
  private IEnumerator OptionDrinks2(IDialogOption option)
  {
    yield return C.Barman.Say("Sure! Lemme give you the whole freakin' bottle for free because that's how you make a profit in the clubbing business.", 16);  
    if(Globals.HasQuest(Quests.Vodka))
    {
      OptionOff("Drinks2");
      OptionOn("Homeless");
    }
    yield return E.Break;
  }
  /// <summary>
  /// Answers once, then hides itself.
  /// </summary>
  private IEnumerator OptionDrinks3(IDialogOption option)
  {
    yield return C.Barman.Say("I have all kinds of alcoholic beverages. Good and evil, young and old. Pick your poison.", 12);    
    OptionOff("Drinks3");
    yield return E.Break;
  }
  /// <summary>
  /// Returns to the menu snapshot taken by DrinksChoice without ending the dialog.
  /// </summary>
  private IEnumerator OptionDrinksBack(IDialogOption option)
  {
    D.Current.LoadLastVisibleOptions();
    yield return E.Break;
  }
  /// <summary>
  /// Requires Quests.Barman_3 to be visible; it consumes one VialOfBlood, grants Barman_4 and makes
  /// the club's ElevatorDoor hotspot clickable. The option is retired forever so the reward happens
  /// once.
  /// </summary>
  private IEnumerator OptionDrug(IDialogOption option)
  {
    yield return C.Barman.Say("Is it done?", 17);    
    if(Globals.Character == "Matt")
    {
      yield return C.Player.Say("Done as a deed can be.", 326);
    }
    else
    {
      yield return C.Player.Say("You can bet on it.", 327);
    }
    yield return C.Barman.Say("Great! Then lemme give you access to the Madhouse office. You've earned your audition with the boss.", 18);
    yield return C.Barman.Say("She's in the second floor. Straight thru the elevator.", 19);
    OptionOffForever("Drug");    
    I.VialOfBlood.Remove(1);
    Globals.AddQuest(Quests.Barman_4);
    R.MadhouseClub.GetHotspot("ElevatorDoor").Clickable = true; // Give the player access to the elevator
    yield return E.Break;
  }
  /// <summary>
  /// Club, Vampire and Vampire2 form a chain: each handler hides itself and reveals the next, so
  /// the three topics come in that order, one per pick.
  /// </summary>
  private IEnumerator OptionClub(IDialogOption option)
  {
    yield return C.Barman.Say("There's not much to tell. Club's running like a bitch for the last thirty years or so.", 20);
    yield return C.Barman.Say("The place was a small theatre before the boss turned it into a gothic golden egg hen.", 21);
    OptionOff("Club");
    OptionOn("Vampire");
    yield return E.Break;
  }
  private IEnumerator OptionVampire(IDialogOption option)
  {
    yield return C.Barman.Say("Ha! Of course! I've been working most of my life behind this bar.", 22);
    yield return C.Barman.Say("Do you think I'm an idiot? She's not aged a single day in the last three decades.", 23);
    OptionOff("Vampire");
    OptionOn("Vampire2");
    yield return E.Break;
  }
  /// <summary>
  /// Last link of the chain; nothing follows it.
  /// </summary>
  private IEnumerator OptionVampire2(IDialogOption option)
  {
    yield return C.Barman.Say("Well, not many but there are some blood-suckers in our exquisite clientele.", 24);
    yield return C.Barman.Say("They like the music just as the regular folk. And it's pretty dark in here so they just feel at home.", 25);    
    OptionOff("Vampire2");
    yield return E.Break;
  }
  /// <summary>
  /// Public entry point that swaps the visible menu for the four bribe lines after saving it;
  /// BribeSuccess restores that snapshot.
  /// </summary>
  public void BribeChoice()
  {
    D.Current.SaveAllVisibleOptions();
    D.Current.HideAllOptions();
    OptionOn("Bribe1");
    OptionOn("Bribe2");
    OptionOn("Bribe3");
    OptionOn("Bribe4");
  }
  private IEnumerator OptionBribe(IDialogOption option)
  {
    yield return C.Barman.Say("What?!", 26);
    D.Current.SaveAllVisibleOptions();
    D.Current.HideAllOptions();
    OptionOn("Bribe1");
    OptionOn("Bribe2");
    OptionOn("Bribe3");
    OptionOn("Bribe4");
    yield return E.Break;
  }
  /// <summary>
  /// All four bribe lines share the same outcome and differ only in wording.
  /// </summary>
  private IEnumerator OptionBribe1(IDialogOption option)
  {
    yield return BribeSuccess();
    yield return E.Break;
  }
  private IEnumerator OptionBribe2(IDialogOption option)
  {
    yield return BribeSuccess();
    yield return E.Break;
  }
  private IEnumerator OptionBribe3(IDialogOption option)
  {
    yield return BribeSuccess();
    yield return E.Break;
  }
  private IEnumerator OptionBribe4(IDialogOption option)
  {
    yield return BribeSuccess();
    yield return E.Break;
  }
  /// <summary>
  /// The barman thanks the player, then GiveVodka runs. The saved menu is restored only after
  /// GiveVodka has retired the drink and begging lines, and Stop() ends the conversation.
  /// </summary>
  private IEnumerator BribeSuccess()
  {    
    yield return C.Barman.Say("Thank you! That's very freaking generous.", 27);
    yield return GiveVodka();
    D.Current.LoadLastVisibleOptions();
    Stop();
    yield return E.Break;
  }  
  /// <summary>
  /// Begging runs as a five-step chain, Homeless through Homeless5: each handler hides its own line
  /// and reveals the next, so the player must pick all five in order to get the bottle.
  /// </summary>
  private IEnumerator OptionHomeless(IDialogOption option)
  {
    yield return C.Barman.Say("Yeah, sure! That's the worst excuse I've ever heard.", 28);
    OptionOff("Homeless");
    OptionOn("Homeless2");
    yield return E.Break;
  }
  private IEnumerator OptionHomeless2(IDialogOption option)
  {
    yield return C.Barman.Say("Oh jeez! Have some dignity.", 29);
    OptionOff("Homeless2");
    OptionOn("Homeless3");
    yield return E.Break;
  }
  private IEnumerator OptionHomeless3(IDialogOption option)
  {
    yield return C.Barman.Say("Do you even hear what you're saying? You're making no freakin' sense.", 30);
    OptionOff("Homeless3");
    OptionOn("Homeless4");
    yield return E.Break;
  }
  private IEnumerator OptionHomeless4(IDialogOption option)
  {
    yield return C.Barman.Say("I can keep saying no all night long.", 31);
    OptionOff("Homeless4");
    OptionOn("Homeless5");
    yield return E.Break;
  }  
  /// <summary>
  /// Last step of the begging chain; like BribeSuccess it hands over the vodka, restores the menu
  /// saved by DrinksChoice and ends the dialog.
  /// </summary>
  private IEnumerator OptionHomeless5(IDialogOption option)
  {
    yield return C.Barman.Say("Stop it already! I'll give you the freakin' vodka if you just shut up and disappear.", 32);    
    yield return C.Player.Say("Deal.", 328);
    OptionOff("Homeless5");
    yield return GiveVodka();
    D.Current.LoadLastVisibleOptions();
    Stop();
    yield return E.Break;
  }
  /// <summary>
  /// Pure flavour: no options or flags change, so it can be picked again.
  /// </summary>
  private IEnumerator OptionSantaMonica(IDialogOption option)
  {
    yield return C.Barman.Say("Do I look like a freakin' travel agent?", 33);
    yield return C.Barman.Say("This city is rotten and most Santa Monicans are just crazy.", 34);
    yield return C.Barman.Say("But they pay their drinks so I ain't complaining.", 35);
    yield return E.Break;
  }
  /// <summary>
  /// Ends the dialog and resets the zoom directly; OnStop also resets it when the dialog stops.
  /// </summary>
  private IEnumerator OptionExit(IDialogOption option)
  {
    yield return C.Barman.Say("See ya around.", 36);
    Stop();
    Globals.ResetDialogZoom();
    yield return E.Break;
  }
  /// <summary>
  /// Resets the dialog zoom when the conversation ends, including endings through Stop() in the
  /// vodka handlers.
  /// </summary>
  public IEnumerator OnStop()
  {
    Globals.ResetDialogZoom();
    yield return E.Break;
  }
}
