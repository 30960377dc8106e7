using UnityEngine;

/// <summary>
/// A draggable object: runs DragObjectBase.UpdateFun every frame.
/// </summary>
public class ToolBase : DragObjectBase {

	void Update(){
		UpdateFun();
	}
}
