/*
 * Popup that shows one interactive task for a pet and fills a shader progress bar while it runs.
 * When a DeseaseType reports ProblemResolvedEvent, the popup hides itself and calls FinalTask on
 * the pet that opened it.
 */
using UnityEngine;

public class InteractiveTaskController : MonoBehaviour {

	public static InteractiveTaskController Instance;
	public InteractiveTask[] allInteractiveTasks;
	public Renderer bar;
	public PetController petCtrolRef;
	public  MiniGamePet miniPet;
	public float progVal;

	void Awake(){
		Instance=this;
	}

	void OnEnable(){
		DeseaseType.ProblemResolvedEvent +=CloseMe;
	}

	void OnDisable(){
		DeseaseType.ProblemResolvedEvent -=CloseMe;
	}

	public void ShowMe(PetController petControl,int taskIndex,int petTypIndex){
		// The bar is reset before activation, so a new task never shows the progress of the
		// previous one.
		bar.material.SetFloat("_Progress",0);
		// Activating the popup runs OnEnable, which subscribes CloseMe. The subscription is
		// dropped again when CloseMe deactivates it.
		this.gameObject.SetActive(true);
		petCtrolRef=petControl;
		HideAll();
		allInteractiveTasks[taskIndex].gameObject.SetActive(true);
		miniPet.SetMiniPet(petTypIndex);
	}

	void HideAll(){
		foreach (InteractiveTask item in allInteractiveTasks) {
			item.gameObject.SetActive(false);
		}
	}

	void CloseMe(){
		this.gameObject.SetActive(false);
		petCtrolRef.FinalTask();
	}

	public void ProgressChage(){
		// progVal is the share of strength left, so 1 - progVal is the treated share shown on the
		// bar.
		bar.material.SetFloat("_Progress",1- progVal);
	}
}
