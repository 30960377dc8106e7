/*
 * Shows the loading screen if asked, then requests an asynchronous load of the named scene.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	public static Loading Instace;
	public GameObject loadingScreen;

	void Awake(){
		Instace=this;
	}

	public void LoadLevel(string levelName,bool showLoading){
		if(showLoading)
			loadingScreen.SetActive(true);
		Application.LoadLevelAsync(levelName);
	}
}
