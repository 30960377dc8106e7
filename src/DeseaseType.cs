using UnityEngine;

/// <summary>
/// The problem inside an InteractiveTask: each click treats it once, until none is left.
/// </summary>
public class DeseaseType : MonoBehaviour {

	public enum ThisType{
		normal,
		sideInfection
	}
	public ThisType myType;
	public int myStrength=5;
	int fullStrength;

	public delegate void Treating();
	public event Treating TreatingFunEvent;
	public delegate void ProblemResolved();
	public static event ProblemResolved ProblemResolvedEvent;

	void Awake(){
		fullStrength=myStrength;
	}

	void OnEnable(){
		myStrength=fullStrength;
	}

	void OnMouseDown(){
		myStrength--;
		if(TreatingFunEvent!=null)
			TreatingFunEvent();
		if(myStrength==0 && ProblemResolvedEvent!=null)
			ProblemResolvedEvent();
	}
}
