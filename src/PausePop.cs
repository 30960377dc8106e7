/*
 * Drives the in-game pause popup. Activating the object runs Open and sets
 * TaskController.isGamePause, and deactivating it clears the flag again. The static PauseGame and
 * UnPauseGame methods set the same flag and also switch Time.timeScale between 0 and 1. The
 * buttons ignore taps while the exit overlay reports IsExitShowing.
 */
using UnityEngine;

public class PausePop : PageAnimationBase
{
	public static PausePop obj;

	void Awake ()
	{
		obj = this;
		// The tables and rest values are built before the popup is hidden.
		Initialzepage ();
		gameObject.SetActive (false);
	}

	void OnEnable ()
	{
		Open (true);
		TaskController.isGamePause = true;
	}

	void OnDisable ()
	{
		TaskController.isGamePause = false;

	}

	public static void PauseGame ()
	{
		TaskController.isGamePause = true;
		Time.timeScale = 0.0f;
	}

	public static void UnPauseGame ()
	{
		TaskController.isGamePause = false;
		Time.timeScale = 1f;
	}

	public void Retry ()
	{
		if (BribeviaMoreGames.mee && BribeviaMoreGames.mee.IsExitShowing) {
			return;
		}
		UIControls.ResumeGame ();
		
		UIControls.Instance.Retry ();
		Time.timeScale = 1f;
		SoundManager.obj.playButtonSound (1);
	}

	public void GoHome ()
	{
		
		if (BribeviaMoreGames.mee && BribeviaMoreGames.mee.IsExitShowing) {
			return;
		}
		
		Time.timeScale = 1f;
		SoundManager.obj.playButtonSound (1);
		Application.LoadLevelAsync ("menu");
	}

	public void ResumeGame ()
	{
		
		if (BribeviaMoreGames.mee && BribeviaMoreGames.mee.IsExitShowing) {
			return;
		}
		
		// Time.timeScale goes back to 1 before the Invoke, because Invoke counts scaled time and
		// would not fire while the scale is 0.
		Time.timeScale = 1;
		// The popup starts closing now, and the game resumes 0.2 s later, after the close slide is
		// partly done.
		Invoke ("ResumeIT", 0.2f);
		Close ();


	}

	private void ResumeIT ()
	{
		if (BribeviaMoreGames.mee && BribeviaMoreGames.mee.IsExitShowing) {
			return;
		}
		UIControls.ResumeGame ();
		Time.timeScale = 1;
	}

	public void ShowMoregames ()
	{
		if (BribeviaMoreGames.mee && BribeviaMoreGames.mee.IsExitShowing) {
			return;
		}
		GirlGameConfigs.mee.showWebViewAt (5);

	}
}
