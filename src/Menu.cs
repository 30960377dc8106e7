/*
 * Plays the main menu's intro and handles its buttons. Awake requests menu ads at most once per
 * run, slides the menu and background in from opposite sides, hides the titles, pets and both
 * buttons, then starts titleAnimation to reveal them in sequence. Start schedules the daily bonus
 * popup when coins are due and the popup has not been opened. PlayGame goes to the help scene
 * until the help has been seen, and to the main game after that.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour
{
	public GameObject[] titles;
	public GameObject[] pets;
	public GameObject bg;
	public GameObject playBtn;
	public GameObject settingsBtn;
	/// <summary>
	/// Static, so it keeps its value when the menu scene loads again and the ads request is not
	/// repeated.
	/// </summary>
	public static bool adMobloadedInMenu = false;
	void Awake ()
	{
		if (GirlGameConfigs.mee && !adMobloadedInMenu) {
			GirlGameConfigs.mee.loadAdmobForMenu ();
			adMobloadedInMenu = true;
		}
		// The Animator stays off through the intro and is switched back on in titleAnimation once
		// the titles and pets have appeared.
		GetComponent<Animator> ().enabled = false;
		// Both moves start from the background's y: the menu starts 50 above it and the background
		// starts 50 below its own position, and each settles into its scene position over 2 s.
		iTween.MoveFrom (gameObject, iTween.Hash ("y", bg.transform.position.y + 50, "time", 2));
		iTween.MoveFrom (bg, iTween.Hash ("y", bg.transform.position.y - 50, "time", 2));
		foreach (GameObject gob in titles) {
			gob.SetActive (false);
		}
		foreach (GameObject gob in pets) {
			gob.SetActive (false);
		}
		playBtn.SetActive (false);
		settingsBtn.SetActive (false);
		StartCoroutine (titleAnimation ());
	}

	void Start ()
	{
		// The popup opens 4 s later, and its label shows the coin count from a second
		// CheckDailyCoins call.
		if (DailyBonus.CheckDailyCoins () > 0 && !DailyBonus_BM.dailyBonusOpened) {
			DailyBonus_BM.Instance.Invoke ("Open", 4);
			DailyBonus_BM.Instance.rewardTxt.text = "" + DailyBonus.CheckDailyCoins ();
		}
		
	}
	
	
	/// <summary>
	/// Each title pops in 0.3 s after the previous one, and so does each pet. With 3 titles and 2
	/// pets, the buttons appear at 2 + 0.9 + 0.6 = 3.5 s.
	/// </summary>
	private IEnumerator titleAnimation ()
	{
		yield return new WaitForSeconds (2);
		float val = 0f;
		foreach (GameObject gob in titles) {
			gob.SetActive (true);
			iTween.FadeFrom (gob, iTween.Hash ("a", 0, "time", 0.3f, "easeType", iTween.EaseType.easeOutCirc));
			iTween.ScaleFrom (gob, iTween.Hash ("scale", Vector3.one * 10, "time", 0.3f, "easeType", iTween.EaseType.easeOutCirc));
			yield return new WaitForSeconds (0.3f);
		}
		foreach (GameObject gob in pets) {
			gob.SetActive (true);
			iTween.MoveFrom (gob, iTween.Hash ("y", gob.transform.position.y - 1, "time", 0.5f, "easeType", iTween.EaseType.easeOutElastic));
			yield return new WaitForSeconds (0.3f);
		}
		GetComponent<Animator> ().enabled = true;
		playBtn.SetActive (true);
		iTween.ScaleFrom (playBtn, iTween.Hash ("scale", Vector3.zero, "time", 1, "easeType", iTween.EaseType.easeOutBack));
		settingsBtn.SetActive (true);
		iTween.ScaleFrom (settingsBtn, iTween.Hash ("scale", Vector3.zero, "time", 1, "easeType", iTween.EaseType.easeOutBack));
		// This waits 1.5 s so the 1 s pop-in can finish before the play button pulses between its
		// scale and 1.1 without end.
		yield return new WaitForSeconds (1.5f);
		iTween.ScaleTo (playBtn, iTween.Hash ("scale", Vector3.one * 1.1f, "time", 1, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.easeOutCirc));

	}

	public void PlayGame ()
	{
		// Taps are ignored while the exit overlay reports IsExitShowing.
		if (BribeviaMoreGames.mee && BribeviaMoreGames.mee.IsExitShowing) {
			return;
		}
		// An unset key reads as 0, so the help scene loads until something stores 1.
		if (PlayerPrefs.GetInt ("helpShowed", 0) == 1) {
			Loading.Instace.LoadLevel ("MainGame", true);
		} else {
			Loading.Instace.LoadLevel ("gameHelp", true);
		}

		SoundManager.obj.playButtonSound (0);
	}

	public void ShowMgOF (int val)
	{
		GirlGameConfigs.mee.showWebViewAt (val);
	}
}
