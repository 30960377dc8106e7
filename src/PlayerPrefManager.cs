using UnityEngine;

public class PlayerPrefManager {

	/// <summary>
	/// The key CustomerGenerator keeps the current day under.
	/// </summary>
	public static string levelsUnlocked="DaysFinished";

	public static int getIntVal(string key,int defaultVal){
		return PlayerPrefs.GetInt(key,defaultVal);
	}
}
