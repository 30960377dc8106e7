/*
 * Hides the button group 200 units below its start, then after 2.5 seconds slides it to y 77 over
 * one second.
 */
using UnityEngine;

public class BtnsAnim : MonoBehaviour {
 
	private Vector3 orgPos;
	
	// Use this for initialization
	void Awake () {
		orgPos = GetComponent<RectTransform>().localPosition;
		transform.localPosition += Vector3.down * 200;
		Invoke("Anim",2.5f);
	}
	
	private void Anim () {
		iTween.MoveTo(gameObject, iTween.Hash("y",77,"time",1));
	}
}
