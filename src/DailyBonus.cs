using UnityEngine;

/// <summary>
/// The coins due once a day; the day they were last given is saved.
/// </summary>
public class DailyBonus {

	public static int dailyCoins=50;
	static string today{ get{ return System.DateTime.Today.ToString("yyyy-MM-dd"); } }

	public static int CheckDailyCoins(){
		if(PlayerPrefs.GetString("DailyBonusDay","")==today)
			return 0;
		return dailyCoins;
	}

	public static void SaveToday(){
		PlayerPrefs.SetString("DailyBonusDay",today);
	}
}
