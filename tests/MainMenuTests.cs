/*
 * Exercises the main menu script that Host builds: how it applies saved quality, sound and
 * ad-purchase prefs at start-up, the quality and effect buttons, the sound toggles, level loading
 * with its progress bar, the level locks, the store callbacks, and the exit and link buttons. Each
 * test builds a fresh menu. Prefs that start-up reads are set before the build. Each test then
 * checks GameObject states, engine settings and the prefs written back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTests : World
{
	[Fact]
	public void StartAppliesSavedQualitySoundAndShowsTheAd()
	{
		// A saved quality of 1 is expected to give engine level 0, because the pref holds the
		// level plus one. The later tests show the same scheme: pref 3 gives level 2, and button 1
		// stores 2.
		PlayerPrefs.SetInt("QualitySettings", 1);
		// A saved sound value of 1 means muted, matching SoundOffAndOn, where SoundOff writes 1.
		PlayerPrefs.SetInt("sound", 1);
		MainMenuScript menu = Host.BuildMainMenu();
		// One frame lets start-up run before anything is checked.
		Engine.Frame();
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.True(menu.low.activeSelf && !menu.high.activeSelf && !menu.postProcessingCam.enabled);
		Assert.True(AudioListener.pause && menu.SoundOfff.activeSelf && !menu.SoundOnn.activeSelf);
		// With no removal purchase saved, the cross-promotion ad is shown.
		Assert.True(menu.CrossPromotionAd.activeSelf);
	}

	[Fact]
	public void RemoveAdsPurchaseHidesTheAdAndHighQualityTurnsEffectsCameraOn()
	{
		PlayerPrefs.SetInt("RemoveAdsPurchased", 1);
		PlayerPrefs.SetInt("QualitySettings", 3);
		MainMenuScript menu = Host.BuildMainMenu();
		// Switched off by hand, so the later assertion proves that start-up turns it back on for
		// the high level.
		menu.postProcessingCam.enabled = false;
		Engine.Frame();
		Assert.False(menu.CrossPromotionAd.activeSelf);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.True(menu.high.activeSelf && menu.postProcessingCam.enabled);
	}

	[Fact]
	public void QualityButtonsAndEffectToggles()
	{
		MainMenuScript menu = Host.BuildMainMenu();
		menu.SettingsButton(1);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(2, PlayerPrefs.GetInt("QualitySettings"));
		Assert.True(menu.medium.activeSelf && !menu.low.activeSelf);

		// The first-time chooser uses the same index scheme: index 2 stores 3, switches on bloom,
		// antialiasing and vignette, and selects the high label.
		menu.FirstTimeQualityButtons(2);
		Assert.Equal(3, PlayerPrefs.GetInt("QualitySettings"));
		Assert.True(menu.postProcessingProfile.bloom.enabled && menu.postProcessingProfile.antialiasing.enabled && menu.postProcessingProfile.vignette.enabled);
		Assert.True(menu.bloombutton.activeSelf && menu.high.activeSelf && !menu.medium.activeSelf);

		// Each effect button flips its current state. Bloom was on, so it goes off and stores 0.
		// The other three were off, so they go on and store 1.
		menu.Bloom();
		menu.AO();
		menu.SSR();
		menu.MotionBlur();
		Assert.False(menu.postProcessingProfile.bloom.enabled || menu.bloombutton.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Bloom"));
		Assert.True(menu.postProcessingProfile.ambientOcclusion.enabled && menu.postProcessingProfile.screenSpaceReflection.enabled && menu.postProcessingProfile.motionBlur.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("AO") & PlayerPrefs.GetInt("SSR") & PlayerPrefs.GetInt("MB"));

		// Index 0 goes back to low and is expected to turn the effects camera off.
		menu.FirstTimeQualityButtons(0);
		Assert.True(menu.low.activeSelf && !menu.postProcessingCam.enabled);
	}

	[Fact]
	public void SoundOffAndOn()
	{
		MainMenuScript menu = Host.BuildMainMenu();
		// SoundOff pauses all audio and stores 1. SoundOn resumes it and stores 0.
		menu.SoundOff();
		Assert.True(AudioListener.pause && menu.SoundOfff.activeSelf && !menu.SoundOnn.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		menu.SoundOn();
		Assert.True(!AudioListener.pause && !menu.SoundOfff.activeSelf && menu.SoundOnn.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void LevelButtonLoadsTheLevelAfterASecondWithTheBarFollowingProgress()
	{
		MainMenuScript menu = Host.BuildMainMenu();
		Engine.Frame();
		menu.LevelButton(2);
		Assert.True(menu.LoadingScreen.activeSelf && menu.ProgressBar.gameObject.activeSelf);
		// At just under a second the menu scene must still be active, since the load starts about
		// a second after the press.
		Run(0.95f);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		List<float> bar = new List<float>();
		// Steps frame by frame until the scene changes, keeping every bar reading so the last ones
		// can be checked.
		while (SceneManager.GetActiveScene().name == "MainMenu")
		{
			Engine.Frame();
			bar.Add(menu.ProgressBar.value);
		}
		// The last reading before the switch is 0.9 and the one before it is lower, so the bar
		// climbed with load progress instead of jumping to the end.
		Assert.Equal(0.9f, bar[bar.Count - 1]);
		Assert.True(bar.Count > 2 && bar[bar.Count - 2] < 0.9f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void PlayButtonShowsLoadingAndUpdateLevelsOpensClearedLocks()
	{
		MainMenuScript menu = Host.BuildMainMenu();
		// PlayButton brings up the same loading screen and bar.
		menu.PlayButton();
		Assert.True(menu.LoadingScreen.activeSelf && menu.ProgressBar.gameObject.activeSelf);
		// With two levels cleared, the first two locks open and the third stays shut.
		PlayerPrefs.SetInt("LevelsCleared", 2);
		menu.updateLevels();
		Assert.False(menu.LevelLocks[0].activeSelf || menu.LevelLocks[1].activeSelf);
		Assert.True(menu.LevelLocks[2].activeSelf);
	}

	[Fact]
	public void StoreCallbacksAddChargesAndRemoveAds()
	{
		MainMenuScript menu = Host.BuildMainMenu();
		// Each resource gets three calls whose amounts together are expected to make 110 in its
		// pref.
		menu.Purchasedremoveads();
		menu.HealthCountPlusOne();
		menu.HealthCountPlusTen();
		menu.HealthCountPlusNinety();
		menu.BulletCountPlusOne();
		menu.BulletCountPlusOTen();
		menu.BulletCountPlusNinety();
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAdsPurchased"));
		Assert.Equal(110, PlayerPrefs.GetInt("InfiniteHealth"));
		Assert.Equal(110, PlayerPrefs.GetInt("InfiniteBullets"));
		Assert.True(menu.BoughtHealth.activeSelf && menu.BoughtBullets.activeSelf);
	}

	[Fact]
	public void ExitQuitsAndLinksOpenTheirPages()
	{
		MainMenuScript menu = Host.BuildMainMenu();
		menu.Exit();
		menu.MoreGamesButton();
		menu.LikeButton();
		// Exit opens no page. Both recorded URLs come from the two link buttons, and the first one
		// is the more-games page.
		Assert.True(Application.quitCalled);
		Assert.Equal(2, Application.openedURLs.Count);
		Assert.Contains("developer", Application.openedURLs[0]);
	}
}
