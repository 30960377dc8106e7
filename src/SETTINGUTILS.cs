using UnityEngine;

/// <summary>
/// The saved music and sound settings; both are on until turned off.
/// </summary>
public class SETTINGUTILS {

	public static bool music=true;
	public static bool sound=true;

	public static void GetSaved_MusicStatus(){
		music=PlayerPrefs.GetInt("music",1)==1;
	}

	public static void GetSaved_SoundStatus(){
		sound=PlayerPrefs.GetInt("sound",1)==1;
	}

	public static void Save_MusicStatus(bool isOn){
		music=isOn;
		PlayerPrefs.SetInt("music",isOn?1:0);
	}

	public static void Save_SoundStatus(bool isOn){
		sound=isOn;
		PlayerPrefs.SetInt("sound",isOn?1:0);
	}
}
