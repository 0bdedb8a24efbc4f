/*
 * Shuffle reorders a list in place by Fisher–Yates using Unity's random generator; Localize hands
 * a string and its id to SystemText.Localize.
 */
using System.Collections.Generic;
using PowerTools.Quest;

public static class ExtentionMethods
{
	// Shuffles the list in place
	public static void Shuffle<T>(this IList<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T value = list[i];
			list[i] = list[j];
			list[j] = value;
		}
	}

	public static string Localize(this string text, int id)
	{
		return SystemText.Localize(text, id);
	}
}
