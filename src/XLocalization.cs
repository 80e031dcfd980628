using System.Collections.Generic;
using UnityEngine;

public static class XLocalization
{
	static Dictionary<string, string> table;

	/// <summary>
	/// The value for key in the text asset "Localization" (one "key = value" a line), loaded on
	/// first use. A missing key logs a warning and returns the key.
	/// </summary>
	public static string GetValue(GameObject obj, string key)
	{
		if (table == null)
		{
			table = new Dictionary<string, string>();
			foreach (string line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
			{
				int split = line.IndexOf('=');
				if (split > 0)
					table[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
			}
		}
		string value;
		if (table.TryGetValue(key, out value))
			return value;
		Debug.LogWarning("No localization for key " + key + " on " + obj.name);
		return key;
	}
}
