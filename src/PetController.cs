using UnityEngine;

/// <summary>
/// The customer's pet: dragged to a treatment station, treated, then dropped on the playroom.
/// Its Emotion grows while it waits and sets what the customer pays.
/// </summary>
public class PetController : ToolBase {

	public delegate void PetCreated();
	public static event PetCreated petCreatedEvent;

	public GameObject[] petTypes;
	public SpriteRenderer myTskImage;
	public Sprite taskImg;
	public Customer myCustomer;
	public TaskController lastTask;
	public int Emotion;
	public int petType;
	// Seconds between each rise of Emotion.
	public float emotionDelay=10;

	void OnEnable(){
		objectUnHoldEvent+=Dropped;
	}

	void OnDisable(){
		objectUnHoldEvent-=Dropped;
	}

	public void SetPetType(){
		petType=Random.Range(0,petTypes.Length);
		for (int i = 0; i < petTypes.Length; i++) {
			petTypes[i].SetActive(i==petType);
		}
		Emotion=0;
		lastTask=null;
		UnLockMe();
		myTskImage.gameObject.SetActive(true);
		myTskImage.sprite=taskImg;
		InvokeRepeating("RaiseEmotion",emotionDelay,emotionDelay);
		if(petCreatedEvent!=null)
			petCreatedEvent();
	}

	void RaiseEmotion(){
		Emotion=Mathf.Min(Emotion+1,3);
	}

	void Dropped(){
		if(isLocked()) return;
		bool ready=myTskImage.sprite==TaskController.instance.finishImg;
		foreach (RaycastHit hit in Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition))) {
			TaskController task=hit.collider.GetComponent<TaskController>();
			// A pet still to treat goes to a free treatment station, a ready pet to the playroom.
			if(task==null || task.isFilled || task.isFinal!=ready) continue;
			if(lastTask==null)
				myCustomer.RemoveFromOrderLine();
			transform.position=new Vector3(task.transform.position.x,task.transform.position.y,transform.position.z);
			LockMe();
			lastTask=task;
			task.isFilled=true;
			if(task.isFinal){
				myCustomer.PayAndLeavePlace();
			}else{
				myTskImage.gameObject.SetActive(false);
				InteractiveTaskController.Instance.ShowMe(this,task.taskIndex,petType);
			}
			return;
		}
	}

	public void FinalTask(){
		lastTask.isFilled=false;
		UnLockMe();
		myTskImage.gameObject.SetActive(true);
		myTskImage.sprite=TaskController.instance.finishImg;
		TaskController.CompleteTask();
	}

	public void ClearFinalFilled(){
		lastTask.isFilled=false;
	}

	public void DestroyMe(){
		CancelInvoke("RaiseEmotion");
		gameObject.DestroyAPS();
	}
}
