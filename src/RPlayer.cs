/*
 * Provides a central audio player with one music source and five effect sources, each with its own
 * clip list. Awake sets the static obj, turns the saved music and sound settings into mute flags
 * and starts the background music when PlayMusicDefault is set. The enable and disable methods
 * switch each source's enabled and mute state together and set the flags that gate every play
 * call.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour
{
	public AudioSource MUSICSOURCE;
	public AudioSource SOUNDSOURCE;
	public AudioSource SOURCE3;
	public AudioSource SOURCE4;
	public AudioSource SOURCE5;
	public AudioSource SOURCE6;
	public AudioClip bg_music_clip;
	/// <summary>
	/// The clip lists start empty, so until clips are assigned every call with a non-negative index
	/// returns early.
	/// </summary>
	public AudioClip[] soundclips = new AudioClip[0];
	public AudioClip[] source3clips = new AudioClip[0];
	public AudioClip[] source4clips = new AudioClip[0];
	public AudioClip[] source5clips = new AudioClip[0];
	public AudioClip[] source6clips = new AudioClip[0];
	public bool PlayMusicDefault = true;
	public bool PlayMusicLoop = true;
	public bool ismutemusic;
	public bool ismutesound;
	public static RPlayer obj;

	void Awake ()
	{
		obj = this;
		// Each saved status is fetched before the matching SETTINGUTILS flag is read.
		SETTINGUTILS.GetSaved_MusicStatus ();
		ismutemusic = !SETTINGUTILS.music;
		SETTINGUTILS.GetSaved_SoundStatus ();
		ismutesound = !SETTINGUTILS.sound;
		if (PlayMusicDefault) {
			PlayBgM (PlayMusicLoop);
		}
	}

	public void EnableSounds ()
	{
		ismutesound = false;
		SOUNDSOURCE.enabled = true;
		SOURCE3.enabled = true;
		SOURCE4.enabled = true;
		SOURCE5.enabled = true;
		SOURCE6.enabled = true;
		SOUNDSOURCE.mute = false;
		SOURCE3.mute = false;
		SOURCE4.mute = false;
		SOURCE5.mute = false;
		SOURCE6.mute = false;
	}

	public void DisableSounds ()
	{
		ismutesound = true;
		SOUNDSOURCE.enabled = false;
		SOURCE3.enabled = false;
		SOURCE4.enabled = false;
		SOURCE5.enabled = false;
		SOURCE6.enabled = false;
		SOUNDSOURCE.mute = true;
		SOURCE3.mute = true;
		SOURCE4.mute = true;
		SOURCE5.mute = true;
		SOURCE6.mute = true;
	}

	public void EnableMusic ()
	{
		MUSICSOURCE.enabled = true;
		MUSICSOURCE.mute = false;
		ismutemusic = false;
		// Clearing ismutemusic first is required, because PlayBgM does nothing while it is set.
		// The music restarts from the beginning and loops whatever PlayMusicLoop holds.
		PlayBgM (true);
	}

	public void DisableMusic ()
	{
		ismutemusic = true;
		MUSICSOURCE.enabled = false;
		MUSICSOURCE.mute = true;
	}

	public void PlayBgM (bool sloop)
	{
		if (!ismutemusic) {
			MUSICSOURCE.clip = bg_music_clip;
			MUSICSOURCE.loop = sloop;
			MUSICSOURCE.GetComponent <AudioSource> ().Play ();
		}
	}

	public void StopBgM ()
	{
		// While music is muted this does nothing. The source is already disabled by DisableMusic.
		if (!ismutemusic) {
			MUSICSOURCE.Stop ();
		}
	}

	public void PlayClip (int clipindex, ulong delayy)
	{
		if (clipindex >= soundclips.Length) {
			return;
		}
		if (!ismutesound) {
			SOUNDSOURCE.clip = soundclips [clipindex];
			SOUNDSOURCE.Play ();
		}
	}

	public void PlaySource3Clip (int clipindex, ulong delayy, string Empty = " no char sound")
	{
		if (clipindex >= source3clips.Length) {
			return;
		}
		if (!ismutesound) {
			SOURCE3.clip = source3clips [clipindex];
			// The delay goes to AudioSource.Play(ulong), which measures it in samples.
			SOURCE3.Play (delayy);
		}
	}

	public void PlaySource4Clip (int clipindex, ulong delayy)
	{
		if (clipindex >= source4clips.Length) {
			return;
		}
		if (!ismutesound) {
			// While SOURCE4 is playing, a new request is dropped instead of cutting off the
			// current clip.
			if (!SOURCE4.isPlaying) {
				SOURCE4.clip = source4clips [clipindex];
				SOURCE4.Play (delayy);
			}
		}
	}

	public void PlaySource5Clip (int clipindex, ulong delayy)
	{
		// Together the two checks play only indices below Length. An index equal to Length passes
		// this check but fails the inner one.
		if (clipindex > source5clips.Length) {
			return;
		}
		if (!ismutesound) {
			if (clipindex < source5clips.Length) {
				SOURCE5.clip = source5clips [clipindex];
				SOURCE5.Play (delayy);
			}
		}
	}

	public void PlaySource6Clip (int clipindex, ulong delayy)
	{
		if (clipindex > source6clips.Length) {
			return;
		}
		if (!ismutesound) {
			if (clipindex < source6clips.Length) {
				SOURCE6.clip = source6clips [clipindex];
				SOURCE6.Play (delayy);
			}
		}
	}
}
