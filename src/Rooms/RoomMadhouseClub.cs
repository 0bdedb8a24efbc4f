/*
 * Runs the nightclub room: entry placement, hotspot clicks and inventory use on hotspots. Where
 * the player appears and whether they walk in both depend on the previous room. The only state
 * kept here is the sticky flag for the poster spot: using the sticky broom sets it, and placing
 * the poster needs it. The broom must therefore be used before the poster. Two one-time actions,
 * opening the arcade and taking the vodka, hide their props and disable their hotspots so they
 * cannot be repeated.
 */
using System.Collections;
using System.Collections.Generic;
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;

public class RoomMadhouseClub : RoomScript<RoomMadhouseClub>
{
  /// <summary>
  /// Starts false. Only the sticky broom on the poster spot sets it, and the poster can only be
  /// placed once it is true.
  /// </summary>
  public bool PosterSpotIsSticky;

  private void OnEnterRoom()
  {
    SystemAudio.PlayMusic("MadhouseClubTheme", 1, 1);
    SystemAudio.StopAmbientSound(0.4f);
    // Arrival from the elevator uses the elevator spawn point. Arrival from the main street, or
    // from any other room, uses the "Enter" point.
    if (R.Previous == R.MainStreet)
    {
      C.Player.Position = Point("Enter");
      C.Player.FaceDown(false);
    }
    else if (R.Previous == R.Elevator)
    {
      C.Player.Position = Point("EnterElevator");
      C.Player.FaceDown(false);
    }
    else
    {
      C.Player.Position = Point("Enter");
      C.Player.FaceDown(false); 
    }
  }

  private IEnumerator OnEnterRoomAfterFade()
  {
    // Only arrivals from the main street or the elevator get a background walk-in. Any other
    // previous room leaves the player standing at the "Enter" point.
    if (R.Previous == R.MainStreet)
    {
      C.Player.WalkToBG(Point("EnterWalk"));
    }
    else if (R.Previous == R.Elevator)
    {
      C.Player.WalkToBG(Point("WalkElevator"));
    }
    yield return E.Break;
  }
	
  /// <summary>
  /// The door shows its open prop for half a second, then returns to the closed prop before the
  /// player is moved to the second street by setting their room.
  /// </summary>
  private IEnumerator OnInteractHotspotEntranceDoor(IHotspot hotspot)
  {
    E.StartCutscene();
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    yield return C.Player.PlayAnimation("Use");
    SystemAudio.Play("OpenDoor");    
    Prop("EntranceDoorOpen").Visible = true;
    Prop("EntranceDoor").Visible = false;
    yield return E.WaitSkip(0.5f);
    Prop("EntranceDoorOpen").Visible = false;
    Prop("EntranceDoor").Visible = true;
    C.Player.Room = R.SecondStreet;
    E.EndCutscene();
    yield return E.Break;
  }
	
  private IEnumerator OnInteractHotspotElevatorDoor(IHotspot hotspot)
  {
    E.StartCutscene();
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    yield return C.Player.PlayAnimation("Use");
    SystemAudio.Play("ElevatorPing");
    C.Player.Room = R.Elevator;
    E.EndCutscene();
    yield return E.Break;
  }
	
  private IEnumerator OnInteractHotspotDancePit(IHotspot hotspot)
  {
    yield return C.WalkToClicked();
    yield return C.FaceClicked();    
    C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
    yield return C.Player.Say("The people in the dance pit are having a blast.", 132);
    C.Player.AnimPrefix = "";
    yield return E.Break;
  }
	

  private IEnumerator OnInteractHotspotVodka(IHotspot hotspot)
  {
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
    // The added hint about asking the barman only appears while the Vodka quest is held.
    if(Globals.HasQuest(GlobalScript.Quests.Vodka))
    {
      yield return C.Player.Say("There's a fine bottle of vodka behind the counter. Maybe I should ask the barman about it.", 133);
    }
    else
    {
      yield return C.Player.Say("There's a fine bottle of vodka behind the counter.", 215);
    }
    C.Player.AnimPrefix = "";
    yield return E.Break;
  }
  
  /// <summary>
  /// Gives one vodka, adds the follow-up Vodka_2 quest, then hides the bottle and disables its
  /// hotspot so it cannot be taken again. It is public so other scripts can call it.
  /// </summary>
  public void VodkaGiven()
  {
    I.Vodka.Add(1);
    Globals.AddQuest(GlobalScript.Quests.Vodka_2);
    Prop("Vodka").Visible = false;
    Hotspot("Vodka").Disable();
  }
	
  private IEnumerator OnInteractHotspotArcade(IHotspot hotspot)
  {
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    
    // The extra narration, whisper sound and line play only when the selected character's name is
    // exactly "Matt". Everyone else gets the plain description.
    if(Globals.Character == "Matt")
    {
      yield return C.Display("The arcade cabinet winks at you and calls your name. You can feel the universe bending around the edges of the screen.", 19);
      SystemAudio.Play("Whispers");
      C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
      yield return C.Player.Say("I'm in the mood for a classic game of 'Alien Invaders'.", 558);
      C.Player.AnimPrefix = "";
    }
    else
    {
      yield return C.Player.Say("An arcade cabinet with the 8-bit classic 'Alien Invaders'.", 134);
    }
    yield return E.Break;
  }
	
  /// <summary>
  /// Shared by the kick and crowbar routes. It reveals the coins and makes their hotspot clickable,
  /// then disables the arcade hotspot so it cannot be opened twice. If an inventory item is
  /// selected, it is deselected.
  /// </summary>
  private void OpenArcade()
  {
    Prop("ArcadeOpen").Visible = true;
    Prop("PileOfCoins").Visible = true;
    Hotspot("PileOfCoins").Clickable = true;
    Hotspot("Arcade").Disable();
    if(I.Current != null)
    {
      I.Current.Active = false;
    }
  }
	
  private IEnumerator OnInteractHotspotPileOfCoins(IHotspot hotspot)
  {
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    yield return C.Player.PlayAnimation("Use");
    Prop("PileOfCoins").Visible = false;
    I.PileOfCoins.Add(1);
    C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
    yield return C.Player.Say("A pile of coins.", 136);
    C.Player.AnimPrefix = "";
    // The hotspot is disabled after pickup so the coins can only be collected once.
    Hotspot("PileOfCoins").Disable();
    yield return E.Break;
  }
	
  private IEnumerator OnInteractHotspotBook(IHotspot hotspot)
  {
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    yield return C.Player.PlayAnimation("Use");
    Prop("Book").Visible = false;
    I.SkillBookIntimidate.Add(1);
    C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
    yield return C.Player.Say("It's a red book titled 'The Art of Not Asking Twice'. It teaches all the secrets about intimidation.", 137);
    C.Player.AnimPrefix = "";
    Hotspot("Book").Disable();
    yield return E.Break;
  }
	
  private IEnumerator OnUseInvHotspotVodka(IHotspot hotspot, IInventory item)
  {
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    // This branch needs both the Vodka quest and the steal skill as the active item. Any other
    // combination falls through to the shared unhandled-item response. The barman dialog script's
    // GiveVodka coroutine is awaited before the selected item is deselected.
    if(Globals.HasQuest(GlobalScript.Quests.Vodka) && I.SkillSteal.Active)
    {
      C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
      yield return C.Player.Say("No one will notice...", 92);
      C.Player.AnimPrefix = "";
      yield return C.Player.PlayAnimation("Use");
      yield return D.TalkToBarman.GetScript<DialogTalkToBarman>().GiveVodka();
      if(I.Current != null)
      {
        I.Current.Active = false;
      }
    }
    else
    {
      yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
    }
    yield return E.Break;
  }
	
  private IEnumerator OnUseInvHotspotArcade(IHotspot hotspot, IInventory item)
  {
    yield return C.WalkToClicked();
    yield return C.FaceClicked();   
    // The kick is checked before the crowbar, so if both somehow counted as active, the kick route
    // would win. Both routes end in OpenArcade, but only the kick adds the spoken line and the
    // short pause.
    if(I.SkillKick.Active)
    {
      yield return C.Player.PlayAnimation("Kick");
      SystemAudio.Play("Punch");
      yield return C.Player.Say("Boom!", 135);
      yield return E.WaitSkip(0.25f);
      OpenArcade();
    }
    else if(I.Crowbar.Active)
    {
      yield return C.Player.PlayAnimation("Use");
      SystemAudio.Play("Punch");
      OpenArcade();
    }
    else
    {
      yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
    }
    yield return E.Break;
  }
	
  private IEnumerator OnInteractHotspotPosterSpot(IHotspot hotspot)
  {
    yield return C.WalkToClicked();
    yield return C.FaceClicked();   
    yield return C.Player.Say("That seems like a perfect spot for sticking a Demon Father poster.", -1);
    yield return E.Break;
  }
	
  private IEnumerator OnUseInvHotspotPosterSpot(IHotspot hotspot, IInventory item)
  {
    yield return C.WalkToClicked();
    yield return C.FaceClicked();
    // Placing the poster takes two steps. The poster on an unprepared spot only gets a hint, and
    // the broom used a second time only gets a remark. Once placed, the poster disables the spot,
    // deselects the item and tells the Doomsayer's script through PosterDelivered.
    if(I.SatanicPosters.Active)
    {
      if(!PosterSpotIsSticky)
      {
        yield return C.Player.Say("I need something sticky to stick the poster here.", -1);  
      }
      else
      {
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
        yield return C.Player.Say("Demon Father time!", -1);
        C.Player.AnimPrefix = "";
        C.Player.FaceUp(false);
        yield return C.Player.PlayAnimation("Use");
        SystemAudio.Play("Splatter");
        Prop("SatanicPoster").Visible = true;
        Hotspot("PosterSpot").Disable();
        if(I.Current != null)
        {
          I.Current.Active = false;
        }
        C.Doomsayer.GetScript<CharacterDoomsayer>().PosterDelivered();
      }
    }
    else if(I.StickyBroom.Active)
    {
      if(!PosterSpotIsSticky)
      {
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
        yield return C.Player.Say("Sticky, sticky, sticky!", -1);
        C.Player.AnimPrefix = "";
        C.Player.FaceUp(false);
        yield return C.Player.PlayAnimation("Use");
        SystemAudio.Play("Splatter");
        // Setting the flag is what lets the poster branch above go on to place the poster on a
        // later use.
        PosterSpotIsSticky  = true;
        if(I.Current != null)
        {
          I.Current.Active = false;
        }
      }
      else
      {
        yield return C.Player.Say("It's very sticky already.", -1);
      }
    }
    else
    {
      yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
    }
    yield return E.Break;
  }
}
