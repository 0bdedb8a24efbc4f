using System.Collections;
using System.Collections.Generic;
using PowerTools;
using PowerTools.Quest;
using UnityEngine;
using PowerScript;

public class CharacterHomelessDoug : CharacterScript<CharacterHomelessDoug>
{
	public int VodkaBottlesDelivered = 0;

	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.HomelessDoug, D.TalkToHomelessDoug);
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.Vodka) && I.Vodka.Active)
		{
			VodkaBottlesDelivered++;
			switch (VodkaBottlesDelivered)
			{
				// Handoff
				case 1:
				yield return C.Player.Say("I have a bottle of vodka for you.", 241);
				yield return C.Player.PlayAnimation("Use");
				I.Vodka.Remove();
				yield return C.HomelessDoug.Say("Excellent! Exactly what I needed... for my art project, of course. And don't forget I need two more bottles.", 0);
				break;
				case 2:
				yield return C.Player.Say("I have another bottle of vodka for you.", 242);
				yield return C.Player.PlayAnimation("Use");
				I.Vodka.Remove();
				yield return C.HomelessDoug.Say("Uh! Another bottle of fine Russian vodka. Only one more left to go.", 1);
				break;				
				case 3:
				yield return C.Player.Say("I have more vodka for you.", 243);
				yield return C.Player.PlayAnimation("Use");
				I.Vodka.Remove();
				yield return C.HomelessDoug.Say("Nice! All three bottles ready to go. Now if you'll excuse me, I need a moment alone...", 2);
				yield return C.HomelessDoug.Say("Here, take this as a token of my appreciation.", 17);
				yield return C.Player.PlayAnimation("Use");
				I.RedHerring.Add();
				Globals.AddQuest(GlobalScript.Quests.Vodka_1);
				Globals.AddQuest(GlobalScript.Quests.Vodka_2);
				Globals.AddQuest(GlobalScript.Quests.Vodka_3);
				Globals.AddQuest(GlobalScript.Quests.Vodka_4);
				Globals.AddQuest(GlobalScript.Quests.RedHerring_1);
				break;
			}
			I.Active = null;
			yield break;
		}
   		yield return Globals.UnhandledItemToCharacter(C.HomelessDoug);
	}
}

public class CharacterJay : CharacterScript<CharacterJay>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Jay, D.TalkToJay);
		yield break;
	}
}

public class CharacterJimmyJohnson : CharacterScript<CharacterJimmyJohnson>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.JimmyJohnson, D.TalkToJimmyJohnson);
		yield break;
	}
}

public class CharacterJack : CharacterScript<CharacterJack>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		D.TalkToJack.Start();
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if (Globals.HasQuest(GlobalScript.Quests.SkillBooks) && (I.SkillBookIntimidate.Active || I.SkillBookKick.Active))
		{
			yield return C.Player.PlayAnimation("Use");
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("Uh! I was looking forward to reading that book. Thank you!",38);
			C.Jack.AnimPrefix = "";
			if (I.SkillBookIntimidate.Active) I.SkillBookIntimidate.Remove();
			if (I.SkillBookKick.Active) I.SkillBookKick.Remove();
			Globals.AddQuest(GlobalScript.Quests.SkillBooks_1);
			yield return CheckAllBooks();
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.SkillBooks) && (I.SkillBookPersuasion.Active || I.SkillBookSeduction.Active))
		{
			yield return C.Player.PlayAnimation("Use");
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("Nice! This book will teach me a couple of very interesting lessons. Thank you!",39);
			C.Jack.AnimPrefix = "";
			if (I.SkillBookPersuasion.Active) I.SkillBookPersuasion.Remove();
			if (I.SkillBookSeduction.Active) I.SkillBookSeduction.Remove();
			Globals.AddQuest(GlobalScript.Quests.SkillBooks_2);
			yield return CheckAllBooks();
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.SkillBooks) && (I.SkillBookSteal.Active || I.SkillBookHack.Active))
		{
			yield return C.Player.PlayAnimation("Use");
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("That's the real deal! Looking forward to reading that one. Thank you!",40);
			C.Jack.AnimPrefix = "";
			if (I.SkillBookSteal.Active) I.SkillBookSteal.Remove();
			if (I.SkillBookHack.Active) I.SkillBookHack.Remove();
			Globals.AddQuest(GlobalScript.Quests.SkillBooks_3);
			yield return CheckAllBooks();
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.SkillBooks) && (I.SkillBookLockpick.Active || I.SkillBookBribe.Active))
		{
			yield return C.Player.PlayAnimation("Use");
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("All right! That's a very interesting one. Thank you!",41);
			C.Jack.AnimPrefix = "";
			if (I.SkillBookLockpick.Active) I.SkillBookLockpick.Remove();
			if (I.SkillBookBribe.Active) I.SkillBookBribe.Remove();
			Globals.AddQuest(GlobalScript.Quests.SkillBooks_4);
			yield return CheckAllBooks();
			yield break;
		}

		yield return Globals.UnhandledItemToCharacter(C.Jack);
	}

	IEnumerator CheckAllBooks()
	{
		if (Globals.HasQuest(GlobalScript.Quests.SkillBooks_1) && 
			Globals.HasQuest(GlobalScript.Quests.SkillBooks_2) && 
			Globals.HasQuest(GlobalScript.Quests.SkillBooks_3) && 
			Globals.HasQuest(GlobalScript.Quests.SkillBooks_4))
		{
			C.Jack.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
			yield return C.Jack.Say("Woohoo! That's a lot of books to read, kiddo. I can't wait to read them all. Thanks again!",42);
			C.Jack.AnimPrefix = "";
		}
		yield break;
	}
}

public class CharacterKev : CharacterScript<CharacterKev>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Kev, D.TalkToKev);
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if (I.Katana.Active)
		{
			yield return C.Player.Say("I'll cut you like a tuna head! Let. Me. In.", 231);
			yield return C.Kev.Say("Alright, alright. There's no need to make a scene out of it.",5);
			yield return C.Kev.Say("I'll let you in.", 6);
			KevMovesOut();
			I.Katana.Remove();
			yield break;
		}
		else if (I.BaseballBat.Active)
		{
			yield return C.Player.Say("You're gonna taste your own baseball bat! Let. Me. In.", 232);
			yield return C.Kev.Say("Alright, alright. There's no need to make a scene out of it.",7);
			yield return C.Kev.Say("I'll let you in.", 8);
			KevMovesOut();
			I.BaseballBat.Remove();
			yield break;
		}

		yield return Globals.UnhandledItemToCharacter(C.Kev);
	}

	public void KevMovesOut()
	{
		C.Kev.SetPosition(Point("KevOut"));
		R.BeachHouseExterior.ActiveWalkableArea = 2;
		R.Current.GetScript<RoomBeachHouseExterior>().OpenBeachHouse();
	}
}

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
			C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();			
			yield return C.Player.Say("Guess who's brought the astrolite back.", 245);
			C.Player.AnimPrefix = "";
			C.Player.PlayAnimation("Use");
			I.Astrolite.Remove();
			C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();			
			yield return C.Mercurius.Say("Oh! Is that what I think it is?",2);
			yield return C.Mercurius.Say("Aw man! You've saved my life!",3);
			C.Mercurius.AnimPrefix = "";
			yield return C.Mercurius.Say("Now that we have the astrolite back... we can finally blow the Blood Cult hideout... but first...", 4);
			Globals.AddQuest(GlobalScript.Quests.Astrolite_3);
			yield return C.Mercurius.Say("You need to find a nasty sewer rat called Bernard Thung. He's the only one who knows how to reach the hideout.", 5);
			C.Mercurius.AnimPrefix = GlobalScript.TalkPrefix.Angry.ToString();	
			yield return C.Mercurius.Say("Unfortunately, Thung has banished... and all we know is that the Voermanns may have something to do with that.", 6);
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

public class CharacterJuliette : CharacterScript<CharacterJuliette>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		D.TalkToJuliette.Start();
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();

		if (Globals.HasQuest(GlobalScript.Quests.Juliette) && !Globals.HasQuest(GlobalScript.Quests.Juliette_3) && I.CharityBox.Active)
		{
			yield return C.Player.Say("I need to get a good slashing to the paintings before retrieving the charity box.", 386);
			yield break;
		}

		yield return Globals.UnhandledItemToCharacter(C.Juliette);
	}
}

public class CharacterMissWebster : CharacterScript<CharacterMissWebster>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.MissWebster, D.TalkToMissWebster);
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.MissWebster) &&
			I.Watch.Active)
		{
			yield return D.TalkToMissWebster.GetScript<DialogTalkToMissWebster>().GiveWatch();
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.MissWebster) &&
			I.GoldenWatch.Active)
		{
			yield return D.TalkToMissWebster.GetScript<DialogTalkToMissWebster>().GiveGoldenWatch();
			yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.MissWebster) &&
			I.IntoxicatedBirthdayCake.Active)
		{
			yield return D.TalkToMissWebster.GetScript<DialogTalkToMissWebster>().GiveIntoxicatedBirthdayCake();
			yield break;
		}

		yield return Globals.UnhandledItemToCharacter(C.MissWebster);
	}

	public IEnumerator MissWebsterLeaves()
	{
		yield return C.MissWebster.WalkTo(R.Pawnshop.GetPoint("Enter"), ignoreBlocking:false);
		C.MissWebster.Disable();
		Globals.AddQuest(GlobalScript.Quests.MissWebster_1);
		Globals.AddQuest(GlobalScript.Quests.MissWebster_2);
		D.TalkToMissWebster.OptionOffForever("Intimidate");
		D.TalkToMissWebster.OptionOffForever("Persuade");
		yield break;
	}
}
public class CharacterMrD : CharacterScript<CharacterMrD>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.MrD, D.TalkToMrD);
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.Juliette))
		{
			if (I.SkillBribe.Active)
			{
				C.Player.AnimPrefix = GlobalScript.TalkPrefix.Smile.ToString();
				yield return C.Player.Say("Okay, let me bribe you a little.", 519);
				C.Player.AnimPrefix = "";
				D.TalkToMrD.Start();
				D.TalkToMrD.GetScript<DialogTalkToMrD>().BribeChoice();
				yield break;
			}
			else if (I.TopHat.Active) 
			{
				yield return C.Player.Say("Check out my millionaire top hat. Can I enter now?", 592);
				yield return C.MrD.Say("No.", 23);
				yield return C.MrD.Say("That top hat looks perfect for a billionaire but your face doesn't fit.", 24);
				yield return C.MrD.Say("Nice try, though.", 25);
				yield break;
			}
			else if (I.IncognitoGlasses.Active) 
			{
				yield return C.Player.Say("Check out my incognito glasses. Can I enter now?", 593);
				yield return C.MrD.Say("No.", 26);
				yield return C.MrD.Say("You're unrecognizable. But you're not a billionaire.", 27);
				yield return C.MrD.Say("Nice try, though.", 28);
				yield break;
			}
			else if (I.BillionaireDisguise.Active) 
			{
				yield return C.Player.Say("I'm a billionaire. Can I enter now?", 463);
				yield return C.Player.PlayAnimation("Use");
				I.BillionaireDisguise.Remove();
				yield return NoirGalleryOpen();
				yield break;
			}
			else if (I.DiamondRing.Active) 
			{
				yield return C.Player.Say("Check out my diamond ring. Can I enter now?", 464);
				yield return C.Player.PlayAnimation("Use");
				I.DiamondRing.Remove();
				yield return NoirGalleryOpen();
				yield break;
			}
		}

		yield return Globals.UnhandledItemToCharacter(C.MrD);
	}

	public IEnumerator NoirGalleryOpen()
	{
		C.MrD.SetPosition(-10,0);
		D.TalkToMrD.OptionOffForever("Gallery");
		D.TalkToMrD.OptionOffForever("Why");
		D.TalkToMrD.OptionOffForever("Alpha");
		yield return C.MrD.Say("Of course.", 15);
		yield return C.MrD.Say("Come on in.", 16);
		R.MainStreet.GetHotspot("DoorNoirGallery").Clickable = true;
	}
}

public class CharacterJules : CharacterScript<CharacterJules>
{
	bool bloodbagGiven = false;
	bool stakeGiven = false;

	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return C.Jules.Say("E-e-e-evening.",0);
		D.TalkToJules.Start();
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.Jules) && I.BloodBag.Active)
		{
		yield return C.Player.PlayAnimation("Use");
		I.BloodBag.Remove();
		bloodbagGiven = true;
		CheckJulesQuestItems();
		yield return C.Jules.Say("Oh! You're a l-l-l-life-saver!",1);
		Globals.AddQuest(GlobalScript.Quests.Jules_1);
		yield break;
		}
		else if (Globals.HasQuest(GlobalScript.Quests.Jules) && I.Stake.Active)
		{	
		yield return C.Player.PlayAnimation("Use");
		I.Stake.Remove();
		stakeGiven = true;
		CheckJulesQuestItems();
		yield return C.Jules.Say("A s-s-s-stake! That's e-e-e-exactly what I needed.",2);
		Globals.AddQuest(GlobalScript.Quests.Jules_2);
		yield break;
		}
		yield return Globals.UnhandledItemToCharacter(C.Jules);
	}

	void CheckJulesQuestItems()
	{
		if (bloodbagGiven && stakeGiven)
		{
			Globals.AddQuest(GlobalScript.Quests.Jules_3);
		}
	}
}

public class CharacterMetalGirl : CharacterScript<CharacterMetalGirl>
{
	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return C.MetalGirl.Say("Hi!",0);
		D.TalkToMetalGirl.Start();
		yield break;
	}	
}

public class CharacterKillpatrick : CharacterScript<CharacterKillpatrick>
{
	public bool givesPassword;

	IEnumerator OnInteract()
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		Globals.SetDialogZoom();
		yield return Globals.NosferatuIntro(C.Killpatrick, D.TalkToKillpatrick);
		yield break;
	}

	IEnumerator OnUseInv(IInventory item)
	{
		yield return C.WalkToClicked();
		yield return C.FaceClicked();
		if (Globals.HasQuest(GlobalScript.Quests.Killpatrick) &&
			I.CarltonNote.Active)
		{
			yield return C.Player.PlayAnimation("Use");
			I.CarltonNote.Remove();
			yield return C.Killpatrick.Say("Oh my god! He was not sleeping... he was actually working...",0);
			yield return C.Killpatrick.Say("Poor Carlton. He was such a good fella...",1);
			yield return C.Killpatrick.Say("Thank you. That means a lot... Now if you'll excuse me.",2);
			Globals.AddQuest(GlobalScript.Quests.Killpatrick_3);
			yield break;
		}
		else if 
			(Globals.HasQuest(GlobalScript.Quests.Killpatrick) &&
			I.CdRom.Active)
		{
			yield return C.Killpatrick.Say("Oh! You can keep all Carlton's stuff. I'm sure he would be happy you have them.",26);
			yield break;
		}

	 	yield return Globals.UnhandledItemToCharacter(C.Killpatrick);
	}
}
