/*
 * Checks RPlayer and SoundManager on the freshly loaded menu: the menu music, clip choice on
 * source 4, clip requests that are ignored, and muting.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
	[Fact]
	public void RPlayerPlaysByItsRules()
	{
		Play.Load("menu");
		RPlayer player = RPlayer.obj;
		Assert.Equal("music0", player.MUSICSOURCE.clip.name);
		Assert.True(player.MUSICSOURCE.isPlaying);

		player.PlaySource4Clip(0, 0);
		player.PlaySource4Clip(1, 0);
		Assert.Equal("customer0", player.SOURCE4.clip.name);
		// Within the first 1.1 seconds a second request kept customer0. After the wait, the same
		// request switches the clip to customer1.
		Engine.Run(1.1f);
		player.PlaySource4Clip(1, 0);
		Assert.Equal("customer1", player.SOURCE4.clip.name);

		player.PlaySource3Clip(3, 0);
		player.PlaySource6Clip(2, 0);
		Assert.Null(player.SOURCE3.clip);
		Assert.Null(player.SOURCE6.clip);

		SoundManager.obj.DisableSounds();
		SoundManager.obj.playButtonSound(0);
		Assert.Null(player.SOUNDSOURCE.clip);

		SoundManager.obj.DisableMusic();
		player.MUSICSOURCE.clip = null;
		// EnableMusic reloads music0 into the cleared source and unmutes it.
		SoundManager.obj.EnableMusic();
		Assert.Equal("music0", player.MUSICSOURCE.clip.name);
		Assert.False(player.MUSICSOURCE.mute);
	}
}
