/*
 * Walks the menu and main-game screens through clicks, key presses and timed waits, checking scene
 * routing, the daily bonus, settings and sound toggles, back navigation, the store and the pause
 * popup. Play.Output captures console text so that link and purchase messages can be asserted, and
 * Play.Load clears saved settings, so every test begins with no coins, no bonus history and no
 * help flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PlayLoadsTheHelpUntilItWasShownThenMainGame()
	{
		Play.Load("menu");
		Assert.False(Play.Find("playBtn").activeSelf);
		Engine.Run(6);
		Assert.True(Play.Find("title2").activeSelf && Play.Find("pet2").activeSelf && Play.Find("playBtn").activeSelf);
		Engine.Click(Play.Find("playBtn"));
		// With no saved helpShowed key, the play button routes to gameHelp. Reloading with
		// helpShowed set to 1 routes it to MainGame instead.
		Assert.Equal("gameHelp", Application.loadedLevelName);

		Play.Load("menu", "helpShowed", 1);
		// The menu's more-games button reports web view 0, while the button in the pause popup
		// reports web view 5.
		Assert.Contains("web view 0", Play.Output(() => Engine.Click(Play.Find("moreGamesBtn"))));
		Engine.Click(Play.Find("playBtn"));
		Assert.Equal("MainGame", Application.loadedLevelName);
	}

	[Fact]
	public void DailyBonusOpensFourSecondsInOnceADay()
	{
		Play.Load("menu");
		// The bonus panel must still be hidden at 3.9 seconds and shown by 4.1 seconds, and it
		// credits 50 coins to a zero balance.
		Engine.Run(3.9f);
		Assert.False(Play.Find("DailyBonus").activeSelf);
		Engine.Run(0.2f);
		Assert.True(Play.Find("DailyBonus").activeSelf);
		Assert.Equal("50", Play.Get<Text>("rewardTxt").text);
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
		Engine.Click(Play.Find("bonusClose"));
		Assert.False(Play.Find("DailyBonus").activeSelf);

		// Only the static flag is reset here. Engine.Load, unlike Play.Load, keeps saved settings,
		// so the saved state alone must keep the bonus closed and leave coins at 50.
		DailyBonus_BM.dailyBonusOpened = false;
		Engine.Load("menu");
		Engine.Run(5);
		Assert.False(Play.Find("DailyBonus").activeSelf);
		Assert.Equal(50, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void SettingsSlideInAndTogglesHoldAfterALoad()
	{
		Play.Load("menu");
		Engine.Run(5);
		Engine.Click(Play.Find("settingsBtn"));
		Assert.True(Play.Find("SettingsPage").transform.localPosition.y > 5);
		Assert.True(Showblackbg.thisRend.enabled);
		Engine.Run(1);
		Assert.Equal(Vector3.zero, Play.Find("SettingsPage").transform.localPosition);

		Engine.Click(Play.Find("musicBtn"));
		Engine.Click(Play.Find("soundBtn"));
		Assert.True(RPlayer.obj.MUSICSOURCE.mute && RPlayer.obj.SOUNDSOURCE.mute);
		Assert.Equal("musicOff", SettingsPage.obj.musicBtnImage.overrideSprite.name);

		// Leaving through home hides the page, but both mute flags persist and the music clip
		// stays cleared. Reopening settings therefore shows sound as off, and only toggling music
		// brings music0 back.
		Engine.Click(Play.Find("homeBtn"));
		Assert.False(SettingsPage.obj.gameObject.activeSelf);
		Assert.True(RPlayer.obj.ismutemusic && SoundManager.ismutesound);
		Assert.Null(RPlayer.obj.MUSICSOURCE.clip);
		Engine.Run(5);
		Engine.Click(Play.Find("settingsBtn"));
		Assert.Equal("soundOff", SettingsPage.obj.soundBtnImage.overrideSprite.name);
		Engine.Click(Play.Find("musicBtn"));
		Assert.Equal("music0", RPlayer.obj.MUSICSOURCE.clip.name);

		Engine.Click(Play.Find("helpBtn"));
		Engine.Run(0.5f);
		Assert.False(SettingsPage.obj.gameObject.activeSelf);
		Assert.False(Showblackbg.thisRend.enabled);
		Engine.Click(Play.Find("settingsBtn"));
		Engine.Run(1);
		Engine.Click(Play.Find("settingsClose"));
		Engine.Run(0.5f);
		Assert.False(SettingsPage.obj.gameObject.activeSelf);

		// Closed twice, then opened again before the second close ends: the page stays open.
		Engine.Click(Play.Find("settingsBtn"));
		Engine.Run(1);
		Engine.Click(Play.Find("settingsClose"));
		Engine.Run(0.1f);
		Engine.Click(Play.Find("settingsClose"));
		Engine.Run(0.25f);
		// This open comes 0.35 seconds after the first close, inside the half second that a close
		// was given to finish above.
		Engine.Click(Play.Find("settingsBtn"));
		Engine.Run(0.5f);
		Assert.True(SettingsPage.obj.gameObject.activeSelf);
	}

	[Fact]
	public void EscapeClosesTheNewestPage()
	{
		Play.Load("menu");
		Engine.Run(5);
		Engine.Click(Play.Find("settingsBtn"));
		Engine.Run(1);
		// The navigation string records open pages by name. Escape closes the newest page and
		// empties the string.
		Assert.Equal("_SettingsPage", BackNavController.pageNavigationStr);
		Engine.Key(KeyCode.Escape);
		Engine.Run(0.5f);
		Assert.False(SettingsPage.obj.gameObject.activeSelf);
		Assert.Equal("", BackNavController.pageNavigationStr);

		Play.Load("MainGame");
		Engine.Click(Play.Find("storeBtn"));
		Engine.Key(KeyCode.Escape);
		// Escape on the paused store restores time scale 1 at once, before the close animation
		// ends.
		Assert.Equal(1, Time.timeScale);
		Engine.Run(0.5f);
		Assert.False(StorePage.obj.gameObject.activeSelf);
	}

	[Fact]
	public void StorePausesShowsLabelsAndStaysUnpaid()
	{
		Play.Load("MainGame");
		// This is set after load but before the store opens, so only the second product's label
		// reads Bought.
		PlayerPrefs.SetString("coins_big", "Bought");
		Engine.Click(Play.Find("storeBtn"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Buy", Play.Get<Text>("buyTxt0").text);
		Assert.Equal("Bought", Play.Get<Text>("buyTxt1").text);
		Assert.Contains("did not complete", Play.Output(() => Engine.Click(Play.Find("buyBtn0"))));
		Assert.Equal("", PlayerPrefs.GetString("coins_small"));
		Engine.Click(Play.Find("storeClose"));
		Assert.Equal(1, Time.timeScale);
		Engine.Run(0.5f);
		Assert.False(StorePage.obj.gameObject.activeSelf);
		Engine.Click(Play.Find("storeBtn"));
		Assert.Equal("Buy", Play.Get<Text>("buyTxt0").text);
	}

	[Fact]
	public void PauseFreezesTimeAndItsButtonsWork()
	{
		Play.Load("MainGame");
		Engine.Run(2);
		Engine.Click(Play.Find("pauseBtn"));
		Assert.True(PausePop.obj.gameObject.activeSelf && TaskController.isGamePause);
		string shown = Play.Get<Text>("timeTxt").text;
		Engine.Run(2);
		// While the game is paused, the time text stays unchanged across two seconds of engine
		// time.
		Assert.Equal(shown, Play.Get<Text>("timeTxt").text);
		Assert.Contains("web view 5", Play.Output(() => Engine.Click(Play.Find("moreGamesBtn"))));
		Engine.Click(Play.Find("resumeBtn"));
		Engine.Run(0.5f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(PausePop.obj.gameObject.activeSelf || TaskController.isGamePause);

		UIControls game = UIControls.Instance;
		Engine.Click(Play.Find("pauseBtn"));
		Engine.Click(Play.Find("retryBtn"));
		// The reference kept before retry compares as false once the scene reload destroys that
		// instance.
		Assert.False(game);
		Assert.Equal("MainGame", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Engine.Click(Play.Find("pauseBtn"));
		Engine.Click(Play.Find("homeBtn"));
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
