/*
 * Checks gamecontroller from start-up through pause, game over and level clear, ads, boost
 * charges, settings and timer texts. Level or Host.BuildLevel builds it after the test sets
 * PlayerPrefs, so start-up reads those values. The tests then call its button methods directly and
 * read panels, PlayerPrefs, QualitySettings, Time.timeScale and AudioListener.pause. RecordLoads
 * hooks sceneLoaded, so only loads after the call are listed, in order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class LevelTests : World
{
	static List<string> RecordLoads()
	{
		List<string> loads = new List<string>();
		SceneManager.sceneLoaded += (scene, mode) => loads.Add(scene.name);
		return loads;
	}

	/// <summary>
	/// Reads the BlurOptimized under the object named Player, which pause turns on and resume turns
	/// off.
	/// </summary>
	static bool Blurred => GameObject.Find("Player").GetComponentInChildren<BlurOptimized>().enabled;

	/// <summary>
	/// Three bullet charges show as 03, and a missing health key as 00. QualitySettings pref 1
	/// gives quality level 0 with the low preset, and sound 1 means muted. Without firstTime the
	/// slider starts at 0.7. A frozen timeScale is reset to 1, and the reflection probe renders
	/// once, only after the first half second.
	/// </summary>
	[Fact]
	public void LevelStartAppliesChargesGunsSliderLowQualityAndSound()
	{
		PlayerPrefs.SetInt("InfiniteBullets", 3);
		PlayerPrefs.SetInt("QualitySettings", 1);
		PlayerPrefs.SetInt("sound", 1);
		Time.timeScale = 0f;
		List<string> loads = RecordLoads();
		gamecontroller level = Level();
		Assert.Equal(new[] { "Level1", "HorrorEnvironment-2" }, loads);
		Assert.Equal("03", level.BulletCheatCounterText.text);
		Assert.Equal("00", level.HealthCheatCounterText.text);
		Assert.False(level.Colt.activeSelf || level.G36K.activeSelf || level.Glock.activeSelf);
		Assert.Equal(0.7f, level.slider.value);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.True(level.low.activeSelf && !level.ObjectsToDisableAtLowSettings[0].activeSelf);
		Assert.True(AudioListener.pause && level.SoundOfff.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, level.reflectionProbe[0].timesRendered);
		Run(0.5f);
		Assert.Equal(1, level.reflectionProbe[0].timesRendered);
	}

	/// <summary>
	/// With firstTime set, the saved slider 0.3 is kept, and within a frame the level-5 build loads
	/// St Alessandro after HorrorEnvironment-2.
	/// </summary>
	[Fact]
	public void LaterLaunchKeepsSavedSliderAndLevel5AddsItsSecondScene()
	{
		PlayerPrefs.SetInt("firstTime", 1);
		PlayerPrefs.SetFloat("SliderValue", 0.3f);
		List<string> loads = RecordLoads();
		gamecontroller level = Host.BuildLevel(isLevel5: true);
		Engine.Frame();
		Assert.Equal(new[] { "HorrorEnvironment-2", "St Alessandro" }, loads);
		Assert.Equal(0.3f, level.slider.value);
	}

	/// <summary>
	/// With an ad ready, pause, GameOver and LevelClear show one each, three in all. Pausing also
	/// mutes, hides ObjectsToOff, stops time and hides every crosshair.
	/// </summary>
	[Fact]
	public void PauseGameOverAndLevelClearFreezeTheGameAndShowAReadyAd()
	{
		gamecontroller level = Level();
		Advertisement.ready = true;
		level.pause();
		Assert.Equal(1, Advertisement.shown);
		Assert.True(level.pauseMenuPanel.activeSelf && Blurred && AudioListener.pause);
		Assert.False(level.ObjectsToOff[0].activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.All(level.WeaponCrosshair, w => Assert.True(w.hideCursor));
		level.GameOver();
		Assert.True(level.gameoverPanel.activeSelf);
		level.LevelClear();
		Assert.True(level.LevelClearPanel.activeSelf);
		Assert.Equal(3, Advertisement.shown);
	}

	/// <summary>
	/// Pause runs before any ad is ready and GameOver after RemoveAdsPurchased is set, so neither
	/// shows one.
	/// </summary>
	[Fact]
	public void AdIsSkippedWhenRemoveAdsIsBoughtOrNoneIsReady()
	{
		gamecontroller level = Level();
		level.pause();
		Advertisement.ready = true;
		PlayerPrefs.SetInt("RemoveAdsPurchased", 1);
		level.GameOver();
		Assert.Equal(0, Advertisement.shown);
	}

	/// <summary>
	/// LevelsCleared goes from unset to 1 and stays 1 on a repeat clear, and a saved 2 is not
	/// lowered.
	/// </summary>
	[Fact]
	public void LevelClearRaisesLevelsClearedByItsRule()
	{
		gamecontroller level = Level();
		level.LevelClear();
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsCleared"));
		level.LevelClear();
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsCleared"));
		PlayerPrefs.SetInt("LevelsCleared", 2);
		level.LevelClear();
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsCleared"));
	}

	/// <summary>
	/// Each button must restore timeScale to 1 after the pause and make its scene active within 1.2
	/// s. Loads are recorded only after pause, so loads[0] is the button's load, not start-up's.
	/// </summary>
	[Fact]
	public void PanelButtonsLoadTheRightScene()
	{
		(System.Action<gamecontroller> press, string scene)[] cases =
		{
			(l => l.PauseMenuButton(1), "Level1"), (l => l.PauseMenuButton(2), "MainMenu"),
			(l => l.GameOverbutton(1), "Level1"), (l => l.GameOverbutton(2), "MainMenu"),
			(l => l.LevelClearButton(0), "Level2"), (l => l.LevelClearButton(1), "Level1"),
			(l => l.LevelClearButton(2), "MainMenu"), (l => l.MissionComplete(), "MainMenu"),
		};
		foreach (var c in cases)
		{
			gamecontroller level = Level();
			level.pause();
			List<string> loads = RecordLoads();
			c.press(level);
			Assert.Equal(1f, Time.timeScale);
			Run(1.2f);
			Assert.Equal(c.scene, SceneManager.GetActiveScene().name);
			Assert.Equal(c.scene, loads[0]);
		}
	}

	[Fact]
	public void ResumeHidesThePanelAndRestoresTheHud()
	{
		gamecontroller level = Level();
		level.pause();
		level.PauseMenuButton(0);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(level.pauseMenuPanel.activeSelf || Blurred || AudioListener.pause);
		Assert.True(level.ObjectsToOff[0].activeSelf);
	}

	/// <summary>
	/// Spending one of 2 charges gives every gun 1000 bullets and shows 01. The countdown reads
	/// 00:59 at 0.15 s, and by about 59.65 s the guns are back to 12, the icon is hidden and the
	/// text is null.
	/// </summary>
	[Fact]
	public void BulletBoostFillsTheGunsAndCountsDownAMinute()
	{
		PlayerPrefs.SetInt("InfiniteBullets", 2);
		gamecontroller level = Level();
		level.BulletCheat();
		Assert.All(level.WeaponCrosshair, w => Assert.Equal(1000, w.bulletsLeft));
		Assert.Equal("01", level.BulletCheatCounterText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("InfiniteBullets"));
		Run(0.15f);
		Assert.Equal("time 00:59", level.Cheattext.text);
		Assert.True(level.IconCheatBullet.activeSelf);
		Run(59.5f);
		Assert.All(level.WeaponCrosshair, w => Assert.Equal(12, w.bulletsLeft));
		Assert.False(level.IconCheatBullet.activeSelf);
		Assert.Null(level.Cheattext.text);
	}

	/// <summary>
	/// A press during a running boost spends nothing and shows the error at full alpha. A 5 s pause
	/// holds the countdown at 00:59. After resuming, 2.1 s fades the error to 0 and the countdown
	/// reads 00:57. With no health charge, the health boost opens its ad panel instead of
	/// regenerating.
	/// </summary>
	[Fact]
	public void BoostRunningShowsTheErrorForTwoSecondsStandsStillWhenPausedAndNoChargeOpensTheAdPanel()
	{
		PlayerPrefs.SetInt("InfiniteBullets", 2);
		gamecontroller level = Level();
		level.BulletCheat();
		Run(0.5f);
		level.BulletCheat();
		Assert.Equal(1, PlayerPrefs.GetInt("InfiniteBullets"));
		Assert.Equal("YOU ARE ALREADY USING INFINITE BULLETS", level.errorLine.text);
		Assert.Equal(1f, level.errorLine.GetComponent<CanvasGroup>().alpha);
		level.pause();
		Run(5f);
		Assert.Equal("time 00:59", level.Cheattext.text);
		level.PauseMenuButton(0);
		Run(2.1f);
		Assert.Equal(0f, level.errorLine.GetComponent<CanvasGroup>().alpha);
		Assert.Equal("time 00:57", level.Cheattext.text);

		level.HealthCheat();
		Assert.True(level.AdPanelhealth.activeSelf);
		Assert.False(level.Health.Regeneration);
	}

	/// <summary>
	/// Spending the one charge leaves 00. 40 damage is refilled to 100 within a second, and after
	/// about 60.2 s regeneration is off, so 40 damage leaves 60.
	/// </summary>
	[Fact]
	public void HealthBoostKeepsHealthFullForAMinute()
	{
		PlayerPrefs.SetInt("InfiniteHealth", 1);
		gamecontroller level = Level();
		level.HealthCheat();
		Assert.Equal("00", level.HealthCheatCounterText.text);
		level.Health.TakeDamage(40);
		Run(1f);
		Assert.Equal(100f, level.Health.health);
		Assert.Equal("time 00:59", level.HealthCheattext.text);
		Run(59.2f);
		Assert.False(level.Health.Regeneration || level.IconCheatHealth.activeSelf);
		level.Health.TakeDamage(40);
		Assert.Equal(60f, level.Health.health);
	}

	/// <summary>
	/// A finished ad adds one charge of each, seen only after the next frame; a skipped one adds
	/// none, so the bullet count stays 1.
	/// </summary>
	[Fact]
	public void FinishedRewardedAdAddsOneChargeOfEachOnTheNextFrame()
	{
		gamecontroller level = Level();
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
		level.healthCountRewardAd();
		Assert.Equal("00", level.BulletCheatCounterText.text);
		Engine.Frame();
		Assert.Equal("01", level.BulletCheatCounterText.text);
		Assert.Equal("01", level.HealthCheatCounterText.text);
		Assert.True(level.CanUseBulletCheat && level.CanUseHealthCheat);

		Advertisement.result = ShowResult.Skipped;
		level.BulletCountRewardAd();
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("InfiniteBullets"));
	}

	/// <summary>
	/// A failed ad shows noAdsPanel, each plus button adds one charge, and the health ad panel ends
	/// hidden.
	/// </summary>
	[Fact]
	public void FailedAdShowsTheNoAdsPanelAndPlusButtonsAddACharge()
	{
		gamecontroller level = Level();
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Failed;
		level.healthCountRewardAd();
		Engine.Frame();
		Assert.True(level.noAdsPanel.activeSelf);
		level.healthAdsPanel.SetActive(true);
		level.HealthCountPlus();
		level.BulletCountPlus();
		Assert.False(level.healthAdsPanel.activeSelf);
		Assert.Equal("01", level.HealthCheatCounterText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("InfiniteBullets"));
	}

	/// <summary>
	/// Preset 2 sets quality 2, enables all four effects and saves MB 1. Preset 1 drops motion blur
	/// and shows medium, and Low drops bloom. Preset 0 saves the QualitySettings pref as 1, one
	/// above the index, as start-up's pref 1 gave level 0. PostProcesson toggles the camera effect,
	/// time freezes, and SliderButton saves the slider and unfreezes.
	/// </summary>
	[Fact]
	public void InLevelSettingsPresetsTogglesSoundAndSlider()
	{
		gamecontroller level = Level();
		PostProcessingProfile profile = level.postProcessingProfile;
		level.SettingsButton(2);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.True(profile.bloom.enabled && profile.antialiasing.enabled && profile.motionBlur.enabled && profile.vignette.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("MB"));
		level.SettingsButton(1);
		Assert.True(profile.bloom.enabled && !profile.motionBlur.enabled && level.medium.activeSelf);
		level.Low();
		Assert.False(profile.bloom.enabled || level.medium.activeSelf);
		level.SettingsButton(0);
		Assert.Equal(1, PlayerPrefs.GetInt("QualitySettings"));
		Assert.False(profile.antialiasing.enabled || level.antialisingbutton.activeSelf);
		level.AO();
		level.Vignette();
		Assert.True(profile.ambientOcclusion.enabled && profile.vignette.enabled);

		level.SoundOff();
		Assert.True(AudioListener.pause && level.SoundOfff.activeSelf);
		level.SoundOn();
		Assert.False(AudioListener.pause);
		level.PostProcesson();
		Assert.True(level.PPCamera.GetComponent<PostProcessingBehaviour>().enabled);
		level.PostProcesson();
		Assert.False(level.PPCamera.GetComponent<PostProcessingBehaviour>().enabled);

		level.time();
		Assert.Equal(0f, Time.timeScale);
		level.slider.value = 0.4f;
		level.SliderButton();
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("SliderValue"));
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// Times round to whole seconds: 119.6 s rolls over to 02:00, 61 s shows 01:01 and the bullet
	/// icon, and 59.5 s shows 01:00.
	/// </summary>
	[Fact]
	public void TimerTextsRoundAndRollOverToTheNextMinute()
	{
		gamecontroller level = Level();
		level.UpdateLevelTimer(119.6f);
		Assert.Equal("time 02:00", level.text.text);
		level.CheatTimeUpdate(61f);
		Assert.Equal("time 01:01", level.Cheattext.text);
		Assert.True(level.IconCheatBullet.activeSelf);
		level.HealthCheatTimeUpdate(59.5f);
		Assert.Equal("time 01:00", level.HealthCheattext.text);
	}

	/// <summary>
	/// Both button pairs act on hideCursor of every gun in WeaponCrosshair.
	/// </summary>
	[Fact]
	public void CrosshairButtonsHideAndShowAllThreeGuns()
	{
		gamecontroller level = Level();
		level.HideGunCurser();
		Assert.All(level.WeaponCrosshair, w => Assert.True(w.hideCursor));
		level.ShowGunCurser();
		Assert.All(level.WeaponCrosshair, w => Assert.False(w.hideCursor));
		level.AllgunsHideCursor();
		Assert.All(level.WeaponCrosshair, w => Assert.True(w.hideCursor));
		level.AllgunshowCursor();
		Assert.All(level.WeaponCrosshair, w => Assert.False(w.hideCursor));
	}
}
