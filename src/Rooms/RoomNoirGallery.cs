/*
 * Scripts a gallery room with PowerTools.Quest. On entry it sets music, places the player and
 * updates quest state. Each hotspot handler walks the player to the clicked spot, turns them to
 * face it, and then plays lines, animations or inventory changes. A quest chain runs through
 * shared fields: using the laxatives on the catering runs GuestsLeave, which hides the guests and
 * sets GuestsAreOut. That flag is what lets the player take the charity box and slash the
 * paintings with the knife or katana. Each slash raises slashedPaintings, and the fourth one adds
 * the next quest and takes the blades away.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PowerTools.Quest;
using PowerTools;

public class RoomNoirGallery : RoomScript <RoomNoirGallery>
{
	/// <summary>
	/// Set to true only by GuestsLeave, and nothing in this class sets it back to false. The
	/// charity box and SlashPainting both check it before acting.
	/// </summary>
	public bool GuestsAreOut;
	/// <summary>
	/// Counts successful slashes. Each painting's hotspot is disabled right after its slash, and
	/// CheckAllPaintingsSlashed looks for exactly 4, one per painting.
	/// </summary>
	public int slashedPaintings;
	
	/// <summary>
	/// Runs before the fade-in, so the music change and the player's placement at the "Enter" point
	/// happen off screen.
	/// </summary>
	void OnEnterRoom()
	{
		SystemAudio.PlayMusic("ClassicalTheme", 1, 1);
		SystemAudio.StopAmbientSound(0.4f);
		C.Player.Position = QuestScript.Point("Enter");
		C.Player.FaceLeft(false);

		// Moves the Juliette quest on to its first step. The check for Juliette_1 stops the step
		// from being added again on later visits.
		if (Globals.HasQuest(GlobalScript.Quests.Juliette) && !Globals.HasQuest(GlobalScript.Quests.Juliette_1))
		{
			Globals.AddQuest(GlobalScript.Quests.Juliette_1);
		}
	}

	/// <summary>
	/// Runs once the fade-in is done, so the walk-in and any puzzle start are visible to the
	/// player.
	/// </summary>
	IEnumerator OnEnterRoomAfterFade()
	{
		// The walk is not yielded, so the checks below run while the player is still walking in.
		C.Player.WalkToBG(QuestScript.Point("EnterWalk"), false, eFace.None);

        // On Chloe's first visit, meaning this room's script name is not yet in visitedRooms, the
        // puzzle is set to step 3. The room then waits for the walk to the puzzle point before
        // starting the dialog.
        if (Globals.Character == "Chloe" && !Globals.visitedRooms.Contains(R.Current.ScriptName))
        {
            D.ToreadorPuzzle.GetScript<DialogToreadorPuzzle>().current_step = 3;
            yield return D.ToreadorPuzzle.GetScript<DialogToreadorPuzzle>().WalkToToreadorPoint();
            D.ToreadorPuzzle.Start();
        }

		yield return E.Break;
	}
		
	/// <summary>
	/// Wraps the whole change in a cutscene and a fade, so the guests disappear while the screen is
	/// dark.
	/// </summary>
	IEnumerator GuestsLeave()
	{
		E.StartCutscene();

		yield return E.FadeOut(0.2f, true);

		Prop("YoungButler").Visible = false;
		Prop("Ballerina").Visible = false;
		Prop("Cowboy").Visible = false;
		Prop("MiamiViceGuy").Visible = false;
		Prop("MissYang").Visible = false;
		Prop("OldButler").Visible = false;
		Prop("Shadow").Visible = false;

		// Each guest hotspot is disabled as well as its prop hidden, so the hidden guests no
		// longer answer to the handlers below.
		Hotspot("YoungButler").Disable();
		Hotspot("Ballerina").Disable();
		Hotspot("Cowboy").Disable();
		Hotspot("MiamiViceGuy").Disable();
		Hotspot("MissYang").Disable();
		Hotspot("OldButler").Disable();
		Hotspot("Shadow").Disable();

		// Setting this flag opens up the charity box and painting slashing. Juliette_2 records the
		// step in global quest state.
		GuestsAreOut = true;
		Globals.AddQuest(GlobalScript.Quests.Juliette_2);

		C.Player.FaceDown(false);

		yield return E.WaitSkip(0.5f);

		yield return E.FadeIn(0.2f, true);

		E.EndCutscene();
		yield return E.Break;
	}
	
	/// <summary>
	/// The DoorOpen prop is shown for half a second and hidden again before the player moves to
	/// MainStreet. The room therefore shows a closed door the next time it is entered.
	/// </summary>
	IEnumerator OnInteractHotspotDoor(IHotspot hotspot)
	{
		E.StartCutscene();
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		yield return C.Player.PlayAnimation("Use");

		SystemAudio.Play("OpenDoor", null);
		Prop("DoorOpen").Visible = true;

		yield return E.WaitSkip(0.5f);
		Prop("DoorOpen").Visible = false;
		C.Player.Room = R.MainStreet;
		E.EndCutscene();
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotCatering(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		// The talk prefix is set just for this line and then reset to "" so later lines use the
		// default talk animation. The same pattern appears throughout the room.
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("The catering for the event includes croquettes and cocktails.", 150);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}

	/// <summary>
	/// All four painting handlers share one shape: Chloe adds a praise line first, then every
	/// character reads the title. The praise text is the same in each, but the second argument to
	/// Say differs per painting (496 to 499).
	/// </summary>
	IEnumerator OnInteractHotspotPainting1(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if(Globals.Character == "Chloe")
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A splendid work of art. This painting is a true masterpiece.", 496);
			C.Player.AnimPrefix = "";
		}		
		yield return C.Player.Say("'Adam's first wife'.", 151);

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotPainting2(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if(Globals.Character == "Chloe")
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A splendid work of art. This painting is a true masterpiece.", 497);
			C.Player.AnimPrefix = "";
		}	
		yield return C.Player.Say("'Lilith left Adam after she refused to become subservient to him'.", 152);

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotPainting3(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if(Globals.Character == "Chloe")
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A splendid work of art. This painting is a true masterpiece.", 498);
			C.Player.AnimPrefix = "";
		}	
		yield return C.Player.Say("'Lilith is expelled from the Garden of Eden and becomes a creature of the night'.", 153);

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotPainting4(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		if(Globals.Character == "Chloe")
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("A splendid work of art. This painting is a true masterpiece.", 499);
			C.Player.AnimPrefix = "";
		}	
		yield return C.Player.Say("'Lilith spawns the first children of the night'.", 154);

		yield return E.Break;
	}

	/// <summary>
	/// Without the Juliette quest this does nothing but break. With the quest, the box is refused
	/// while guests are present. Once they are gone it is taken: the prop is hidden, the hotspot
	/// disabled and CharityBox added to the inventory.
	/// </summary>
	IEnumerator OnInteractHotspotCharityBox(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if(Globals.HasQuest(GlobalScript.Quests.Juliette))
		{
			if(!GuestsAreOut)
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
				yield return C.Player.Say("There's a lot of witnesses around. I'd better get rid of the guests first.", 155);
				C.Player.AnimPrefix = "";
			}
			else
			{
				yield return C.Player.PlayAnimation("Use");
				Prop("CharityBox").Visible = false;	
				Hotspot("CharityBox").Disable();
				I.CharityBox.Add();
				yield return C.Player.Say("A metal box with the charity funds of Lilith's art exhibition.", 156);
			}
		}
		yield return E.Break;
	}

    /// <summary>
    /// After the description line the hack dialog is always started. What the dialog does is up to
    /// its own script.
    /// </summary>
    IEnumerator OnInteractHotspotPc(IHotspot hotspot)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        yield return C.Player.Say("A powerful computer.", 157);
        D.HackNoirGalleryPc.Start();
        yield return E.Break;
    }

    IEnumerator OnInteractHotspotPostit(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("There's a post-it with the word Lilith scratched.", 158);
		C.Player.AnimPrefix = "";
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotPileOfBooks(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("All these books are somewhat related to the figure of Lilith in ancient manuscripts.", 159);
		yield return E.Break;
	}
	
	/// <summary>
	/// The drawer prop is left open on purpose. The hotspot is disabled after the magazine is
	/// added, so later clicks do not hand it out again.
	/// </summary>
	IEnumerator OnInteractHotspotTopDrawer(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		yield return C.Player.PlayAnimation("Use");
		
		Prop("DeskTopDrawerOpen").Visible = true;
		SystemAudio.Play("OpenDrawer");

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Surprise.ToString();
		yield return C.Player.Say("There's something in here.", 433);
		C.Player.AnimPrefix = "";

		yield return C.Player.PlayAnimation("Use");
		I.HeavyMetalMagazine.Add();
		Hotspot("TopDrawer").Disable();
		yield return E.Break;
	}
	
	/// <summary>
	/// Works like the top drawer, but adds the kick skill book and says a second line describing it
	/// before disabling the hotspot.
	/// </summary>
	IEnumerator OnInteractHotspotBottomDrawer(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		yield return C.Player.PlayAnimation("Use");
	
		Prop("DeskBottomDrawerOpen").Visible = true;
		SystemAudio.Play("OpenDrawer");

		yield return C.Player.Say("There's a book in here that seems rather important.", 160);

		yield return C.Player.PlayAnimation("Use");
		I.SkillBookKick.Add();

		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("A red book titled 'The Tao of Jeet Kune Do'. It teaches all the secrets about kicking asses.", 161);
		C.Player.AnimPrefix = "";

		Hotspot("BottomDrawer").Disable();
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotYoungButler(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("A young butler carrying a silver platter.", 162);
		yield return C.YoungButler.Say("Want some croquettes?", 0);
		yield return C.Player.Say("No thanks.", 500);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotOldButler(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("An old butler carrying a silver platter.", 163);

		// Globals.IsMale picks the form of address. The two variants pass 0 and 1 as the second
		// argument to Say.
		if(Globals.IsMale())
		{
			yield return C.OldButler.Say("Do you want a cocktail, sir?", 0);
		}
		else
		{
			yield return C.OldButler.Say("Do you want a cocktail, madam?", 1);
		}

		yield return C.Player.Say("No thanks.", 501);

		yield return E.Break;
	}

	IEnumerator OnInteractHotspotBallerina(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("A beautiful and athletic woman dressed like a ballerina.", 164);
		C.Player.AnimPrefix = "";
		yield return C.Player.Say("She is contemplating the art.", 165);
		yield return C.Ballerina.Say("If you excuse me, I'd like to continue contemplating the art.", 0);
		yield return E.Break;
	}
		
	IEnumerator OnInteractHotspotCowboy(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("A fat business man dressed like a cowboy.", 166);
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();
		yield return C.Player.Say("He talks really loud about the paintings in the gallery.", 167);
		C.Player.AnimPrefix = "";
		yield return C.Cowboy.Say("Hey! Whaddaya say about being loud?", 0);
		yield return E.Break;
	}
	
	IEnumerator OnInteractHotspotMiamiViceGuy(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("A guy dressed like a character from Miami Vice.", 168);
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
		yield return C.Player.Say("I don't want to interrupt his colorful monologue.", 169);
		C.Player.AnimPrefix = "";
		yield return C.MiamiViceGuy.Say("I'm afraid you just did, pal.", 0);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotMissYang(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return C.Player.Say("An elegant business woman in a turquoise dress.", 170);
		yield return C.Player.Say("She's talking about the artist's influences.", 171);
		yield return C.MissYang.Say("Lots of subtle influences to talk about, you know?", 0);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotShadow(IHotspot hotspot)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
		yield return C.Player.Say("A shadowy person dressed in a dark trenchcoat.", 172);
		C.Player.AnimPrefix = "";
		yield return C.Player.Say("I don't want to disturb this particular character.", 173);
		yield return C.Shadow.Say("Don't worry. I'm just admiring the art.", 0);
		yield return E.Break;
	}

    /// <summary>
    /// Runs for any item used on the PC. If SkillHack is the active item, the hack dialog starts
    /// and the current selection is cleared; any other item gets the shared unhandled response.
    /// </summary>
    IEnumerator OnUseInvHotspotPc(IHotspot hotspot, IInventory item)
    {
        yield return C.WalkToClicked();
        yield return C.FaceClicked();
        if (I.SkillHack.Active)
        {
            D.HackNoirGalleryPc.Start();
            // Checks for null first so that clearing the selection cannot touch a missing current
            // item.
            if (I.Current != null) I.Current.Active = false;
        }
        else
        {
            yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
        }
        yield return E.Break;
    }

    /// <summary>
    /// Poisoning the catering needs both the Juliette quest and the laxatives as the active item.
    /// Anything else gets a refusal and leaves the inventory as it was.
    /// </summary>
    IEnumerator OnUseInvHotspotCatering(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if(Globals.HasQuest(GlobalScript.Quests.Juliette) && I.Laxatives.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			// The laxatives are removed before the cutscene starts, so the item is used up by a
			// single success.
			I.Laxatives.Remove();
			yield return PoisonCatering();
		}
		else
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("I don't think using that into the catering would be wise.", 434);
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("What would happen to the guests then?", 435);
			C.Player.AnimPrefix = "";
		}

		yield return E.Break;
	}

    /// <summary>
    /// Yields GuestsLeave so the whole fade-and-hide cutscene finishes before this routine returns
    /// to the catering handler.
    /// </summary>
    IEnumerator PoisonCatering()
    {
        C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
        yield return C.Player.Say("A bit of poison in the catering should be enough to get rid of the guests...", 436);
        C.Player.AnimPrefix = "";
        yield return GuestsLeave();
        yield return E.Break;
    }

    /// <summary>
    /// Shared by the four painting handlers. "painting" names the hotspot to disable and "slash"
    /// names the cut-overlay prop to show. The guest check comes first, so while guests are present
    /// any item, blade or not, gets the witnesses line.
    /// </summary>
    IEnumerator SlashPainting(IHotspot hotspot, IInventory item, string painting, string slash)
	{
		if(!GuestsAreOut)
		{
			yield return C.Player.Say("There's a lot of witnesses around. I'd better get rid of the guests first.", 437);
		}
		else if(I.Knife.Active || I.Katana.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			SystemAudio.Play("Slash");
			// The count goes up before the check, so the fourth slash sees 4 at once. For example,
			// slashes one to three leave the count at 1, 2 and 3 and nothing more happens; the
			// fourth makes it 4 and ends the step.
			++slashedPaintings;
			Hotspot(painting).Disable();
			Prop(slash).Visible = true;
			CheckAllPaintingsSlashed();
		}
		else
		{
			yield return Globals.UnhandledUseInv(hotspot, (Inventory)item);
		}

		yield return E.Break;
	}

	/// <summary>
	/// Tests for equality with 4, which the one-at-a-time count reaches once. It then adds
	/// Juliette_3 and removes whichever blade is currently the active item.
	/// </summary>
	private void CheckAllPaintingsSlashed()
	{
		if(slashedPaintings == 4)
		{
			Globals.AddQuest(GlobalScript.Quests.Juliette_3);

			if(I.Knife.Active) I.Knife.Remove();
			if(I.Katana.Active) I.Katana.Remove();
		}
	}

	/// <summary>
	/// The four use-item handlers pass the matching painting number to SlashPainting as a hotspot
	/// name and prop name, for example "Painting1" with "Slash1".
	/// </summary>
	IEnumerator OnUseInvHotspotPainting1(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return SlashPainting(hotspot, item, "Painting1", "Slash1");
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotPainting2(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return SlashPainting(hotspot, item, "Painting2", "Slash2");
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotPainting3(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return SlashPainting(hotspot, item, "Painting3", "Slash3");
		yield return E.Break;
	}

	IEnumerator OnUseInvHotspotPainting4(IHotspot hotspot, IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		yield return SlashPainting(hotspot, item, "Painting4", "Slash4");
		yield return E.Break;
	}
}
