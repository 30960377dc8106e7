using UnityEngine;

public class CoinsCountAnim : MonoBehaviour {

	 Color clr ;
	 Vector3 orgPos ;

	 public TextMesh amountTxt;
	 public int amount;

	void Awake(){
		// Colour and position are captured once in Awake so every pooled reuse restarts from the
		// same fully opaque starting point.
		clr=GetComponent<Renderer>().material.color ;
		orgPos=transform.position ;
	}

	void OnEnable(){		
		clr.a=1;
		GetComponent<Renderer>().material.color=clr ;
		transform.position=orgPos ;

		// Both tweens run for one second, so the label rises half a unit while fading to
		// invisible, then goes back to the pool.
		iTween.MoveBy(this.gameObject,iTween.Hash("y",0.5f,"time",1,"oncomplete","Disable"));
		iTween.FadeTo(this.gameObject,iTween.Hash("a",0,"time",1));
	}

	public void SetAmount(int amnt){
		amount=amnt;
		amountTxt.text="+"+amount ;
	}

	void Disable(){
		this.gameObject.DestroyAPS();
	}
}
