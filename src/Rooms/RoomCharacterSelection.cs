/*
 * Runs the character selection screen. Hovering a character hotspot fills a side panel with that
 * character's portrait, name, blurb and skill, and clicking one starts the game with them. Update
 * polls the clickable under the mouse each frame and calls SetCharacterStats only when it changes.
 * The OnInteractHotspot handlers all lead into StartGame, which sets the character's skill flag in
 * Globals, makes them the player and moves on to the disclaimer room. Panel text goes through the
 * QuestText components under the CharacterName, CharacterDescription and SkillName props.
 */
using PowerScript;
using PowerTools.Quest;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomCharacterSelection : RoomScript<RoomCharacterSelection>
{
	/// <summary>
	/// Clickable under the mouse this frame; null when the mouse is over nothing.
	/// </summary>
	private IQuestClickable mouseOver;
	/// <summary>
	/// Holds the last non-null clickable and is not cleared over empty space, so leaving a hotspot
	/// and returning to it does not redraw the panel.
	/// </summary>
	private IQuestClickable lastMouseOver;
	/// <summary>
	/// Starts with an empty panel until a hotspot is hovered: the inventory bar and hover text are
	/// hidden, every Portrait and Skill prop is hidden, and the three texts are cleared. The bar
	/// and hover text stay hidden until the disclaimer room shows them again.
	/// </summary>
	private void OnEnterRoom()
	{
		G.InventoryBar.Hide();
		G.HoverText.Hide();

		QuestText characterName = Prop("CharacterName").Instance.GetComponentInChildren<QuestText>();
		QuestText characterDescription = Prop("CharacterDescription").Instance.GetComponentInChildren<QuestText>();
		QuestText skillName = Prop("SkillName").Instance.GetComponentInChildren<QuestText>();


		foreach (Prop prop in R.Current.GetProps_SaveFlagNotDirtied())
		{
			if (prop.ScriptName.Contains("Portrait") || prop.ScriptName.Contains("Skill"))
			{
				prop.Visible = false;
			}
		}
		// SkillName already matches the Skill filter above, so this repeats that hide explicitly.
		Prop("SkillName").Visible = false;

		characterName.text = "";
		characterDescription.text = "";
		skillName.text = "";
	}

	/// <summary>
	/// Grants the chosen character's one skill flag, makes them the player and leaves for the
	/// disclaimer room. Afterwards Globals.Character holds the script name, and rooms branch on it,
	/// as the diner jukebox does when it checks for Matt.
	/// </summary>
	void StartGame(ICharacter character)
	{
		switch (character.ScriptName)
		{
			case "Ash":
				Globals.SkillIntimidate = true;
				break;
			case "Cat":
				Globals.SkillSteal = true;
				break;
			case "Chloe":
				Globals.SkillSeduce = true;
				break;
			case "Gianna":
				Globals.SkillBribe = true;
				break;
			case "Jess":
				Globals.SkillLockpicking = true;
				break;
			case "Matt":
				Globals.SkillPersuade = true;
				// Only Matt also gets replacement descriptions for many non-player characters,
				// applied before play starts.
				ApplyMalkavianTexts();
				break;
			case "Stuart":
				Globals.SkillHack = true;
				break;
		}

		SystemAudio.Play("CinematicImpact");
		character.Room = R.Current;
		E.SetPlayer(character);
		// Set after SetPlayer and before the analytics call, which reads it to report the chosen
		// character.
		Globals.Character = character.ScriptName;

		GlobalScript.Script.SendAnalytics("Button", "Button", "StartGame", "Character", Globals.Character);

		E.ChangeRoom(R.Disclaimer);
	}

	/// <summary>
	/// Overwrites the Description of nineteen characters with localized alternative names. Its only
	/// caller is StartGame, which calls it when Matt is chosen.
	/// </summary>
	void ApplyMalkavianTexts()
	{
		C.Delacroix.Description = SystemText.Localize("Philosopher", 284);
		C.Jack.Description = SystemText.Localize("Jackal", 292);
		C.Mercurius.Description = SystemText.Localize("Messenger", 344);
		C.Trip.Description = SystemText.Localize("Trippity", 345);
		C.MissWebster.Description = SystemText.Localize("Miss Wisconsin", 346);
		C.Claire.Description = SystemText.Localize("Clarity", 347);
		C.HomelessDoug.Description = SystemText.Localize("Homeless Dawg", 348);
		C.Doomsayer.Description = SystemText.Localize("Doom guy");
		C.Bullock.Description = SystemText.Localize("Bullfighter", 349);
		C.Elliot.Description = SystemText.Localize("Eliot Ness", 350);
		C.Cooper.Description = SystemText.Localize("Copernicus", 351);
		C.Rose.Description = SystemText.Localize("Rosemary", 352);
		C.Jules.Description = SystemText.Localize("J-J-J-Jules", 353);
		C.OfficerCarter.Description = SystemText.Localize("Officer Catatonic", 354);
		C.OfficerChunk.Description = SystemText.Localize("Officer Chubby", 355);
		C.BernardThung.Description = SystemText.Localize("BT", 356);
		C.Juliette.Description = SystemText.Localize("Jester", 357);
		C.Tess.Description = SystemText.Localize("Empress", 358);
		C.Killpatrick.Description = SystemText.Localize("Killer Bondsman", 359);
	}

	/// <summary>
	/// Runs every frame and refreshes the panel when the mouse moves onto a different clickable.
	/// Hovering Ash, then empty space, then Ash again refreshes only once, because lastMouseOver
	/// still holds Ash. Hovering Ash and then Cat refreshes twice. A clickable whose name is not
	/// listed leaves the panel as it is.
	/// </summary>
	public void Update()
	{
		if (mouseOver != null)
		{
			lastMouseOver = mouseOver;
		}
		mouseOver = E.GetMouseOverClickable();

		if (mouseOver != null && mouseOver != lastMouseOver)
		{
			switch (mouseOver.Instance.name)
			{
				case "HotspotAsh":
					SetCharacterStats(C.Ash);
					break;
				case "HotspotCat":
					SetCharacterStats(C.Cat);
					break;
				case "HotspotChloe":
					SetCharacterStats(C.Chloe);
					break;
				case "HotspotGianna":
					SetCharacterStats(C.Gianna);
					break;
				case "HotspotJess":
					SetCharacterStats(C.Jess);
					break;
				case "HotspotMatt":
					SetCharacterStats(C.Matt);
					break;
				case "HotspotStuart":
					SetCharacterStats(C.Stuart);
					break;
			}

		}

		// Escape, on key release, leaves selection and returns to the title room.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			SystemAudio.Play("CinematicImpact");
			E.ChangeRoom(R.Title);
		}
	}

	/// <summary>
	/// Redraws the panel for one character. It hides every Portrait and Skill prop, then shows only
	/// this character's portrait, the SkillName prop and their skill icon. The portrait prop name
	/// is built as the script name plus Portrait, so each playable character needs a matching prop.
	/// </summary>
	void SetCharacterStats(ICharacter character)
	{
		QuestText characterName = Prop("CharacterName").Instance.GetComponentInChildren<QuestText>();
		QuestText characterDescription = Prop("CharacterDescription").Instance.GetComponentInChildren<QuestText>();
		QuestText skillName = Prop("SkillName").Instance.GetComponentInChildren<QuestText>();
		IProp skillPresentation = Prop("Light");

		string chosenCharacter = character.ScriptName;
		foreach (Prop prop in R.Current.GetProps_SaveFlagNotDirtied())
		{
			if (prop.ScriptName.Contains("Portrait") || prop.ScriptName.Contains("Skill"))
			{
				prop.Visible = false;
			}
		}

		Prop(chosenCharacter + "Portrait").Visible = true;
		Prop("SkillName").Visible = true;
		// The name line shows the character's Description, not its script name.
		characterName.text = character.Description;

		// Each case sets the blurb, moves the Light prop to an x position between -90 and 90 in
		// steps of 30 at y 54, then names and shows the skill. The Skill prop names match the
		// Globals flags set in StartGame.
		switch (character.ScriptName)
		{
			case "Ash":
				characterDescription.text = SystemText.Localize("Raw, loud and straight to the gut.", 973);
				skillPresentation.SetPosition(0, 54);
				skillName.text = SystemText.Localize("Intimidate", 974);
				Prop("SkillIntimidate").Visible = true;
				break;
			case "Cat":
				characterDescription.text = SystemText.Localize("Deadly and lonesome as a stray animal.", 975);
				skillPresentation.SetPosition(-30, 54);
				skillName.text = SystemText.Localize("Steal", 360);
				Prop("SkillSteal").Visible = true;
				break;
			case "Chloe":
				characterDescription.text = SystemText.Localize("Mistress of finesse and seduction.", 977);
				skillPresentation.SetPosition(30, 54);
				skillName.text = SystemText.Localize("Seduce", 978);
				Prop("SkillSeduce").Visible = true;
				break;
			case "Gianna":
				characterDescription.text = SystemText.Localize("Keeper of arcane mysteries and traditions.", 979);
				skillPresentation.SetPosition(-90, 54);
				skillName.text = SystemText.Localize("Bribe", 980);
				Prop("SkillBribe").Visible = true;
				break;
			case "Jess":
				characterDescription.text = SystemText.Localize("Your blood is weak but your will is strong.", 981);
				skillPresentation.SetPosition(60, 54);
				skillName.text = SystemText.Localize("Lockpick", 976);
				Prop("SkillLockpicking").Visible = true;
				break;
			case "Matt":
				characterDescription.text = SystemText.Localize("Witness of the Abyss and other unspeakable horrors.", 983);
				skillPresentation.SetPosition(-60, 54);
				skillName.text = SystemText.Localize("Persuade", 984);
				Prop("SkillPersuade").Visible = true;
				break;
			case "Stuart":
				characterDescription.text = SystemText.Localize("Deep in the shadows, a rat whispers in your ear.", 985);
				skillPresentation.SetPosition(90, 54);
				skillName.text = SystemText.Localize("Hack", 986);
				Prop("SkillHack").Visible = true;
				break;
		}
	}

	/// <summary>
	/// Each interact handler only starts the game with its character; hovering and clicking use the
	/// same hotspot names.
	/// </summary>
	IEnumerator OnInteractHotspotAsh(IHotspot hotspot)
	{
		StartGame(C.Ash);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotCat(IHotspot hotspot)
	{
		StartGame(C.Cat);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotMatt(IHotspot hotspot)
	{
		StartGame(C.Matt);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotGianna(IHotspot hotspot)
	{
		StartGame(C.Gianna);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotChloe(IHotspot hotspot)
	{
		StartGame(C.Chloe);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotJess(IHotspot hotspot)
	{
		StartGame(C.Jess);
		yield return E.Break;
	}

	IEnumerator OnInteractHotspotStuart(IHotspot hotspot)
	{
		StartGame(C.Stuart);
		yield return E.Break;
	}
}
