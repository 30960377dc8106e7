/*
 * Provides the store popup, which pauses the game while open. EnableMe activates it and sets
 * Time.timeScale to 0, and both close paths unpause again. Because the pause comes after
 * activation, the slide-in keeps playing only if ignoreTimeScale is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class StorePage : PageAnimationBase
{
	public static StorePage obj;
	public Text[] texts;
	void Awake ()
	{
		obj = this;
		Initialzepage ();
		gameObject.SetActive (false);
	}
	
	void OnEnable ()
	{
		Open ();
		for (int i=0; i<texts.Length; i++) {
			if (GirlGameConfigs.mee) {
				// Each label pairs with the SKU at the same index and shows the string saved under
				// that SKU, or "Buy" when none is saved.
				texts [i].text = PlayerPrefs.GetString (GirlGameConfigs.mee.skus [i], "Buy");
			}
		}
	}
	
	public override void backClose ()
	{
		Close ();
		PausePop.UnPauseGame ();
	}
	
	public void CloseMe ()
	{
		
		if (BribeviaMoreGames.mee && BribeviaMoreGames.mee.IsExitShowing) {
			return;
		}
		
		BackNavController.BackNavigationCheck ();
		Close (true);
		SoundManager.obj.playButtonSound (0);
		PausePop.UnPauseGame ();
	}
	
	public void BuyItem (int i)
	{
		// The SKU at index i is passed straight to the store purchase call.
		Prime31.GoogleIAB.purchaseProduct (GirlGameConfigs.mee.skus [i]);
		SoundManager.obj.playButtonSound (0);
	}
	
	public void EnableMe ()
	{
		
		if (BribeviaMoreGames.mee && BribeviaMoreGames.mee.IsExitShowing) {
			return;
		}
		
		gameObject.SetActive (true);
		PausePop.PauseGame ();
	}
}
