using System;
using UnityEngine;
using UnityEngine.UI;
using Random= UnityEngine.Random;

public class mouseDownEffect : MonoBehaviour 
{

	public static Color clr;

	Color Initialcolor;

	Vector3 orgScale = Vector3.one;

	void Start ()
	{

	}

	// The rest scale is taken once, so a press or release cut short by a disable does not become it.
	void Awake()
	{
		orgScale = transform.localScale;
	}

	void OnEnable()
	{
		clr.r = 255f;
		clr.g = 255f;
		clr.b = 255f;
		gameObject.GetComponentInChildren<SpriteRenderer>().color = Color.white;
	}

	void ClickHandler()
	{
	}

	
	void OnMouseDown()
	{
		CancelInvoke("ClickHandler");		
		// Stopping running tweens first keeps a press from stacking on a release tween.
		iTween.Stop(gameObject);
		// Scaling from the current scale, not orgScale, lets fast repeated presses shrink below
		// 0.9 of the original.
		iTween.ScaleTo(gameObject, iTween.Hash("scale",transform.localScale*0.9f,"time",0.3f,"easeType",iTween.EaseType.easeOutBack,"onComplete","onCompleteTween","oncompletetarget",gameObject));
	}

	void onCompleteTween()
	{
	}

	void OnMouseUp()
	{	
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, iTween.Hash("scale",orgScale,"time",0.3f,"easeType",iTween.EaseType.easeInOutBack));
		Invoke("ClickHandler",0.15f);
	}
}
