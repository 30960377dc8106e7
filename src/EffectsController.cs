/*
 * Takes a named effect from the pool, moves it to a world position and returns it for more setup.
 */
using UnityEngine;

public class EffectsController : MonoBehaviour {

	public static EffectsController instance;

	void Awake(){
		instance=this;
	}

	public GameObject ShowEffect(string effectName,Vector3 pos){
		GameObject effect=PoolingSystem.Instance.InstantiateAPS(effectName);
		effect.transform.position=pos;
		return effect;
	}
}
