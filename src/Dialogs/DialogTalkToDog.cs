/*
 * Runs a mock conversation with the dog whose wording and replies depend on Globals.Character.
 * OnStart registers Paw, Alps, Dog and Exit, then rewrites all four texts for Matt, or only Exit's
 * text for Cat. Each question makes the dog bark, adds a reply from Cat when Cat is the player
 * character, and then hides that question.
 */
using PowerTools;
using PowerTools.Quest;
using PowerScript;
using System.Collections;
using System.Collections.Generic;

public class DialogTalkToDog : DialogTreeScript<DialogTalkToDog>
{
	IEnumerator OnStart()
	{
		D.Current.SetDialogOption("Paw", SystemText.Localize("Hey doggy, gimme your paw.", 1505), GlobalScript.TalkPrefix.Smile.ToString());
		D.Current.SetDialogOption("Alps", SystemText.Localize("You seem like a good St. Bernard. Any news from the Alps?", 1506));
		D.Current.SetDialogOption("Dog", SystemText.Localize("There's a strong prejudice in the dog community about vampires.", 1507));
		
		D.Current.SetDialogOption("Exit", SystemText.Localize("What am I doing? Talking to a dog?", 1508), GlobalScript.TalkPrefix.Confused.ToString());

		// GetOption returns the option interface, so the cast to DialogOption is needed to set
		// Text. The two character checks are independent, and any other character keeps the
		// default wording.
		if (Globals.Character == "Matt")
		{
			(D.TalkToDog.GetOption("Paw") as DialogOption).Text = SystemText.Localize("Hey doggy, high five!", 1501);
			(D.TalkToDog.GetOption("Alps") as DialogOption).Text = SystemText.Localize("Tell me about the high european mountains, child of the Saint.", 1502);
			(D.TalkToDog.GetOption("Dog") as DialogOption).Text = SystemText.Localize("We're like the proverbial cat and rodent, brothers in fangs.", 1503);
			(D.TalkToDog.GetOption("Exit") as DialogOption).Text = SystemText.Localize("See you around.", 1504);
		}
		if (Globals.Character == "Cat")
		{
			(D.TalkToDog.GetOption("Exit") as DialogOption).Text = SystemText.Localize("Goodbye, doggy!", 1509);
		}
		yield return E.Break;
	}

	IEnumerator OptionPaw(IDialogOption option)
	{
		// The dog barks for every character; only Cat answers as if it understood.
		yield return C.Dog.Say("BARK! BARK! BARK!", 2);
		if (Globals.Character == "Cat")
		{
			yield return C.Cat.Say("I understand, you can't move freely.", 3);
		}
		OptionOff("Paw");
		yield return E.Break;
	}

	IEnumerator OptionAlps(IDialogOption option)
	{
		yield return C.Dog.Say("BARK! BARK! BARK!", 3);
		if (Globals.Character == "Cat")
		{
			yield return C.Cat.Say("Oh! Your family is still in the Alps. I'm sorry to hear that.", 4);
		}
		OptionOff("Alps");
		yield return E.Break;
	}

	IEnumerator OptionDog(IDialogOption option)
	{
		yield return C.Dog.Say("BARK! BARK! BARK!", 4);
		if (Globals.Character == "Cat")
		{
			yield return C.Cat.Say("I know, I know. Our stench is difficult to bear.", 5);
		}
		OptionOff("Dog");
		yield return E.Break;
	}

	IEnumerator OptionExit(IDialogOption option)
	{
		// Exit has no spoken line: it stops the dialog and resets the zoom straight away.
		Stop();
		Globals.ResetDialogZoom();
		yield return E.Break;
	}

	public DialogTalkToDog()
	{
	}
}
