/*
 * Checks which screen group the race scene shows, and what each switch does to time, PlayerPrefs
 * and ads; it also checks the splash delay and the loading screens. Each test drives
 * Game_Manager_CS methods by name, then reads the screens, Time.timeScale and prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact]
	public void SplashLoadsTheMenuAfterItsDelay()
	{
		Load("Splash");
		// The two waits bracket the one-second delay: still Splash at 0.9 s, Menu by 1.1 s.
		Run("wait 0.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void RaceStartsOnPlayWithNoCashAndBoostHidden()
	{
		Load("Level1");
		PlayerPrefs.SetInt("CURRENT_CASH", 700);
		// Load empties PlayerPrefs, so the scene is played again in order to start with 700 cash
		// already stored.
		Program.Play("Level1");
		AssertScreen("PlayScreen");
		Assert.Equal(0, PlayerPrefs.GetInt("CURRENT_CASH"));
		Assert.False(Find("BoostParticlesR").activeSelf);
		Assert.False(Find("BoostParticlesL").activeSelf);
		Assert.False(Find("BoostParticlesRed").activeSelf);
	}

	[Fact]
	public void UpdateRunsOnBeforeTheHeadPartAndBoostParticlesExist()
	{
		Load("Level1");
		var manager = Get<Game_Manager_CS>("GameManager");
		// HeadPart, the weapon reference and the right boost particles are removed so the frames
		// run without them. Once they are back, one frame must find the HeadPart's
		// WeaponController on its own and hide BoostParticlesR.
		Find("HeadPart").SetActive(false);
		manager.wController = null;
		manager.boostParticlesR = null;
		PlayerPrefs.SetInt("RocketRemain", 1);
		Call("GameManager", "OnShootBtnDown");
		Run("key Escape");
		AssertScreen("PauseScreen");
		Assert.True(Find("RocketButton").activeSelf);
		Find("HeadPart").SetActive(true);
		Find("BoostParticlesR").SetActive(true);
		Frame();
		Assert.Same(Get<WeaponController>("HeadPart"), manager.wController);
		Assert.False(Find("BoostParticlesR").activeSelf);
	}

	[Fact]
	public void EscapeTogglesPauseAndClosesTheShopOnly()
	{
		Load("Level1");
		Run("key Escape");
		AssertScreen("PauseScreen");
		Assert.Equal(0, Time.timeScale);
		// Count reads the captured log, so exactly one interstitial must be shown on pausing.
		Assert.Equal(1, Count("Interstitial ad shown"));
		Run("key Escape");
		AssertScreen("PlayScreen");
		Assert.Equal(1, Time.timeScale);
		Call("GameManager", "OpenInAppInGamePlay");
		AssertScreen("InAppScreen");
		Run("key Escape");
		AssertScreen("PlayScreen");
		Call("GameManager", "ShowLevelFailedObjects");
		// Escape does nothing on the failed screen.
		Run("key Escape");
		AssertScreen("LevelFailedScreen");
	}

	[Theory]
	[InlineData(1, 1, 1f)]
	[InlineData(0, 1, 0.5f)]
	[InlineData(0, 0, 1f)]
	public void ReviveStopsTimeAndPlaySetsItByEffect(int blur, int slow, float scale)
	{
		Load("Level1");
		PlayerPrefs.SetInt("MOTION_BLUR", blur);
		PlayerPrefs.SetInt("SLOW_EFFECT", slow);
		Call("GameManager", "ShowReviveObjects");
		AssertScreen("ReviveScreen");
		Assert.Equal(0, Time.timeScale);
		Call("GameManager", "ShowPlayScreenObjects");
		AssertScreen("PlayScreen");
		// Of the cases given, slow effect without motion blur gives 0.5, and both on or both off
		// give 1.
		Assert.Equal(scale, Time.timeScale);
	}

	[Theory]
	[InlineData("Level1", 2)]
	[InlineData("Level2", 3)]
	[InlineData("Level3", 4)]
	[InlineData("Level4", 5)]
	[InlineData("Level5", 0)]
	public void LevelCompleteUnlocksOnlyTheNextLevel(string level, int next)
	{
		Load(level);
		Call("GameManager", "ShowLevelCompleteObjects");
		AssertScreen("LevelCompleteScreen");
		for (int n = 2; n <= 5; n++)
			Assert.Equal(n == next ? 1 : 0, PlayerPrefs.GetInt("IS_LEVEL" + n + "_LOCKED"));
	}

	[Theory]
	[InlineData("ShowLevelCompleteObjects", "LevelCompleteScreen")]
	[InlineData("ShowLevelFailedObjects", "LevelFailedScreen")]
	public void LevelEndShowsAnAdAndStopsTimeAfterFiveSeconds(string show, string screen)
	{
		Load("Level1");
		Call("GameManager", show);
		AssertScreen(screen);
		Assert.Equal(1, Count("Interstitial ad shown"));
		// Time keeps running for about five seconds and stops between 4.9 s and 5.1 s.
		Run("wait 4.9");
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.2");
		Assert.Equal(0, Time.timeScale);
	}

	[Theory]
	[InlineData("LoadLevel1", "Level1")]
	[InlineData("LoadLevel2", "Level2")]
	[InlineData("LoadLevel3", "Level3")]
	[InlineData("LoadLevel4", "Level4")]
	[InlineData("LoadLevel5", "Level5")]
	[InlineData("LoadMenuScene", "Menu")]
	[InlineData("LoadLevelSelectionScene", "Menu")]
	public void LoadingShowsItsPercentThenLoadsTheScene(string load, string scene)
	{
		Load("Level3");
		var text = Get<Text>("LoadingText");
		// Clearing the log lets the count below see only the load that this call starts.
		Log.GetStringBuilder().Clear();
		Call("GameManager", load);
		Assert.True(Find("Loading").activeSelf);
		Frame();
		Frame();
		Assert.Equal("25%", text.text);
		// After three more frames, the scene must have loaded exactly once.
		Run("wait 0.05");
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(1, Count("Loaded scene " + scene));
	}

	[Fact]
	public void ShopOpensOnlyInPlainPlay()
	{
		Load("Level1");
		Run("key Escape");
		Call("GameManager", "OpenInAppInGamePlay");
		AssertScreen("PauseScreen");
		Run("key Escape");
		// A stored slow effect alone keeps the shop shut.
		PlayerPrefs.SetInt("SLOW_EFFECT", 1);
		Call("GameManager", "OpenInAppInGamePlay");
		AssertScreen("PlayScreen");
		PlayerPrefs.SetInt("SLOW_EFFECT", 0);
		Call("GameManager", "OpenInAppInGamePlay");
		AssertScreen("InAppScreen");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("IS_PAUSED"));
	}
}
