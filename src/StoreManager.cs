using UnityEngine;

public class StoreManager {

	/// <summary>
	/// Adds to the saved coins; with showTotal the HUD's score shows the new total.
	/// </summary>
	public static void AddCoins(int amount,bool showTotal){
		int total=PlayerPrefs.GetInt("Coins",0)+amount;
		PlayerPrefs.SetInt("Coins",total);
		if(showTotal && UIControls.Instance)
			UIControls.Instance.scoreTxt.text=""+total;
	}
}
