// The game's localization table: texts by key in the chosen language, read from Resources/localization.txt.
using System.Collections.Generic;
using UnityEngine;

// Tab-separated table: the first row is "key" then the language codes (en first), then one row per
// key. English is used until SetLanguage, for an unknown code and for an empty cell; an unknown
// key gives the key itself.
public static class LocalizationText
{
	static Dictionary<string, string[]> table;
	static string[] codes;
	static int column = 1;

	static void Load()
	{
		if (table != null) return;
		table = new Dictionary<string, string[]>();
		TextAsset asset = Resources.Load("localization") as TextAsset;
		string[] lines = asset.text.Split('\n');
		codes = lines[0].TrimEnd('\r').Split('\t');
		for (int i = 1; i < lines.Length; i++)
		{
			string[] cells = lines[i].TrimEnd('\r').Split('\t');
			if (cells[0].Length > 0) table[cells[0]] = cells;
		}
	}

	public static void SetLanguage(string code)
	{
		Load();
		column = System.Array.IndexOf(codes, code);
		if (column < 1) column = 1;
	}

	public static string GetText(string key)
	{
		Load();
		string[] cells;
		if (key == null || !table.TryGetValue(key, out cells)) return key;
		if (column < cells.Length && cells[column].Length > 0) return cells[column];
		return cells[1];
	}
}
