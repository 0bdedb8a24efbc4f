/*
 * Plays the opening trial cutscene. On entering the room, it shows the prop whose name matches the
 * chosen character and starts the intro music. After the fade, one coroutine runs the whole scene
 * inside a single cutscene: it sets talk animation prefixes around lines of dialogue and zooms the
 * camera while props are swapped to show the execution. One line branches on the player's gender,
 * and the coroutine then moves to the apartment room.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PowerScript;
using PowerTools;
using PowerTools.Quest;

public class RoomIntro : RoomScript<RoomIntro>
{
  private void OnEnterRoom()
  {
    // The prop is looked up by the selected character's name, so only the matching character's
    // figure appears in the scene.
    Prop(Globals.Character).Visible = true;
    SystemAudio.PlayMusic("Intro", 1, 1);
  }

  private IEnumerator OnEnterRoomAfterFade()
  {
    E.StartCutscene();

    // Each expression prefix is set just before a line and cleared to an empty string afterwards,
    // so later lines fall back to the default talk animation instead of keeping the last
    // expression.
    C.Delacroix.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
    yield return C.Delacroix.Say("Good evening, my fellow kindred. My apologies for disrupting or interfering with any business you may have had this evening.", 0);
    C.Delacroix.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Delacroix.Say("We are here because the laws that bind our society have been broken.", 1);
    C.Delacroix.AnimPrefix = "";
    yield return C.Delacroix.Say("As the regent of Los Angeles, I am within my right to grant or deny the vampires of this city the privilige of progeny.", 2);
    yield return C.Delacroix.Say("Many of you have come to me seeking this permission, and I have endorsed some of these requests.", 3);
    C.Delacroix.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Delacroix.Say("However, the accused that sits before you tonight was not refused my permission. Indeed, my permission was never sought at all!", 4);
    C.Delacroix.AnimPrefix = "";
    yield return C.Delacroix.Say("It pains me to announce the sentence, since as some of you may know, the penalty of this transgression is death.", 5);
    C.Delacroix.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
    yield return C.Delacroix.Say("Let the penalty commence!", 6);
    C.Delacroix.AnimPrefix = "";

    // With the camera zoomed, the Sheriff prop is swapped for its attack pose and the sword sound
    // plays. A quarter second later the Sire prop is swapped for its dead version, then two more
    // seconds pass before the zoom resets. Each wait can be skipped.
    Camera.SetZoom(1.5f, 1);
    yield return E.WaitSkip(1.0f);
    Prop("Sheriff").Visible = false;
    Prop("SheriffAttack").Visible = true;
    SystemAudio.Play("SlashSword");
    yield return E.WaitSkip(0.25f);
    Prop("Sire").Visible = false;
    Prop("SireDead").Visible = true;    
    yield return E.WaitSkip(2.0f);
    Camera.ResetZoom(1);

    yield return C.Delacroix.Say("Which leads to the fate of the ill-begotten progeny.", 7);
    yield return C.Delacroix.Say("Without a progenitor, most childe are doomed to walk the earth never knowing their place, their responsability.", 8);
    yield return C.Delacroix.Say("And most importantly the laws they must obey. Therefore, I have decided that...", 9);
    C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
    yield return C.Jack.Say("This is bullshit!", 0);
    C.Jack.AnimPrefix = "";
    yield return C.Delacroix.Say("...", 10);
    yield return E.WaitSkip(0.25f);

    C.Delacroix.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
    yield return C.Delacroix.Say("If Mr. Jack would let me finish... I have decided to let this vampire live.", 11);
    C.Delacroix.AnimPrefix = "";
    // The closing sentence differs only in its pronoun, chosen by the player's gender.
    if (Globals.IsMale())
    {
      yield return C.Delacroix.Say("He shall be instructed in the ways of our kind and be granted the same rights.", 12);
    }
    else
    {
      yield return C.Delacroix.Say("She shall be instructed in the ways of our kind and be granted the same rights.", 13);
    }
    C.Delacroix.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
    yield return C.Delacroix.Say("I thank you all for attending these proceedings, and I hope their significance is not lost. Good evening.", 14);
    C.Delacroix.AnimPrefix = "";

    // The cutscene is closed before the impact sound plays and the room changes to the apartment.
    E.EndCutscene();
    SystemAudio.Play("CinematicImpact");
    E.ChangeRoom(R.Apartment101);
    yield return E.Break;
  }
}
