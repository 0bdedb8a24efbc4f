/*
 * Mercurius's script: clicking him opens TalkToMercurius. Three items each complete a quest step
 * when their quest is held: the astrolite, which also starts the BernardThung quest, the money bag
 * and the painkillers. Branches are checked in that order and each one ends the handler. Any other
 * item reaches the shared unhandled response.
 */
using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterMercurius : CharacterScript<CharacterMercurius>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		D.TalkToMercurius.Start();
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		
		if (Globals.HasQuest(GlobalScript.Quests.Astrolite) && I.Astrolite.Active)
		{
			// Each talk prefix is set just before the lines it should colour and reset to empty
			// after them, so the next speaker or line falls back to the plain animation.
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();			
			yield return C.Player.Say("Guess who's brought the astrolite back.", 245);
			C.Player.AnimPrefix = "";
			// The Use animation is not waited on, so the item is removed and the next line begins
			// without waiting for it to finish.
			C.Player.PlayAnimation("Use");
			I.Astrolite.Remove();
			C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();			
			yield return C.Mercurius.Say("Oh! Is that what I think it is?",2);
			yield return C.Mercurius.Say("Aw man! You've saved my life!",3);
			C.Mercurius.AnimPrefix = "";
			yield return C.Mercurius.Say("Now that we have the astrolite back... we can finally blow the Blood Cult hideout... but first...", 4);
			// Astrolite_3 is added midway, before the lines about Thung, while BernardThung is
			// added only after the last of them.
			Globals.AddQuest(GlobalScript.Quests.Astrolite_3);
			yield return C.Mercurius.Say("You need to find a nasty sewer rat called Bernard Thung. He's the only one who knows how to reach the hideout.", 5);
			C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();	
			yield return C.Mercurius.Say("Unfortunately, Thung has banished... and all we know is that the Voermanns may have something to do with that.", 6);
			// Reset and then set again at once, so only the smile prefix takes effect for the next
			// line.
			C.Mercurius.AnimPrefix = "";
			C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();	
			yield return C.Mercurius.Say("Oh! I forgot you're new in town.", 7);
			C.Mercurius.AnimPrefix = "";
			yield return C.Mercurius.Say("Tess and Juliette Voermann. Two sister vampires who run the Madhouse club, on second street.", 8);
			yield return C.Mercurius.Say("You should pay them a visit and see if you can call off the feud against Thung.", 9);
			Globals.AddQuest(GlobalScript.Quests.BernardThung);
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.Astrolite) && I.MoneyBag.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();	
			yield return C.Player.Say("Here's the money you left behind at the beach house.", 246);
			C.Player.AnimPrefix = "";
			C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();	
			yield return C.Mercurius.Say("Oh boy! You've saved my life!... Twice in the same night...",10);
			yield return C.Mercurius.Say("I won't forget about that. I owe you big.",11);
			C.Mercurius.AnimPrefix = "";
			C.Player.PlayAnimation("Use");
			I.MoneyBag.Remove();
			Globals.AddQuest(GlobalScript.Quests.Astrolite_4);
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.Painkillers) && I.Painkillers.Active)
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();	
			yield return C.Player.Say("I've found some painkillers. They'll ease your pain.", 247);
			C.Player.AnimPrefix = "";
			C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();	
			yield return C.Mercurius.Say("Oh! Thanks! Let me grab some...",12);
			C.Mercurius.AnimPrefix = "";
			C.Player.PlayAnimation("Use");
			I.Painkillers.Remove();
			yield return C.Mercurius.Say("*MUNCH MUNCH*",13);
			C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();	
			yield return C.Mercurius.Say("Ahh... I feel much better already! You're a lifesaver!",14);
			C.Mercurius.AnimPrefix = "";
			Globals.AddQuest(GlobalScript.Quests.Painkillers_2);
			yield break;
		}

		yield return Globals.UnhandledItemToCharacter(C.Mercurius);
	}
}
