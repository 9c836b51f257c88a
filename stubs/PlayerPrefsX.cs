// Small working replacement of the PlayerPrefsX helper script (not that script), written from the
// game's calls: bools and arrays kept in PlayerPrefs under the same key, so HasKey sees them.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }

	public static bool GetBool(string name) { return PlayerPrefs.GetInt(name) == 1; }

	public static void SetBoolArray(string key, bool[] boolArray)
	{
		SetIntArray(key, Array.ConvertAll(boolArray, b => b ? 1 : 0));
	}

	public static bool[] GetBoolArray(string key)
	{
		return Array.ConvertAll(GetIntArray(key), i => i == 1);
	}

	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}

	public static int[] GetIntArray(string key)
	{
		string text = PlayerPrefs.GetString(key);
		return text == "" ? new int[0] : Array.ConvertAll(text.Split(','), int.Parse);
	}
}
