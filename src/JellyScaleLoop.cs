using UnityEngine;

public class JellyScaleLoop : MonoBehaviour {

	Vector3 restScale;

	void Awake(){
		restScale=transform.localScale;
	}

	/// <summary>
	/// Squashes the button around its rest scale for good; a new call restarts the loop.
	/// </summary>
	public void loopIt(float delay){
		iTween.Stop(gameObject);
		transform.localScale=restScale;
		iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(restScale.x*1.1f,restScale.y*0.9f,restScale.z),"time",0.5f,"delay",delay,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.easeInOutSine));
	}
}
