/*
 * Keeps the order line and the delivery line as arrays of GameObjects, where null marks a free
 * slot. Slots can be bought: their lock state is stored through PlayerPrefsX as four ints under
 * SlotLockStatus, and customerSlots holds only the unlocked subset of AllSlots. Customers read
 * Instance, customerTrack and getAvailIndex. MyTimer reads currentDay and the per-day tables to
 * set the spawn interval and the day length, and calls CreateANewCustomer on each tick.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CustomerGenerator : MonoBehaviour {

	public Transform[] customerSlots;
	public List<Transform> deleverySlots;

	Transform[] AllSlots;


	public int totalCustomers=9;
	
	public GameObject[] customerLine;
	public GameObject[] DeliveryQue;
	int customerOnDisplay;
	public static CustomerGenerator Instance;

	public static List<int> customerTrack=new List<int>();

	public  int[] lvlsTasksData ={3,3,3,4,5, 6,6,6,6, 6,6,6,6, 6,6,6,6, 6,6,6,6, 6,6,6,6, 6,6,6,6, 6,6,6,6, 6,6,6,6};
	/// <summary>
	/// Seconds between new customers for each day. MyTimer uses the last entry for days past the
	/// end of the table.
	/// </summary>
	public static int[] lvlsCustomerDealy=  {13,10,10,9,9,8,8,7,7,7,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6,6};
	public static int currentDay;

	/// <summary>
	/// Day length units; MyTimer multiplies them by its durationMultiVal to get seconds.
	/// </summary>
	public static int[] dayDurations={5,3,5,6,7,		8,9,10,10,10,10,10,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12,12};
	private static LevelData[] Levels;


	void Awake(){
		Instance=this;
		// Each day starts with no customers tracked and empty totals.
		customerTrack.Clear();
		LevelComplete.totalPets=LevelComplete.TotalHappies=LevelComplete.coinsGain=0;
		// Defaults to day 1 when the key is absent and writes the value back so the key exists.
		currentDay=PlayerPrefs.GetInt("DaysFinished",1);
		PlayerPrefs.SetInt("DaysFinished",currentDay);
		// AllSlots keeps the full set from the inspector; customerSlots is then rebuilt to hold
		// only unlocked slots.
		AllSlots=customerSlots;
		// Slots 0 and 1 are unlocked on every load, so at least two order slots exist.
		SetCustomerSlots(0);
		SetCustomerSlots(1);
	}

	public void hideSlotBuyBtns(){
		foreach (Transform item in AllSlots) {
			item.GetChild(1).gameObject.SetActive(false);
		}
	}

	public void SetCustomerSlots(int slotToUnlock){// called when buy slot pressed, or first time set
		// Reads four ints that default to 0, meaning locked; 1 means unlocked.
		int[] lockVals= PlayerPrefsX.GetIntArray("SlotLockStatus",0,4);
		lockVals[slotToUnlock]=1;
		PlayerPrefsX.SetIntArray("SlotLockStatus",lockVals);

		int totalSlots=0;
		foreach (int item in lockVals) {
			if(item==1)
				totalSlots++;
		}
		// Every buy button is shown first; the loop below hides it again on the unlocked slots.
		foreach (Transform item in AllSlots) {
			if(item.FindChild("BuySlot"))
				item.FindChild("BuySlot").gameObject.SetActive(true);
		}

		Debug.Log ("** totalAvailableSlots "+totalSlots);
		// The unlocked slots come first, in slot order, then the locked ones.
		int[] order=Enumerable.Range(0,AllSlots.Length).OrderByDescending(i=>lockVals[i]).ToArray();
		Transform[] oldSlots=customerSlots;
		customerSlots=new Transform[totalSlots];
		for (int i = 0; i < customerSlots.Length; i++) {
			customerSlots [i] =AllSlots[ order[i] ].transform;			
			if(customerSlots[i].FindChild("BuySlot")){
				customerSlots[i].FindChild("BuySlot").gameObject.SetActive(false);
				//change img alpha to 1 when unlocked
				Color clr =AllSlots[order[i]].GetChild(0).GetComponent<SpriteRenderer>().color;
				clr.a=1;
				AllSlots[order[i]].GetChild(0).GetComponent<SpriteRenderer>().color=clr;
			}
		}
		for (int i = customerSlots.Length; i < AllSlots.Length; i++) {//set remaining slots to 0.5 alpha
			Color clr =AllSlots[order[i]].GetChild(0).GetComponent<SpriteRenderer>().color;
			clr.a=0.5f;
			AllSlots[order[i]].GetChild(0).GetComponent<SpriteRenderer>().color=clr;
		}


		// Customers waiting in the order line keep their slots; the delivery line stays as it is.
		GameObject[] oldLine=customerLine;
		customerLine=new GameObject[customerSlots.Length];
		for (int i = 0; oldLine!=null && i < oldLine.Length; i++) {
			if(oldLine[i]==null) continue;
			// A waiting customer keeps its transform but may get a new index in the shrunk array,
			// so myOrderIndex is rewritten to match.
			int index=System.Array.IndexOf(customerSlots,oldSlots[i]);
			customerLine[index]=oldLine[i];
			oldLine[i].GetComponent<Customer>().myOrderIndex=index;
		}
		// Resize keeps the entries that already exist, so customers heading to delivery slots keep
		// their places.
		System.Array.Resize(ref DeliveryQue,deleverySlots.Count);

	}
	
	void Start () {
	}

	public void CreateANewCustomer(){//called by mytimer
		int index=getAvailIndex(customerLine);
		// With no free order slot no customer is spawned on this tick.
		if(index==-1) return;
		GameObject customer=getACustomer();//in pool

		customer.GetComponent<Customer>().myOrderIndex=index;
		customer.GetComponent<Customer>().SetType();
		customer.GetComponent<Customer>().StartCoroutine (customer.GetComponent<Customer>().LeaveAndWait());

		// New customers start 10 units to the right of the last unlocked slot and walk in over 2
		// s.
		Vector3 slotStartPos= new Vector3(customerSlots[customerSlots.Length-1].position.x + 10,customerSlots[customerSlots.Length-1].position.y,customerSlots[customerSlots.Length-1].position.z);
		customer.transform.position=slotStartPos;
		iTween.MoveTo(customer,iTween.Hash("position",customerSlots[index].position,"time",Customer.stayDelay*0.8f,"easeType",iTween.EaseType.linear));
		customerLine[index]=customer;
	}


	GameObject getACustomer(){	
		return PoolingSystem.Instance.InstantiateAPS("Customer");
	}

	/// <summary>
	/// Returns the first null index, or -1 when every entry is taken; Customer retries its delivery
	/// while it gets -1.
	/// </summary>
	public static int getAvailIndex(GameObject[] objList){
		for (int i = 0; i < objList.Length; i++) {
			if(objList[i]==null) return i;
		}
		return -1;
	}


	[System.Serializable]
	public class LevelData{
		public float customerDelay=0;
		public int totalDuration=0;
	}
}
