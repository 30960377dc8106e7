/*
 * Runs the tutorial overlay in the help scene. It starts MyTimer's customer loop itself. When a
 * pet is created it shows the patch and an arrow at the task. When a task is completed it moves
 * the arrow to the drop point. Once the last pet the player clicked has a filled playroom task, it
 * pauses the game and shows a coins alert until OkBtn is clicked, which also stores helpShowed.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHelp : MonoBehaviour {

	public static GameHelp Instance;
	bool taskFinalized,taskFinised;
	
	public GameObject patch,arrow,CoinsAlert;
	public Transform taskPos,EndPos;

	Ray ray;
	 RaycastHit hit;
	PetController thisPet;

	void Awake(){
		Instance=this;
	}

	void OnEnable(){
		PetController.petCreatedEvent+=ShowTask;
		TaskController.taskCompletedEvent+=ShowFinalTask;
	}

	void OnDisable(){
		PetController.petCreatedEvent-=ShowTask;
		TaskController.taskCompletedEvent-=ShowFinalTask;
	}

	void Start () {	
		MyTimer.Instance.StartCoroutine(MyTimer.Instance.StartTimer());
		Hide(patch);
		Hide(arrow);
		Hide(CoinsAlert);
	}

	void Hide(GameObject gob){
		gob.SetActive(false);
	}

	void ShowTask(){
		patch.SetActive(true);
		arrow.SetActive(true);

		arrow.transform.position=taskPos.position;
	}

	void ShowFinalTask(){
		// The same text check keeps repeated completion events from showing the final hint again.
		if(arrow.GetComponentInChildren<TextMesh>().text.Contains("Pet is ready to deliver! Drop here"))
			return;
		Debug.Log("show Final task");
		patch.SetActive(true);
		arrow.SetActive(true);
		taskFinalized=true;
		arrow.transform.position=EndPos.position;
		arrow.GetComponentInChildren<TextMesh>().text="Pet is ready to deliver! Drop here..";
	}

	void Update(){
		if(Input.GetMouseButton(0)){
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit) ){				
				if(hit.collider.name=="Patch")	
					Hide(patch);			
				if(hit.collider.name=="OkBtn"){
					Time.timeScale=1;
					PlayerPrefs.SetInt("helpShowed",1);
					Hide(CoinsAlert);
				}
				if(hit.collider.name.Contains("Pet")){
					// Only the last pet clicked is followed by the checks below.
					thisPet=hit.collider.GetComponent<PetController>();
				}
			}
		}
		if(Input.GetMouseButtonUp(0)){
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit) ){							
				Debug.Log("----Released At"+hit.collider.name);
			}

		}

		if(thisPet && !thisPet.myTskImage.gameObject.activeSelf ){
			Hide(arrow);
		}

		// taskFinalized limits this hint to one showing.
		if(thisPet && thisPet.myTskImage.sprite==TaskController.instance.finishImg && !taskFinalized ){
			ShowFinalTask();
		}

		if(thisPet && thisPet.lastTask && thisPet.lastTask.name.Contains("playroom") && thisPet.lastTask.isFilled && !taskFinised){
			Hide(patch);		    	
			Hide(arrow);
			taskFinised=true;
			// Invoke runs on scaled time, so the alert fires one second later, before the pause
			// takes effect.
			Invoke("ShowPaymentAlert",1);
		}
	}

	void ShowPaymentAlert(){
		// With timeScale 0, Update and mouse input still run, so the OkBtn click in Update can set
		// timeScale back to 1.
		Time.timeScale=0;
		CoinsAlert.SetActive(true);
	}

	void OnMouseDown(){
		Hide(patch);
	}

	void OnMouseUp(){
		Hide(patch);
		Hide(arrow);
	}


}
