using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Texts of the game by key, read once from Resources/Words.txt (one "key=value" a line).
/// An unknown key gives the key itself.
/// </summary>
public class Words
{
	static Dictionary<string, string> words;

	public static string GetWords (string key)
	{
		if (words == null)
			Load ();

		string text;

		if (words.TryGetValue (key, out text))
			return text;

		return key;
	}

	static void Load ()
	{
		words = new Dictionary<string, string> ();

		TextAsset asset = Resources.Load ("Words") as TextAsset;

		if (asset == null)
		{
			Debug.LogWarning ("Words not found");
			return;
		}

		string[] lines = asset.text.Split ('\n');

		for (int i = 0; i < lines.Length; i++)
		{
			int index = lines [i].IndexOf ('=');

			if (index > 0)
				words [lines [i].Substring (0, index).Trim ()] = lines [i].Substring (index + 1).Trim ();
		}
	}
}
