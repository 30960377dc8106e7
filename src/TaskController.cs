using UnityEngine;

/// <summary>
/// A station a pet is dropped on: a treatment station opens its InteractiveTask, the final one
/// (the playroom) takes ready pets back to their customers.
/// </summary>
public class TaskController : MonoBehaviour {

	public static TaskController instance;
	public Sprite finishImg;
	public static bool isGamePause;
	public delegate void TaskCompleted();
	public static event TaskCompleted taskCompletedEvent;

	public bool isFilled;
	public bool isFinal;
	public int taskIndex;

	void Awake(){
		instance=this;
	}

	public static void CompleteTask(){
		if(taskCompletedEvent!=null)
			taskCompletedEvent();
	}
}
