using System;
using UnityEngine;

/// <summary>
/// Saves an int array in PlayerPrefs as one string of comma-separated values.
/// </summary>
public class MyPlayerPrefs {
	public static int[] GetIntArray(string key, int[] defaultValue) {
		string saved = PlayerPrefs.GetString(key, string.Empty);
		if(saved == string.Empty)
			return defaultValue;
		return Array.ConvertAll(saved.Split(','), int.Parse);
	}
	
	public static void SaveIntArray(string key, int[] values) {
		PlayerPrefs.SetString(key, string.Join(",", values));
	}
}
