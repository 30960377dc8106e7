/*
 * Drives the in-game interface. Start shows the current day, pops a "Day" banner in and back out,
 * and runs ShowAnimation, which plays a sound and drains the opening image before hiding it.
 * Button handlers reload the current scene or the menu through Loading, and pause by freezing
 * time. The fail and complete popups check each other's activeSelf, so whichever appears first
 * blocks the other. Completing a level waits three seconds, then shows its popup and saves the
 * unlocked level count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random= UnityEngine.Random;

public class UIControls : MonoBehaviour 
{	
	public static UIControls Instance;
	
	public static float targetPageStay = 3f;

	void Awake()
	{
		Instance = this;
	}

	TimeSpan tm;
	int dt;

	public Image openImage;
    float val;
	public IEnumerator ShowAnimation()
	{
		SoundManager.obj.PlaySource1Clip(2,1f);

		yield return new WaitForSeconds(2f);
		// At a starting fill of 1, the 0.03 steps reach zero after 34 passes, about one second of
		// waits.
		while(openImage.fillAmount > 0)
		{
			openImage.fillAmount -= 0.03f;
			yield return new WaitForSeconds(0.03f);
		}
		openImage.gameObject.SetActive(false);
	}
	public GameObject levelFialPop, targetPage , levelComplete, pausePop, helpPatch;

	public GameObject InGameCanvas;

	public Button	pauseBtn;
	public Text timeTxt, scoreTxt , levelNoTxt, levelNoTxt2;
	GameObject[] objs = new GameObject[3];

    void Start()
    {
        levelNoTxt.text = "" + CustomerGenerator.currentDay;
        InGameCanvas.SetActive(true);
        levelNoTxt2.text = "Day " + CustomerGenerator.currentDay;
        // The banner grows from 0.5 to 1.0 seconds, and the delayed tween below shrinks it from
        // 2.0 to 2.5 seconds.
        iTween.ScaleFrom(levelNoTxt2.transform.parent.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 0.5f));
        iTween.ScaleTo(levelNoTxt2.transform.parent.gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "delay", 2, "easeType", iTween.EaseType.easeInBack));
        StartCoroutine(ShowAnimation());
	}
    void Onupdate()
    {
        val += 0.1f;
        Debug.Log("val" + val);
    }

	Vector3 myVal2 = Vector3.zero;
	void ShowTarget()
	{
		targetPage.SetActive(true);
        targetPage.transform.localPosition = new Vector3(900, 0,0);
		iTween.MoveTo(targetPage,iTween.Hash("x",0,"time", 1,"delay",0.2f));
		// Both delays count from this call, so the page stays centred from about 1.2 seconds until
		// targetPageStay seconds.
		iTween.MoveTo(targetPage, iTween.Hash("x", -500, "time", 1, "delay", targetPageStay));
	}

	void Update()
	{
	}
	// button methods
    public void Retry()
	{
		Loading.Instace.LoadLevel(Application.loadedLevelName,true);
	}
	public void GoHome()
	{
		Loading.Instace.LoadLevel("menu",true);
	}
	public void ShowLevelFail()
	{
		if(levelComplete.activeSelf)
			return;
		levelFialPop.SetActive(true);
	}
	public void ShowLevelComplete()
	{
		StartCoroutine(FinishedAnimation());
	}
	IEnumerator FinishedAnimation()
	{
		// The complete popup appears three seconds after the call, unless the fail popup shows by
		// then.
		yield return new WaitForSeconds(3f);
		if(levelFialPop.activeSelf)
			yield break;
		levelComplete.SetActive(true);
		UnlockNextLevel();
	}
	void UnlockNextLevel()
	{
		Debug.Log("Unlocked Levels Already="+ PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked,0));
		// Stores the day after the current one, so finishing day 4 writes 5.
		PlayerPrefs.SetInt(PlayerPrefManager.levelsUnlocked,CustomerGenerator.currentDay+1);
	}
	public void PauseGame()
	{
		// FinishedAnimation's WaitForSeconds uses scaled time, so it stalls here until ResumeGame
		// sets the scale back to 1.
		Time.timeScale = 0f;
		PausePop.obj.gameObject.SetActive(true);
	}
	public static void ResumeGame()
	{
		Time.timeScale =1f;
	}
	public void CheckBack()
	{
		Debug.Log("BackNavController.pageNavigationStr" + BackNavController.pageNavigationStr);
		if(BackNavController.pageNavigationStr == string.Empty)
		{
		}
	}
}
