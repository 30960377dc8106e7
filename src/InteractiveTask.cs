/*
 * Turns the remaining strength of a child problem into the shared progress bar's value. The
 * strength read in Awake is taken as full. Example: a starting strength of 10 that falls to 4
 * gives progVal 0.4, and the bar is then set to 0.6.
 */
using UnityEngine;

public class InteractiveTask : MonoBehaviour {

	public DeseaseType myProblem;
	float intProgressVal;

	void Awake(){
		myProblem=GetComponentInChildren<DeseaseType>();
		intProgressVal=myProblem.myStrength ;
	}

	void OnEnable(){
		myProblem.TreatingFunEvent +=ChangeProgress;
	}

	void OnDisable(){
		myProblem.TreatingFunEvent -=ChangeProgress;
	}

	void ChangeProgress(){
		InteractiveTaskController.Instance.progVal = myProblem.myStrength/intProgressVal;
		InteractiveTaskController.Instance.ProgressChage();
		// A side infection switches the mini pet to animation child 1 while it is being treated.
		if(myProblem.myType==DeseaseType.ThisType.sideInfection){
			MiniGamePet.instance.SetPetAnimation(MiniGamePet.instance.miniPetType,1);
		}
	}
}
