// Script that gets attached to the Character

using System.Collections;
using PowerTools;
using PowerTools.Quest;

public class CharacterDog : CharacterScript<CharacterDog>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		// The bark plays on every interaction, before the first-time check.
		yield return C.Dog.Say("BARK! BARK! BARK!", 1);
		// First time dog
		if (!Globals.HasQuest(GlobalScript.Quests.Dog))
		{
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Confused.ToString();
			yield return C.Player.Say("There's a big St. Bernard blocking the entrance to the Santa Monica suites.", 147);
			Globals.AddQuest(GlobalScript.Quests.Dog);
		}
		D.TalkToDog.Start();
		yield return E.Break;
	}
	
	IEnumerator OnUseInv(IInventory item)	
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();		
		
		// Dog not gone?
		if (!R.MainStreet.GetScript<RoomMainStreet>().DogIsGone)
		{
			// Dog is tied
			if (!R.MainStreet.GetScript<RoomMainStreet>().DogIsFree)
			{
				// While the dog is tied, the steak and the herring both get the leash line, and
				// other items get the generic response.
				if (I.Steak.Active || I.RedHerring.Active)
				{
					yield return C.Player.Say("The leash is tightly tied to the dog. He won't go anywhere until it's free.", 514);
				}
				else
					yield return Globals.UnhandledItemToCharacter(C.Dog);
			}
			// Can't bribe with a red herring
			else if (I.RedHerring.Active)
			{
				yield return C.Player.Say("I don't think this doggie likes fish.", 516);
			}
			// Steak
			else if (I.Steak.Active)
			{
				yield return C.Player.Say("Here doggie! Have some yummy steak!", 517);
				// Waits for the room's DogRunsAway sequence, so the steak is removed only after it
				// finishes.
				yield return R.MainStreet.GetScript<RoomMainStreet>().DogRunsAway();
				I.Steak.Remove();
			}
			else
				yield return Globals.UnhandledItemToCharacter(C.Dog);	
		}
		yield return E.Break;
	}
}
