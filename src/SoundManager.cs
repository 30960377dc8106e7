using UnityEngine;

/// <summary>
/// Plays the game's sounds through the scene's RPlayer and keeps the saved mute flags.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager obj;
	public static bool ismutemusic;
	public static bool ismutesound;

	void Awake(){
		obj=this;
		SETTINGUTILS.GetSaved_MusicStatus();
		ismutemusic=!SETTINGUTILS.music;
		SETTINGUTILS.GetSaved_SoundStatus();
		ismutesound=!SETTINGUTILS.sound;
	}

	public void playButtonSound(int i){
		RPlayer.obj.PlayClip(i,0);
	}

	// AudioSource delays count samples at 44100 a second.
	public void PlaySource1Clip(int i,float delay=0){
		RPlayer.obj.PlaySource3Clip(i,(ulong)(delay*44100));
	}

	public void PlaySource2Clip(int i){
		RPlayer.obj.PlaySource4Clip(i,0);
	}

	public void EnableMusic(){
		ismutemusic=false;
		SETTINGUTILS.Save_MusicStatus(true);
		RPlayer.obj.EnableMusic();
	}

	public void DisableMusic(){
		ismutemusic=true;
		SETTINGUTILS.Save_MusicStatus(false);
		RPlayer.obj.DisableMusic();
	}

	public void EnableSounds(){
		ismutesound=false;
		SETTINGUTILS.Save_SoundStatus(true);
		RPlayer.obj.EnableSounds();
	}

	public void DisableSounds(){
		ismutesound=true;
		SETTINGUTILS.Save_SoundStatus(false);
		RPlayer.obj.DisableSounds();
	}
}
