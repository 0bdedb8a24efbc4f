/*
 * Scripts the bail bonds office room: where the player enters, the music, the exit, and the click
 * and item-use handlers for its hotspots. Nearly every handler first yields while the player walks
 * to the clicked spot and faces it, then plays animations, lines and sounds and changes props,
 * inventory or quests. Pickup handlers disable their hotspot after giving the item, so each item
 * is collected once; look-only handlers leave theirs enabled. Opening the fridge is what makes the
 * Steak and Vodka hotspots clickable. A talk expression is picked by setting AnimPrefix to a
 * TalkPrefix name before a line and clearing it after.
 */
using PowerScript;
using PowerTools;
using PowerTools.Quest;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RoomBailbonds : RoomScript<RoomBailbonds>
{
	#region Overrides

	/// <summary>
	/// Runs before the fade-in: it switches music, stops the ambient sound, and places the player
	/// at the "Enter" point facing up, so the room never shows them anywhere else.
	/// </summary>
	void OnEnterRoom()
	{
        SystemAudio.PlayMusic("SantaMonicaTheme");
        SystemAudio.StopAmbientSound(0.4f);

        C.Player.Position = Point("Enter");
        C.Player.FaceUp(immediate: false);
    }

    /// <summary>
    /// After the fade the player walks from the entry point to "EnterWalk" in the background, so
    /// this handler does not wait for the walk to finish.
    /// </summary>
    IEnumerator OnEnterRoomAfterFade()
    {
        C.Player.WalkToBG(Point("EnterWalk"), immediate: false);
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotDoor(IHotspot hotspot) // hotspot Door "Exit from office"
	{
        // The walk and the room change both run inside a cutscene; setting Room to R.SecondStreet
        // moves the player out, and EndCutscene closes the cutscene afterwards.
        E.StartCutscene();
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.Room = R.SecondStreet;
        E.EndCutscene();
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotFridge(IHotspot hotspot) // hotspot Fridge "Fridge"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        yield return C.Player.PlayAnimation("Use");
        SystemAudio.Play("OpenContainer");
        // The open-fridge prop and its children are shown, and Steak and Vodka become visible and
        // clickable only here; disabling Fridge at the end keeps this reveal from running twice.
        Prop("FridgeOpen").Visible = true;
        Globals.EnableChildren("FridgeOpen", true);
        Prop("Steak").Visible = true;
        Prop("Vodka").Visible = true;
        Hotspot("Steak").Clickable = true;
        Hotspot("Vodka").Clickable = true;
        Hotspot("Fridge").Disable();

        yield return E.Break;
	}

    IEnumerator OnInteractHotspotSteak(IHotspot hotspot) // hotspot Steak "Steak"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        yield return C.Player.PlayAnimation("Use");
        // The prop is hidden and I.Steak added before the line, and the hotspot is disabled after
        // it, so the steak can be taken only once.
        Prop("Steak").Visible = false;
        I.Steak.Add();
        yield return C.Player.Say("A fine, raw steak.", 43);
        Hotspot("Steak").Disable();
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotVodka(IHotspot hotspot) // hotspot Vodka "Vodka"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // The bottle is taken only while the Vodka quest is held; taking it adds Vodka_1 as the
        // next stage and disables the hotspot. Without the quest the player refuses and the
        // hotspot stays enabled, so they can come back once the quest is active.
        if (Globals.HasQuest(GlobalScript.Quests.Vodka))
        {
            yield return C.Player.PlayAnimation("Use");
            Prop("Vodka").Visible = false;
            I.Vodka.Add();
            Globals.AddQuest(GlobalScript.Quests.Vodka_1);
            // AnimPrefix takes the enum member's name as a string, here Smile's. It is reset to an
            // empty string after the line so that later speech uses the default talk animation.
            C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Smile);
            yield return C.Player.Say("A fine bottle of vodka.", 44);
            C.Player.AnimPrefix = "";
            Hotspot("Vodka").Disable();
        }
        else
        {
            C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Confused);
            yield return C.Player.Say("Nah, I'm not interested in that.", 68);
            C.Player.AnimPrefix = "";
        }

        yield return E.Break;
	}

    IEnumerator OnInteractHotspotDarts(IHotspot hotspot) // hotspot Darts "Target and darts"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A target and some darts.", 45);
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotFileCabinet(IHotspot hotspot) // hotspot FileCabinet "File cabinet"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // When Globals.Character is "Matt" there is extra narration, a whisper sound and a longer
        // exchange. Both branches show the open-cabinet prop and say the same "nothing of
        // interest" line, and the hotspot is never disabled, so the cabinet can be searched again.
        if (Globals.Character == "Matt")
        {
            yield return C.Display("The file cabinet talks about a lot of names and places you don't care. Somehow it's all part of a bigger plan.", 14);
            SystemAudio.Play("Whispers");
            C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Smile);
            yield return C.Player.Say("Let's see your guts, I'm sure you have something interesting in there.", 552);
            C.Player.AnimPrefix = "";
            yield return C.Player.PlayAnimation("Use");
            Prop("FileCabinetOpen").Visible = true;
            SystemAudio.Play("OpenDrawer");
            yield return C.Player.Say("Nothing of any particular interest.", 47);
            C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Angry);
            yield return C.Player.Say("Liar.", 553);
            C.Player.AnimPrefix = "";
        }
        else
        {
            yield return C.Player.Say("Let's see...", 46);
            yield return C.Player.PlayAnimation("Use");
            Prop("FileCabinetOpen").Visible = true;
            SystemAudio.Play("OpenDrawer");
            yield return C.Player.Say("Nothing of any particular interest.", 47);
        }

        yield return E.Break;
	}

    IEnumerator OnInteractHotspotPc(IHotspot hotspot) // hotspot Pc "PC terminal"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // Only the description differs by character; the HackBailbondsPc dialog starts after
        // either line.
        if (Globals.Character == "Stuart")
        {
            C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Confused);
            yield return C.Player.Say("A fairly old 45 Megahertz PC terminal. It's dusty and clunky.", 48);
            C.Player.AnimPrefix = "";
        }
        else
        {
            yield return C.Player.Say("A clunky PC terminal.", 49);
        }
        D.HackBailbondsPc.Start();

        yield return E.Break;
	}

    IEnumerator OnInteractHotspotPostIt(IHotspot hotspot) // hotspot PostIt "Post-It note"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Confused);
        yield return C.Player.Say("There are several passwords scratched in the post-it note - Crime-Buster, Crime-Crusher and Crime-Killer.", 50);
        C.Player.AnimPrefix = "";
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotCalendar(IHotspot hotspot) // hotspot Calendar "Calendar"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("It's a pretty old calendar. It says 'Killpatrick Bailbonds, since 1985'.", 51);
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotNote(IHotspot hotspot) // hotspot Note "A TO DO note"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Confused);
        yield return C.Player.Say("It's a TO-DO list. 'Open the bailbonds. Put up the crime. Become rich and famous'.", 52);
        // The note switches AnimPrefix from Confused to Smile between its two lines and clears it
        // only after the second.
        C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Smile);
        yield return C.Player.Say("What could have gone wrong?", 53);
        C.Player.AnimPrefix = "";
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotTopDrawer(IHotspot hotspot) // hotspot TopDrawer "Desk top drawer"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // One Use animation opens the drawer and a second takes the magazine; the hotspot is
        // disabled so I.SurferMagazine is added once.
        yield return C.Player.PlayAnimation("Use");
        Prop("DeskTopDrawerOpen").Visible = true;
        SystemAudio.Play("OpenDrawer");
        C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Confused);
        yield return C.Player.Say("Well, well, well... What do we have here?", 423);
        C.Player.AnimPrefix = "";

        yield return C.Player.PlayAnimation("Use");
        I.SurferMagazine.Add();
        Hotspot("TopDrawer").Disable();

        yield return E.Break;
	}

    IEnumerator OnInteractHotspotBottomDrawer(IHotspot hotspot) // hotspot BottomDrawer "Desk bottom drawer"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        yield return C.Player.PlayAnimation("Use");
        Prop("DeskBottomDrawerOpen").Visible = true;
        SystemAudio.Play("OpenDrawer");
        yield return C.Player.Say("There's something heavy in here.", 304);

        // The extra exchange with C.Killpatrick plays only when Globals.IsMale() is false; the
        // hammer is given in both cases and the drawer is then disabled.
        if (!Globals.IsMale())
        {
            yield return C.Killpatrick.Say("That's what she said.", 30);
            C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Confused);
            yield return C.Player.Say("...", 426);
            C.Player.AnimPrefix = "";
            yield return C.Killpatrick.Say("Sorry about that. That was very unprofessional of me.", 31);
		}

        yield return C.Player.PlayAnimation("Use");
        I.Hammer.Add();
        Hotspot("BottomDrawer").Disable();
        
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotBoxOfDonuts(IHotspot hotspot) // hotspot BoxOfDonuts "Box of donuts"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // The box prop is hidden and the item added before the line, and the hotspot is disabled
        // at the end, so the donuts are a single pickup.
        yield return C.Player.PlayAnimation("Use");
        Prop("BoxOfDonuts").Visible = false;
        I.BoxOfDonuts.Add();

        C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Smile);
        yield return C.Player.Say("A box full of delicious donuts.", 56);
        C.Player.AnimPrefix = "";
        Hotspot("BoxOfDonuts").Disable();
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotCoffeeMachine(IHotspot hotspot) // hotspot CoffeeMachine "Coffee Machine"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        yield return C.Player.Say("A coffee machine. It's full of hot coffee.", 57);
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotPizza(IHotspot hotspot) // hotspot Pizza "Greasy pizza"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        yield return C.Player.Say("Greasy old pizza.", 58);
        yield return E.Break;
	}

    IEnumerator OnInteractHotspotPileOfBooks(IHotspot hotspot) // hotspot PileOfBooks "Pile of books"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Surprise);
        yield return C.Player.Say("There's a bookmark in the books. It's a flyer.", 59);
        C.Player.AnimPrefix = "";

        // The flyer is found in the line first and only taken after the Use animation; disabling
        // PileOfBooks keeps it from being added again.
        yield return C.Player.PlayAnimation("Use");

        I.PlumberBrosFlyer.Add();
        Hotspot("PileOfBooks").Disable();

        yield return E.Break;
	}
    
    /// <summary>
    /// Runs when an inventory item is used on the PC. Only SkillHack is handled, and it starts the
    /// same hack dialog as clicking the PC does.
    /// </summary>
    IEnumerator OnUseInvHotspotPc(IHotspot hotspot, IInventory item) // hotspot Pc
    {                                          // inventory SkillHack
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        if (I.SkillHack.Active)
        {
            D.HackBailbondsPc.Start();
            // Setting the current item inactive clears the held selection after the dialog starts;
            // the null check covers the case where no item is active.
            if (I.Current != null) I.Current.Active = false;
        }
        else
        {
            // Any other item falls through to the shared fallback in Globals, which receives the
            // item cast to the concrete Inventory type.
            yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        }

        yield return E.Break;
    }

    IEnumerator OnUseInvHotspotCoffeeMachine(IHotspot hotspot, IInventory item) // hotspot CoffeeMachine
    {                                                                // inventory CoffeeThermosEmpty
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // The empty thermos is removed and a full CoffeeThermos added. The machine hotspot is then
        // disabled, which ends its look line too, so the thermos can be filled only once.
        if (I.CoffeeThermosEmpty.Active)
        {
            yield return C.Player.PlayAnimation("Use");
            I.CoffeeThermosEmpty.Remove();
            I.CoffeeThermos.Add();
            C.Player.AnimPrefix = Enum.GetName(typeof(GlobalScript.TalkPrefix), GlobalScript.TalkPrefix.Smile);
            yield return C.Player.Say("Mmmm. It's full of coffee now.", 60);
            C.Player.AnimPrefix = "";
            Hotspot("CoffeeMachine").Disable();
        }
        else
        {
            yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        }
        
        yield return E.Break;
    }

    /// <summary>
    /// The crate gives a single WashingDetergent; disabling the hotspot afterwards stops any
    /// further samples.
    /// </summary>
    IEnumerator OnInteractHotspotCrate(IHotspot hotspot) // hotspot Crate "Crate full of boxes"
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("There's a ton of smaller boxes inside the crate.", 477);
        yield return C.Player.Say("I'll take one as a sample.", 478);
        yield return C.Player.PlayAnimation("Use");
        I.WashingDetergent.Add();
        Hotspot("Crate").Disable();
        yield return E.Break;
	}

    #endregion
}
