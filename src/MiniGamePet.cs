/*
 * Shows one pet model in the mini game and one of its child objects as the current animation.
 * miniPetType is stored so that InteractiveTask can change the animation later.
 */
using UnityEngine;

public class MiniGamePet : MonoBehaviour {

	public GameObject[] petTypes;
	public static MiniGamePet instance;
	public int miniPetType;

	void Awake(){
		instance=this;
	}

	public void SetMiniPet(int i){
		foreach (GameObject item in petTypes ) {
			item.SetActive(false);
		}
		petTypes [i].SetActive(true);
		SetPetAnimation(i);
	}

	/// <summary>
	/// Each child of a pet is one animation state. All children are hidden and only child animType
	/// (0 by default) is shown.
	/// </summary>
	public void SetPetAnimation(int val,int animType=0){
		miniPetType=val;
		for (int i = 0; i < petTypes[val].transform.childCount; i++) {
			petTypes[val].transform.GetChild(i).gameObject.SetActive(false);
		}
		petTypes[val].transform.GetChild(animType).gameObject.SetActive(true);
	}
}
