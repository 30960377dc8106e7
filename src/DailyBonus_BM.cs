using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class DailyBonus_BM : MonoBehaviour {

	public static DailyBonus_BM Instance;
	public static bool dailyBonusOpened;
	public Text rewardTxt;

	void Awake(){
		Instance=this;
		gameObject.SetActive(false);
	}

	// Invoked by Menu; gives today's coins and saves the day so they are given once.
	void Open(){
		gameObject.SetActive(true);
		dailyBonusOpened=true;
		StoreManager.AddCoins(DailyBonus.CheckDailyCoins(),false);
		DailyBonus.SaveToday();
	}

	public void CloseIt(){
		gameObject.SetActive(false);
	}
}
