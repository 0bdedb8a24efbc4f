/*
 * Office room script whose entry logic reads quest flags to show Juliette alone, Tess alone, or a
 * single combined JulietteTess prop and hotspot, via three helper methods that each set one
 * mutually exclusive visibility state. Each interaction handler first walks the player to the
 * clicked hotspot and faces it, then branches on whether the sister who owns that object is
 * visible in the room. If she is there, she objects. If she is not, the player opens drawers,
 * takes items into inventory, or starts a hacking dialog. Pickup hotspots are disabled once used,
 * so each item can be taken only once.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using static PowerTools.Quest.QuestUtils;
using PowerScript;

public class RoomMadhouseOffice : RoomScript<RoomMadhouseOffice>
{
	/// <summary>
	/// Runs before the fade-in, so visibility is settled before the room is seen. Checks run in
	/// order and the first match returns. With neither first quest, Juliette shows. With Juliette_3
	/// but not Tess_3, Tess shows. With Tess_3 but not Dilemma_3, both show. If no branch matches
	/// (for example Juliette is held but not Juliette_3), the characters, prop and hotspot are left
	/// as they were.
	/// </summary>
	void OnEnterRoom()
	{
        SystemAudio.PlayMusic("ClassicalTheme");
        SystemAudio.StopAmbientSound();

        // The player is placed at the Enter point here, and OnEnterRoomAfterFade walks them on to
        // EnterWalk.
        C.Player.Position = Point("Enter");
		C.Player.FaceDown();

		if (!Globals.HasQuest(GlobalScript.Quests.Juliette) && !Globals.HasQuest(GlobalScript.Quests.Tess))
		{
			ShowJuliette();
			return;
		}
		if (Globals.HasQuest(GlobalScript.Quests.Juliette_3) && !Globals.HasQuest(GlobalScript.Quests.Tess_3))
		{
			ShowTess();
			return;
		}
		if (Globals.HasQuest(GlobalScript.Quests.Tess_3) && !Globals.HasQuest(GlobalScript.Quests.Dilemma_3))
		{
			ShowJulietteTess();
			return;
		}
		if (Globals.HasQuest(GlobalScript.Quests.Dilemma_3))
		{
            // Within Dilemma_3, Dilemma_1 alone brings back Juliette and Dilemma_2 alone brings
            // back Tess. If neither is held, nothing is changed.
            if (Globals.HasQuest(GlobalScript.Quests.Dilemma_1) && !Globals.HasQuest(GlobalScript.Quests.Dilemma_2))
            {
                ShowJuliette();
                return;
            }

            if (!Globals.HasQuest(GlobalScript.Quests.Dilemma_1) && Globals.HasQuest(GlobalScript.Quests.Dilemma_2))
            {
                ShowTess();
                return;
            }

            if (Globals.HasQuest(GlobalScript.Quests.Dilemma_1) && Globals.HasQuest(GlobalScript.Quests.Dilemma_2))
            {
                ShowJulietteTess();
                // ShowJulietteTess has just enabled this hotspot, so disabling it straight after
                // leaves the combined prop visible but not clickable.
                Hotspot("JulietteTess").Disable();
            }
        }


	}

    /// <summary>
    /// This helper and the next two each set all four pieces of state (both characters, the prop
    /// and the hotspot), so calling any one fully replaces the state left by another.
    /// </summary>
    public void ShowJuliette()
    {
        C.Juliette.Enable();
        C.Tess.Disable();
        Prop("JulietteTess").Visible = false;
        Hotspot("JulietteTess").Disable();
    }

    public void ShowTess()
    {
        C.Juliette.Disable();
        C.Tess.Enable();
        Prop("JulietteTess").Visible = false;
        Hotspot("JulietteTess").Disable();
    }

    public void ShowJulietteTess()
    {
        C.Juliette.Disable();
        C.Tess.Disable();
        Prop("JulietteTess").Visible = true;
        Hotspot("JulietteTess").Enable();
    }

    /// <summary>
    /// WalkToBG is not yielded, so the puzzle check below runs while the player is still walking.
    /// </summary>
    IEnumerator OnEnterRoomAfterFade()
	{
        // Walk into the room
        C.Player.WalkToBG(Point("EnterWalk"));

        // Play Toreador puzzle
        if (Globals.Character == "Chloe" && !Globals.visitedRooms.Contains(R.Current.ScriptName))
		{
            // Runs only for Chloe and only while this room is missing from visitedRooms. Step 3 is
            // written before the walk so that WalkToToreadorPoint and the dialog both use it.
            D.ToreadorPuzzle.GetScript<DialogToreadorPuzzle>().current_step = 3;
            yield return D.ToreadorPuzzle.GetScript<DialogToreadorPuzzle>().WalkToToreadorPoint();
            D.ToreadorPuzzle.Start();
        }

        yield return E.Break;
	}

	IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
	{
        // Walk to door and face
        E.StartCutscene();
        // The cutscene wraps the whole sequence, so the player cannot act between opening the door
        // and changing rooms.
        yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// Play open
		yield return C.Player.PlayAnimation("Use");
		SystemAudio.Play("OpenDoor");
		Prop("DoorOpen").Visible = true;

		// Change rooms after delay
		yield return E.WaitSkip(0.5f);
		// The open-door prop is hidden before the room change, so the door shows closed if the
		// player comes back.
		Prop("DoorOpen").Visible = false;
		C.Player.Room = R.Elevator;
        E.EndCutscene();

        yield return E.Break;
	}

	IEnumerator OnInteractHotspotPainting(IHotspot hotspot)
	{
        // Walk to and face
        yield return C.WalkToClicked();
		yield return C.FaceClicked();
        // The remark depends on Globals.Character. Chloe and Matt get their own lines, and any
        // other character gets the default line. Each branch resets AnimPrefix after speaking so
        // the expression does not carry over to later speech.
        if (Globals.Character == "Chloe")
        {
            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
            yield return C.Player.Say("A very intense painting of Juliette and Tess when they were just two little girls.", 491);
            C.Player.AnimPrefix = "";
        }
        else if (Globals.Character == "Matt")
        {
            yield return C.Display("The painting of the two little girls speaks to you through the infinite tides of cosmic space and time.", 20);
            SystemAudio.Play("Whispers");

            C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
            yield return C.Player.Say("Seems like the Voermann sisters have an unresolved dilemma to fix.", 559);
            C.Player.AnimPrefix = "";


        }
        else
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
			yield return C.Player.Say("A big painting of Juliette and Tess when they were just two little girls.", 138);
			C.Player.AnimPrefix = "";
		}

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotLaptop(IHotspot hotspot)
	{
		// Walk to and face
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// If Juliette in room
		if (C.Juliette.VisibleInRoom)
		{
			yield return C.Juliette.Say("Hey! Don't touch my laptop!", 0);
		}
		else
		{
            // The laptop hack dialog starts only when Juliette is not visible. No inventory item
            // is needed for a plain interact.
            D.HackJulietteLaptop.Start();
        }

        yield return E.Break;
	}

    IEnumerator OnInteractHotspotPc(IHotspot hotspot)
    {
        // Walk to and face
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        // If Tess in room
        if (C.Tess.VisibleInRoom)
        {
            yield return C.Tess.Say("Please, don't touch my PC.", 0);
        }
        else
        {
            D.HackTessPc.Start();
        }

        yield return E.Break;
    }

	IEnumerator OnUseInvHotspotPc(IHotspot hotspot, IInventory item)
	{
        // Walk to and face
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // If Tess in room
        if (C.Tess.VisibleInRoom)
        {
            yield return C.Tess.Say("Please, don't touch my PC.", 0);
        }
        // Hack PC
        else if (I.SkillHack.Active)
		{
			// When an item is used on the PC with Tess away, only an active SkillHack starts the
			// hack. Any other item does nothing after the walk.
			D.HackTessPc.Start();
			// Clears the active item after starting the hack, so the cursor no longer carries it.
			if (I.Current != null)
				I.Current.Active = false;
		}

        yield return E.Break;
	}

	IEnumerator OnUseInvHotspotLaptop(IHotspot hotspot, IInventory item)
	{
        // Walk to and face
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // If Juliette in room
        if (C.Juliette.VisibleInRoom)
        {
            yield return C.Juliette.Say("Hey! Don't touch my laptop!", 0);
        }
        // Hack laptop
        else if (I.SkillHack.Active)
        {
            D.HackJulietteLaptop.Start();
            if (I.Current != null)
                I.Current.Active = false; 
        }
        else if (I.CdRom.Active)
        {
            // The CD-ROM branch is reached only when Juliette is away and SkillHack is not active.
            // It just comments and does not start a dialog.
            yield return C.Player.Say("I better not look into the CD-ROM data. It's too private.", 237);
        }

        yield return E.Break;
    }

	IEnumerator OnInteractHotspotPostIt(IHotspot hotspot)
	{
		// Walk to and face
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("A post-it note with the words 'Password1' and 'Password2' slashed.", 139);
		C.Player.AnimPrefix = "";

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotLipstick(IHotspot hotspot)
	{
		// Walk to and face
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		yield return C.Player.Say("A pink lipstick.", 140);

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotDeskDrawer(IHotspot hotspot)
	{
		// Walk to and face
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// If Juliette in room
		if (C.Juliette.VisibleInRoom)
		{
			yield return C.Juliette.Say("Hey! Don't touch my things!", 40);
		}
		else
		{
			// Player pick up book
			yield return C.Player.PlayAnimation("Use");
			SystemAudio.Play("OpenDrawer");
			Prop("DeskDrawerOpen").Visible = true;
			yield return C.Player.Say("There's a book in here. It seems rather important.", 141);
			yield return C.Player.PlayAnimation("Use");
			I.SkillBookSeduction.Add();
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("It's a red book titled 'The Art of Seduction'. It teaches all the secrets about seduction.", 142);
			C.Player.AnimPrefix = "";
			// Disabling the hotspot stops the book from being added twice. The open-drawer prop
			// stays visible afterward.
			Hotspot("DeskDrawer").Disable();
		}

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotTopDrawer(IHotspot hotspot)
	{
		// Walk to and face
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// If Tess in room
		if (C.Tess.VisibleInRoom)
		{
			yield return C.Tess.Say("Please, don't touch my things.", 33);
		}
		else
		{
			// Player pick up item
			yield return C.Player.PlayAnimation("Use");
			SystemAudio.Play("OpenDrawer");
			Prop("TopDrawerOpen").Visible = true;
			yield return C.Player.Say("There's a book in here. It seems rather important.", 54);
			yield return C.Player.PlayAnimation("Use");
			I.SkillBookBribe.Add();
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A red book titled 'The Young Economist'. It teaches all the secrets about bribing.", 55);
			C.Player.AnimPrefix = "";
			// Same pattern as the desk drawer, but Tess guards this drawer and the reward is the
			// bribe skill book.
			Hotspot("TopDrawer").Disable();
		}

		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotBottomDrawer(IHotspot hotspot)
	{
		// Walk to and face
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// If Tess in room
		if (C.Tess.VisibleInRoom)
		{
			yield return C.Tess.Say("Please, don't touch my things.", 37);
		}
		else
		{
			// Player pick up item
			yield return C.Player.PlayAnimation("Use");
			SystemAudio.Play("OpenDrawer");
			Prop("BottomDrawerOpen").Visible = true;
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("There's something in here.", 425);
			C.Player.AnimPrefix = "";
            yield return C.Player.PlayAnimation("Use");
            // Unlike the two book drawers, the item is added after the remark and without an
            // identifying line.
            I.BdsmMagazine.Add();
			Hotspot("BottomDrawer").Disable();
		}

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBook(IHotspot hotspot)
	{
		// Walk to and face
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// If Juliette in room
		if (C.Juliette.VisibleInRoom)
		{
			yield return C.Juliette.Say("Hey! Don't touch my things!", 44);
		}
		else
		{
			// Pickup
			yield return C.Player.PlayAnimation("Use");
			// The book prop is hidden as soon as the pickup animation ends, before the item goes
			// into inventory and the hotspot is disabled.
			Prop("Book").Visible = false;
			I.Book3.Add();
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("'Tao Te Ching', the speculations on metaphysics, polity, and morality of the old philosopher Laozi.", 143);
			C.Player.AnimPrefix = "";
			Hotspot("Book").Disable();
		}

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotPillow(IHotspot hotspot)
	{
		// Walk to and face
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		// If Juliette in room
		if (C.Juliette.VisibleInRoom)
		{
			yield return C.Juliette.Say("Hey! Don't touch my things!", 45);
		}
		else
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
			yield return C.Player.Say("Oh! There's something below the pillow.", 492);
			C.Player.AnimPrefix = "";
			yield return C.Player.PlayAnimation("Use");
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Interesting.", 493);
			C.Player.AnimPrefix = "";
			// The item is added after both remarks, then the hotspot is disabled so the pillow
			// gives it only once.
			I.Dildo.Add();
			Hotspot("Pillow").Disable();
		}

		yield return E.Break;
	}

    IEnumerator OnLookAtHotspotJulietteTess(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
        yield return C.FaceClicked();

        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
        // Looking only comments. The combined characters are spoken to through the interact
        // handler below.
        yield return C.Player.Say("I can't believe my eyes...", 427);
        C.Player.AnimPrefix = "";

        yield return E.Break;
    }

    IEnumerator OnInteractHotspotJulietteTess(IHotspot hotspot)
	{
        yield return C.WalkToClicked();
        yield return C.FaceClicked();

        // The dialog zoom is set before the conversation starts.
        Globals.SetDialogZoom();

        D.TalkToJuliette.Start();
        // The TalkToJuliette dialog is started first, then its script's StartVoermannDilemma
        // coroutine is awaited before the handler ends.
        yield return D.TalkToJuliette.GetScript<DialogTalkToJuliette>().StartVoermannDilemma();

        yield return E.Break;
    }

}
