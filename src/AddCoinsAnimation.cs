using UnityEngine;

public class AddCoinsAnimation : MonoBehaviour {

	public int amount;

	void OnEnable(){
		// The coin rises for one second, then goes back to the pool.
		iTween.MoveBy(gameObject,iTween.Hash("y",1,"time",1,"oncomplete","Disable"));
	}

	public void SetAmount(int amnt){
		amount=amnt;
	}

	void Disable(){
		gameObject.DestroyAPS();
	}
}
