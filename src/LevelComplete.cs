using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The day's totals, shown on the level-complete pop-up.
/// </summary>
public class LevelComplete : MonoBehaviour {

	public static int totalPets;
	public static int TotalHappies;
	public static int coinsGain;
	public Text totalsTxt;

	void OnEnable(){
		totalsTxt.text="Pets "+totalPets+"\nHappy "+TotalHappies+"\nCoins "+coinsGain;
	}
}
