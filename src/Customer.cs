/*
 * A pooled customer picks a look not already on screen, brings in a pet, walks off, and later
 * comes back to a delivery slot to collect the treated pet and pay.
 * CustomerGenerator.CreateANewCustomer sets myOrderIndex, calls SetType, which schedules AdmitPet,
 * and starts LeaveAndWait. PayAndLeavePlace retries every second until a delivery slot is free,
 * then walks there and runs TakePetAway, whose exit tween ends in destroyMe, which returns the
 * object to the pool. The static CustomerGenerator.customerTrack list holds the look ids in use
 * and is shared by all customers.
 */
using UnityEngine;
using System.Collections;

public class Customer : MonoBehaviour {

	public GameObject[] types;

	GameObject myPet;
	public int myOrderIndex;
	public int customerId;
	public int myDeleveryIndex ;

	/// <summary>
	/// Indexed by the pet's Emotion: 0 pays 30 coins, 1 pays 20, 2 pays 10 and 3 pays 5. Emotion 0
	/// also counts as a happy pet in TakePetAway.
	/// </summary>
	int[] emotionPayouts= {30,20,10,5};

	public static float stayDelay = 2.5f;

	void OnEnable(){
		foreach (GameObject item in types) {
			item.SetActive(false);
		}
	}

	public void SetType(){
		customerId=GetCustomerId();
		types[customerId].SetActive(true);

		// With stayDelay 2.5 the pet appears after 2.25 s, just before LeaveAndWait starts the
		// walk away.
		Invoke("AdmitPet",stayDelay*0.9f);
	}

	/// <summary>
	/// Draws random look indices until one is not in customerTrack, then records it. It only
	/// finishes while fewer ids are tracked than there are types. TakePetAway releases the id.
	/// </summary>
	int GetCustomerId(){
		int val=0;
		do{
			val = UnityEngine.Random.Range(0,types.Length);
			Debug.Log("-- customers Tracked total "+CustomerGenerator.customerTrack.Count);
		}while(CustomerGenerator.customerTrack.Contains(val));
		CustomerGenerator.customerTrack.Add(val);
		Debug.Log("*** GetCustomerId: "+val);
		return val;
	}

	void AdmitPet(){
		myPet =PoolingSystem.Instance.InstantiateAPS("Pet");
		// The pet is placed 1.2 units below the customer and then moved one unit along -z.
		myPet.transform.position = transform.position + Vector3.down*1.2f;
		myPet.transform.position += Vector3.back;
		myPet.GetComponent<PetController>().SetPetType();
		myPet.GetComponent<PetController>().myCustomer=this;
		myPet.GetComponent<ToolBase>().SetOriginalPosition();
	}

	/// <summary>
	/// After waiting stayDelay (2.5 s), the customer walks 20 units to the right in 2 s and leaves
	/// its pet in place.
	/// </summary>
	public IEnumerator LeaveAndWait(){
		yield return new WaitForSeconds(stayDelay);
		Vector3 exitPos= new Vector3(transform.position.x+20,transform.position.y,transform.position.z);
		iTween.MoveTo(this.gameObject,iTween.Hash("position",exitPos,"time",stayDelay*0.8f,"easeType",iTween.EaseType.linear));
		SoundManager.obj.PlaySource2Clip(7);
	}

	void ResetAll(){
		myPet=null;
		myOrderIndex=0;
		customerId=0;
		myDeleveryIndex=0;
	}


	/// <summary>
	/// The delivery slot is cleared before ResetAll zeroes myDeleveryIndex; in the other order slot
	/// 0 would be cleared instead.
	/// </summary>
	void destroyMe(){
		RemoveFromDeliveryLine();
		myPet.GetComponent<PetController>().ClearFinalFilled();
		ResetAll();
		this.gameObject.DestroyAPS();
	}	

	public void PayAndLeavePlace(){
		int fromIndex=CustomerGenerator.getAvailIndex(CustomerGenerator.Instance.DeliveryQue);
		// Cancelling first keeps at most one pending retry when this is called again while a retry
		// is queued.
		CancelInvoke("PayAndLeavePlace");
		if(fromIndex==-1){
			Invoke("PayAndLeavePlace",1);
		}else{	
			CustomerGenerator.Instance.DeliveryQue[fromIndex]=this.gameObject;
			myDeleveryIndex=fromIndex;
			// The customer waits 0.5 s, moves to its reserved slot in 2 s, and only then runs
			// TakePetAway.
			iTween.MoveTo(this.gameObject,iTween.Hash("position",CustomerGenerator.Instance.deleverySlots[myDeleveryIndex].position,"time",stayDelay*0.8f,"delay",0.5f,"oncomplete","TakePetAway","oncompletetarget",this.gameObject));
		}
	}

	void TakePetAway(){
		Vector3 exitPos= new Vector3(transform.position.x+20,transform.position.y,transform.position.z);
		iTween.MoveTo(this.gameObject,iTween.Hash("position",exitPos,"time",1,"oncomplete","destroyMe","oncompletetarget",this.gameObject,"easeType",iTween.EaseType.linear));

		// Coins, pet count, happy count and day income are all credited from the same payout; an
		// Emotion of 2, for example, adds 10 to both StoreManager and coinsGain.
		StoreManager.AddCoins(emotionPayouts[myPet.GetComponent<PetController>().Emotion],true);
		LevelComplete.totalPets++;
		if(myPet.GetComponent<PetController>().Emotion==0)
			LevelComplete.TotalHappies++;
		LevelComplete.coinsGain+= emotionPayouts[myPet.GetComponent<PetController>().Emotion];


		myPet.GetComponent<PetController>().DestroyMe();
		GameObject addCoin=EffectsController.instance.ShowEffect("Coins",transform.position);
		GameObject amntPrefab=EffectsController.instance.ShowEffect("CoinsAmnt",transform.position);

		addCoin.GetComponent<AddCoinsAnimation>().SetAmount(emotionPayouts[myPet.GetComponent<PetController>().Emotion]);
		amntPrefab.GetComponent<CoinsCountAnim>().SetAmount(emotionPayouts[myPet.GetComponent<PetController>().Emotion]);

		SoundManager.obj.PlaySource1Clip(1);
		// Releasing the id lets a later customer draw this look again.
		CustomerGenerator.customerTrack.Remove(customerId);
	}

	public void RemoveFromOrderLine(){
		CustomerGenerator.Instance.customerLine.SetValue(null,myOrderIndex);
	}

	void RemoveFromDeliveryLine(){
		CustomerGenerator.Instance.DeliveryQue.SetValue(null,myDeleveryIndex);
	}

}
