/*
 * Counts the day down and spawns customers on a fixed interval until time runs out, then shows the
 * completed or failed screen. Start picks the day's spawn delay and length from
 * CustomerGenerator's tables. The remaining time leaves out the seconds counted by TimeTakeToStart
 * before StartTimer began.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MyTimer : MonoBehaviour {

	public static MyTimer Instance;
	int timeToStart;
	System.TimeSpan tm;
	public int timeRemains;
	public Text timeTxt;
	System.DateTime myDateTime;

	bool gameStarted;
	public int totalDuration=10;
	public int durationMultiVal=15;
	int customerDelay=7;///seconds
	float startDelay=1;
	float tempVal;

	void Awake(){
		Instance=this;
		 gameStarted=false;
	}

	void Start(){
		if(CustomerGenerator.currentDay>=CustomerGenerator.lvlsCustomerDealy.Length){
			customerDelay=CustomerGenerator.lvlsCustomerDealy[CustomerGenerator.lvlsCustomerDealy.Length-1];
		}else{
			customerDelay=CustomerGenerator.lvlsCustomerDealy[CustomerGenerator.currentDay];
		}

		if(!Application.loadedLevelName.Contains("Help")){
			// Days up to the second-last entry use their own length; any later day uses the last
			// entry.
			if(CustomerGenerator.currentDay<((CustomerGenerator.dayDurations.Length)-1)){
				totalDuration=CustomerGenerator.dayDurations[CustomerGenerator.currentDay];
			}else{
				totalDuration=CustomerGenerator.dayDurations[CustomerGenerator.dayDurations.Length-1];
			}
		}
		TimeUpdate();

		// Counts whole seconds until StartTimer cancels it, so time spent waiting for the help
		// scene is left out of the countdown.
		InvokeRepeating("TimeTakeToStart",1,1);
		// The help scene's GameHelp starts the timer itself.
		if(!Application.loadedLevelName.Contains("Help"))
			StartCoroutine(StartTimer());
	}

	void TimeTakeToStart(){
		timeToStart++;
	}



	void  Update () {
		if(!gameStarted)return;
		TimeUpdate();
	}

	void TimeUpdate(){
		// Example: a day value of 5 times 15 gives 75 s. At 3.4 s since load with timeToStart 1,
		// the floor of 2.4 is 2, leaving 73, which is shown as 00:01:13.
		timeRemains=totalDuration*durationMultiVal-Mathf.FloorToInt(Time.timeSinceLevelLoad-timeToStart) ;
		timeRemains=Mathf.Clamp(timeRemains,0,1000);
		tm=new System.TimeSpan(0,0,0,timeRemains);
		timeTxt.text=tm.ToString();
	}

	public IEnumerator StartTimer(){
		CancelInvoke("TimeTakeToStart");
		yield return new WaitForSeconds (startDelay);
		Debug.Log("---gameStarted..");
		gameStarted=true;
		// timeRemains is refreshed only by Update once gameStarted is set. A customer is spawned
		// at once and then one every customerDelay seconds.
		while(timeRemains>0){
				CustomerGenerator.Instance.CreateANewCustomer();
				yield return new WaitForSeconds (customerDelay);
		}
		// The day ends complete when a pet was delivered, else failed.
		if(LevelComplete.totalPets>0)
			UIControls.Instance.ShowLevelComplete();
		else
			UIControls.Instance.ShowLevelFail();

	}
}
