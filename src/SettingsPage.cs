/*
 * Provides the settings popup, built on the shared page animation. Activating it opens the page
 * and sets the button sprites from the SoundManager mute flags. Each toggle flips local state,
 * swaps the sprite and tells SoundManager to enable or disable music or sounds.
 */
using UnityEngine;
using UnityEngine.UI;
public class SettingsPage : PageAnimationBase
{
	public static SettingsPage obj;
	public Sprite onSTexture;
	public Sprite offSTexture;
	public Sprite onMTexture;
	public Sprite offMTexure;
	public Image musicBtnImage;
	public Image soundBtnImage;
	private bool isMusicOn = true;
	private bool isSoundOn = true;

	void Awake ()
	{
		obj = this;
		Initialzepage ();
		gameObject.SetActive (false);
	}
	
	void OnEnable ()
	{
		Open ();
		UpdateBtnStatuses ();
	}
	
	public override void backClose ()
	{
		Close ();
	}

	
	void UpdateBtnStatuses ()
	{
		// The local flags are reseeded on every enable, so a toggle always starts from
		// SoundManager's current state.
		isMusicOn = !SoundManager.ismutemusic;
		isSoundOn = !SoundManager.ismutesound;
		
		// Only the off state is applied here. When the audio is on, overrideSprite keeps whatever
		// it held before.
		if (SoundManager.ismutemusic) {
			musicBtnImage.overrideSprite = offMTexure;
		}
		if (SoundManager.ismutesound) {
			soundBtnImage.overrideSprite = offSTexture;
		}
	}

	public void OnOffMusic ()
	{
		isMusicOn = !isMusicOn;
		if (isMusicOn) {
			musicBtnImage.overrideSprite = onMTexture;
			SoundManager.obj.EnableMusic ();
		} else {
			musicBtnImage.overrideSprite = offMTexure;
			SoundManager.obj.DisableMusic ();
		}
		SoundManager.obj.playButtonSound (1);
	}

	public void OnOffSound ()
	{
		isSoundOn = !isSoundOn;
		if (isSoundOn) {
			soundBtnImage.overrideSprite = onSTexture;
			SoundManager.obj.EnableSounds ();
		} else {
			soundBtnImage.overrideSprite = offSTexture;
			SoundManager.obj.DisableSounds ();
		}
		SoundManager.obj.playButtonSound (1);
	}

	public void GoHome ()
	{
		Loading.Instace.LoadLevel ("menu", true);
		SoundManager.obj.playButtonSound (1);
	}

	/// <summary>
	/// Despite its name, this only closes the page and plays the button sound.
	/// </summary>
	public void showHelp ()
	{
		Close ();
		SoundManager.obj.playButtonSound (1);
	}

	public void CloseMe ()
	{
		// BackNavigationCheck runs before the page closes.
		BackNavController.BackNavigationCheck ();
		Close ();
		SoundManager.obj.playButtonSound (1);
	}

	public void ShowMe ()
	{
		if (BribeviaMoreGames.mee && BribeviaMoreGames.mee.IsExitShowing) {
			return;
		}
		gameObject.SetActive (true);
		SoundManager.obj.playButtonSound (0);
	}
}
