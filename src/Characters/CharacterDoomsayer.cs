// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterDoomsayer : CharacterScript<CharacterDoomsayer>
{
	/// <summary>
	/// A public counter that starts at zero and is raised only through PosterDelivered.
	/// </summary>
	public int PostersDelivered;
	
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Doomsayer, D.TalkToDoomsayer);
		yield return E.Break;
	}

	/// <summary>
	/// The checks run in order. The propaganda and the Bible get replies regardless of quests; the
	/// vodka reply needs the Vodka quest.
	/// </summary>
	IEnumerator OnUseInv(IInventory item)	
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		// Diabolic propaganda
		if (I.DiabolicPropaganda.Active)
		{
			yield return C.Player.Say("He doesn't need it. He has seen too many pamphlets already.", 521);
		}
		// Old Bible
		else if (I.OldBible.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Player.Say("Not a good idea. He's beyond recovery.", 522);
			C.Player.AnimPrefix = "";
		}
		// Vodka
		else if (Globals.HasQuest(GlobalScript.Quests.Vodka) && I.Vodka.Active)
		{
			yield return C.Player.Say("Nope. Wrong homeless person.", 523);
		}
		// Default
		else
		{
			yield return Globals.UnhandledItemToCharacter(C.Doomsayer);
		}
		yield return E.Break;
	}
	
	/// <summary>
	/// Each call adds one delivery. The fifth call (4 to 5) adds Doomsayer_2 and removes both the
	/// posters and the sticky broom. Because of the exact equality, a sixth call repeats none of
	/// this.
	/// </summary>
	public void PosterDelivered()
	{
		PostersDelivered++;
		
		// If all posters delivered, end quest
		if (PostersDelivered == 5)
		{
			Globals.AddQuest(GlobalScript.Quests.Doomsayer_2);
			I.SatanicPosters.Remove();
			I.StickyBroom.Remove();
		}
	}
}
