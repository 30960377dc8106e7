/*
 * Lets the player grab an object with the mouse and drag it, and it eases back to a stored
 * position after release. OnMouseDown and OnMouseUp only set the holds flag and raise the hold and
 * release events. The movement happens in UpdateFun, which has to be called once per frame from
 * outside. With ShouldClone set, the first held frame spawns a copy of cloneObject that is already
 * held, and the copy follows the cursor while the original stays.
 */
using UnityEngine;

public class DragObjectBase : MonoBehaviour {

	public delegate void ObjectHolds();
	public event ObjectHolds objectHoldEvent;
	
	public delegate void UbObjectHolds();
	public event UbObjectHolds objectUnHoldEvent;			
	
	public bool ShouldReset=true;
	Vector3 originalPos;
	
	/// <summary>
	/// 1 means the object can be dragged; OnMouseDown ignores presses only when the value is 0.
	/// </summary>
	public int isLock=1;		
	public GameObject LockObj;
	
	bool holds;
	
	public bool ShouldClone;
	bool ImClone;
	public bool ImCloneMovable;
	public GameObject cloneObject;
	bool once;
	
	public bool needObjUp=true;
	float upVal;
	
	Vector2 initDef; 
	
	void Awake() {
		
	}
	
	public void SetOriginalPosition() {
		originalPos = transform.position;
	}
	
	void OnEnable() {

	}
	
	void Start() {
		
	}
	
	void OnMouseDown() {
		if(isLock==0)
			return;
		
		holds=true;
		if(objectHoldEvent!=null)
			objectHoldEvent();
	}
	
	void OnMouseUp() {				
		holds=false;
		if(objectUnHoldEvent!=null)
			objectUnHoldEvent();
	}
	
	public  virtual void UpdateFun() {
		
		if(holds) {
			if(!once){
				// The object-to-cursor offset is captured once per grab, so the object keeps its
				// place under the cursor and does not jump to it.
				initDef=transform.position-Camera.main.ScreenToWorldPoint(Input.mousePosition);
				once=true;
				if(ShouldClone){
					GameObject cloneObj= GameObject.Instantiate(cloneObject) as GameObject;
					cloneObj.GetComponent<DragObjectBase>().ShouldClone=false;
					cloneObj.GetComponent<DragObjectBase>().once=false;
					cloneObj.GetComponent<DragObjectBase>().holds=true;
					cloneObj.GetComponent<DragObjectBase>().ImClone=true;
					cloneObj.GetComponent<DragObjectBase>().ImCloneMovable=ImCloneMovable;
					
					Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					// The clone is given the same offset and the original's z depth.
					cloneObj.transform.position = new Vector3(pos.x + initDef.x,pos.y + initDef.y,transform.position.z);
				}
			}
			if(ShouldClone)
				return;
			Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			if(needObjUp)
				upVal=0.5f;
			else
				upVal=0;
			
			// The blend factor is deltaTime*15, so at 60 fps the object covers a quarter of the
			// gap each frame. needObjUp lifts the target 0.5 units above the grab point.
			transform.position = Vector3.Lerp(transform.position,new Vector3(mPos.x + initDef.x,mPos.y + initDef.y + upVal,transform.position.z),Time.deltaTime * 15);
		} else {
			once=false;
			if(!ShouldReset || isLocked())
				return;
			// Before SetOriginalPosition or LockMe runs, originalPos is the zero vector. At 60 fps
			// the object closes a tenth of the distance each frame.
			transform.position =Vector3.Lerp(transform.position,originalPos,Time.deltaTime * 6);			
		}
		
		if(Input.GetMouseButtonUp(0)){
			holds=false;
			if(ImClone){
				
				// On release a clone is destroyed after 0.1 s, or, if movable, it slides 5 units
				// right after 0.2 s and is destroyed at 1 s.
				float t=0.1f;
				if(ImCloneMovable){
					t=1;
					iTween.MoveBy(this.gameObject,iTween.Hash("x",5,"time",0.5f,"delay",0.2f));
				}else{
					t=0.1f;
				}
				Destroy(gameObject,t);
			}
		}
		
	}			
	
	
	//===logic to lock and unlock the object ...
	public void LockMe(){
		// The current position becomes the rest point, and with ShouldReset off the object stays
		// where it was locked.
		isLock=0;		
		holds=false;
		ShouldReset=false;
		originalPos=transform.position ;
	}
	
	public void UnLockMe(){
		isLock=1;
		ShouldReset=true ;
	}
	
	public bool isLocked(){
		return isLock!=1;
	}
	
	public bool isHolded(){
		return holds;
	}
	
}
