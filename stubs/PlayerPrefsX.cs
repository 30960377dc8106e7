// Stand-in for PlayerPrefsX (the PlayerPrefs array helper): int arrays kept in PlayerPrefs.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		string saved = PlayerPrefs.GetString(key, "");
		return saved == "" ? Enumerable.Repeat(defaultValue, defaultSize).ToArray() : saved.Split(',').Select(int.Parse).ToArray();
	}

	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}
}
