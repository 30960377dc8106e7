/*
 * Shows a modal slot-purchase popup: opening it pauses time and disables UI input, and buying or
 * closing restores both, then hides the popup after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BuySlotPop : MonoBehaviour
{
	public static BuySlotPop Instance;
	public static int SlotNum;

	string textToShow = string.Empty;

	// Use this for initialization
	void Awake ()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		// The fade ignores time scale, so it plays even though the game is paused.
		iTween.FadeFrom(gameObject,iTween.Hash("a",0,"time",0.5f, "ignoretimescale", true));
	}

	public void ShowSlotBuy (int val)
	{
		gameObject.SetActive(true);
		SlotNum = val;
		Time.timeScale = 0;
		GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = false;
	}

	public void BuySlot()
	{
		CustomerGenerator.Instance.SetCustomerSlots(SlotNum);
		CloseIt();
	}

	public void CloseIt()
	{
		Time.timeScale = 1;

		if(GameObject.Find("EventSystem"))
		{
			GameObject.Find("EventSystem").GetComponent<EventSystem>().enabled = true;
		}

		// Invoke runs on scaled time, so time scale must be back to 1 first or Hide would never
		// run.
		Invoke("Hide",.3f);
	}

	void Hide()
	{
		gameObject.SetActive(false);
	}
}
