/*
 * Runs the main menu. Start reads saved choices from PlayerPrefs (ad flag, quality tier, mute) and
 * applies them to the UI and engine; the button handlers write the same keys back, so both sides
 * must agree on the encodings. Level buttons show a loading screen and run a coroutine that loads
 * a scene by build index, holding back activation until loading nearly finishes. The effect
 * toggles flip private flags and mirror each one to the post-processing profile, a marker object
 * and a PlayerPrefs key. Purchase handlers add to stored health and bullet counts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.PostProcessing;

public class MainMenuScript : MonoBehaviour
{
    /// <summary>
    /// Start activates this only when RemoveAdsPurchased reads 0, which is also what GetInt returns
    /// for an unset key.
    /// </summary>
    public GameObject CrossPromotionAd;
    /// <summary>
    /// Lock overlays in level order; updateLevels hides the first LevelsCleared of them.
    /// </summary>
    public GameObject[] LevelLocks;
    /// <summary>
    /// Kept in a field so the loading loop can release scene activation on a later frame.
    /// </summary>
    AsyncOperation ao;
    public GameObject LoadingScreen;
    public Slider ProgressBar;
    public bool isFakeLoadingBar;
    public GameObject SoundOfff;
    public GameObject SoundOnn;

    /// <summary>
    /// Only writes the flag; the ad already on screen stays until the next Start reads it.
    /// </summary>
    public void Purchasedremoveads()
    {
        PlayerPrefs.SetInt("RemoveAdsPurchased", 1);
    }
    private int LevelToBe;


    /// <summary>
    /// Disabled on the low tier and enabled on medium and high, both in Start and by the quality
    /// buttons.
    /// </summary>
    public PostProcessingBehaviour postProcessingCam;
    public PostProcessingProfile postProcessingProfile;
    /// <summary>
    /// These start false whenever the menu loads, and Start never reads their saved keys. So the
    /// first call to any toggle in a session turns its effect on.
    /// </summary>
    bool bloom, antialising, screenSpaceReflection, AmbientOclusion, motionBlur, vignette;
    public GameObject bloombutton, antialisingbutton, screenSpaceReflectionbutton, AmbientOclusionbutton, motionBlurbutton, vignettebutton,low,medium,high,AllGameObjects, QualityPanel,BoughtHealth,BoughtBullets;
    // Start is called before the first frame update
    void Start()
    {
        // Any value other than 0 hides the ad by leaving it inactive.
        if (PlayerPrefs.GetInt("RemoveAdsPurchased") == 0)
        {
            CrossPromotionAd.SetActive(true);
        }
        AudioListener.pause = false;
        // The only place this key is written; it records that the menu has run at least once.
        if (!PlayerPrefs.HasKey("first"))
        {
            PlayerPrefs.SetInt("first", 1);
        }
        print("playerpref" + PlayerPrefs.GetInt("LevelsCleared"));
        // Stored tier 1, 2 or 3 maps to engine quality level 0, 1 or 2, and only tier 1 disables
        // post-processing. Any other value, including an unset 0, leaves quality, markers and
        // camera as they are.
        if (PlayerPrefs.GetInt("QualitySettings") == 1)
        {
            low.SetActive(true);
            medium.SetActive(false);
            high.SetActive(false);
            QualitySettings.SetQualityLevel(0);
            postProcessingCam.enabled = false;
        }
        else if (PlayerPrefs.GetInt("QualitySettings") == 2)
        {
            low.SetActive(false);
            medium.SetActive(true);
            high.SetActive(false);
            QualitySettings.SetQualityLevel(1);
            postProcessingCam.enabled = true;
        }
        else if (PlayerPrefs.GetInt("QualitySettings") == 3)
        {
            low.SetActive(false);
            medium.SetActive(false);
            high.SetActive(true);
            QualitySettings.SetQualityLevel(2);
            postProcessingCam.enabled = true;
        }

        // "sound" equal to 1 means muted; every other value, including unset, unpauses audio. This
        // branch sets the final pause state, replacing the earlier unpause.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.pause = true;
            SoundOnn.SetActive(false);
            SoundOfff.SetActive(true);
        }
        else
        {
            AudioListener.pause = false;
            SoundOfff.SetActive(false);
            SoundOnn.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only shows the loading screen and bar; loading a scene goes through LevelButton.
    /// </summary>
    public void PlayButton()
    {
        LoadingScreen.SetActive(true);
        ProgressBar.gameObject.SetActive(true);
    }
    /// <summary>
    /// LevelNumber is the scene's build-settings index, passed straight to the loading coroutine.
    /// </summary>
    public void LevelButton(int LevelNumber)
    {
        LoadingScreen.SetActive(true);
        ProgressBar.gameObject.SetActive(true);

        StartCoroutine(LoadlevelWithProgress(LevelNumber));
    }
    public void Exit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Waits one second after the loading screen appears, then loads with activation disallowed.
    /// While activation is held, Unity stops progress at 0.9. The loop therefore copies progress
    /// into the bar every frame, releases activation at 0.9, and keeps yielding until isDone. The
    /// bar gets values from 0 up to 0.9 before the scene switches.
    /// </summary>
    IEnumerator LoadlevelWithProgress(int levelindex)
    {
        yield return new WaitForSeconds(1);
        print("async");
        ao = SceneManager.LoadSceneAsync(levelindex);
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            ProgressBar.value = ao.progress;
            if (ao.progress == 0.9f)
            {
                ao.allowSceneActivation = true;
            }
            print(ao.progress);
            yield return null;
        }
    }
    public void MoreGamesButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=BelrivoGames");
    }
    public void LikeButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.horrorgame");
    }
    /// <summary>
    /// SoundOff writes 1 and SoundOn writes 0, the same encoding Start reads. Each also pauses or
    /// resumes the AudioListener and swaps the two marker objects.
    /// </summary>
    public void SoundOff()
    {
        PlayerPrefs.SetInt("sound", 1);
        AudioListener.pause = true;
        SoundOnn.SetActive(false);
        SoundOfff.SetActive(true);
    }
    public void SoundOn()
    {
        PlayerPrefs.SetInt("sound", 0);
        AudioListener.pause = false;
        SoundOfff.SetActive(false);
        SoundOnn.SetActive(true);
    }

    /// <summary>
    /// Hides locks 0 through LevelsCleared−1. For example, LevelsCleared 2 hides elements 0 and 1;
    /// an unset key hides none.
    /// </summary>
    public void updateLevels()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("LevelsCleared"); i++)
        {
            LevelLocks[i].SetActive(false);
        }
    }
    /// <summary>
    /// Button 0, 1 or 2 becomes stored tier 1, 2 or 3 and engine level 0, 1 or 2, the mapping Start
    /// expects.
    /// </summary>
    public void SettingsButton(int button)
    {
        switch (button)
        {
            case 0:low.SetActive(true);
                medium.SetActive(false);
                high.SetActive(false);
                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("QualitySettings", 1);
                postProcessingCam.enabled = false;
                break;
            case 1:
                low.SetActive(false);
                medium.SetActive(true);
                high.SetActive(false);
                QualitySettings.SetQualityLevel(1);
                PlayerPrefs.SetInt("QualitySettings", 2);
                postProcessingCam.enabled = true;
                break;
            case 2:
                low.SetActive(false);
                medium.SetActive(false);
                high.SetActive(true);
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("QualitySettings", 3);
                postProcessingCam.enabled = true;
                break;
        }
    }
    /// <summary>
    /// For medium and high this also calls Bloom, AA and Vignette. Because those methods flip their
    /// state, a second call turns them off again: choosing medium and then high leaves bloom, AA
    /// and vignette off.
    /// </summary>
    public void FirstTimeQualityButtons(int button)
    {
        switch (button)
        {
            case 0:
                QualitySettings.SetQualityLevel(0);
                PlayerPrefs.SetInt("QualitySettings", 1);
                postProcessingCam.enabled = false;
                Low();
                break;
            case 1:
                QualitySettings.SetQualityLevel(1);
                PlayerPrefs.SetInt("QualitySettings", 2);
                postProcessingCam.enabled = true;
                Bloom();
                AA();
                Vignette();
                Medium();
                break;
            case 2:
                QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("QualitySettings", 3);
                postProcessingCam.enabled = true;
                Bloom();
                AA();
                Vignette();
                High();
                break;
        }
    }
    /// <summary>
    /// Low, Medium and High only swap the tier marker objects; they change no engine settings.
    /// </summary>
    public void Low()
    {
        low.SetActive(true);
        medium.SetActive(false);
        high.SetActive(false);
    }
    public void Medium()
    {
        medium.SetActive(true);
        high.SetActive(false);
        low.SetActive(false);
    }
    public void High()
    {
        high.SetActive(true);
        low.SetActive(false);
        medium.SetActive(false);
    }
    /// <summary>
    /// Each effect toggle works the same way. It flips its flag, writes 1 or 0 to its own key
    /// (Bloom, AO, SSR, AA, MB, vignette), sets the matching profile model's enabled, and shows or
    /// hides its marker button.
    /// </summary>
    public void Bloom()
    {
        bloom = !bloom;
        if (bloom)
        {
            PlayerPrefs.SetInt("Bloom", 1);
            postProcessingProfile.bloom.enabled = true;
            bloombutton.SetActive(true);
        }
        else
        {
            PlayerPrefs.SetInt("Bloom", 0);
            postProcessingProfile.bloom.enabled = false;
            bloombutton.SetActive(false);
        }
    }
    public void AO()
    {
        AmbientOclusion = !AmbientOclusion;
        if (AmbientOclusion)
        {
            PlayerPrefs.SetInt("AO", 1);
            postProcessingProfile.ambientOcclusion.enabled = true;
            AmbientOclusionbutton.SetActive(true);

        }
        else
        {
            PlayerPrefs.SetInt("AO", 0);
            postProcessingProfile.ambientOcclusion.enabled = false;
            AmbientOclusionbutton.SetActive(false);
        }
    }
    public void SSR()
    {
        screenSpaceReflection = !screenSpaceReflection;
        if (screenSpaceReflection)
        {
            PlayerPrefs.SetInt("SSR", 1);
            postProcessingProfile.screenSpaceReflection.enabled = true;
            screenSpaceReflectionbutton.SetActive(true);

        }
        else
        {
            PlayerPrefs.SetInt("SSR", 0);
            postProcessingProfile.screenSpaceReflection.enabled = false;
            screenSpaceReflectionbutton.SetActive(false);
        }
    }
    public void AA()
    {
        antialising = !antialising;
        if (antialising)
        {
            PlayerPrefs.SetInt("AA", 1);
            postProcessingProfile.antialiasing.enabled = true;
            antialisingbutton.SetActive(true);

        }
        else
        {
            PlayerPrefs.SetInt("AA", 0);
            postProcessingProfile.antialiasing.enabled = false;
            antialisingbutton.SetActive(false);
        }
    }
    public void MotionBlur()
    {
        motionBlur = !motionBlur;
        if (motionBlur)
        {
            PlayerPrefs.SetInt("MB", 1);
            postProcessingProfile.motionBlur.enabled = true;
            motionBlurbutton.SetActive(true);

        }
        else
        {
            PlayerPrefs.SetInt("MB", 0);
            postProcessingProfile.motionBlur.enabled = false;
            motionBlurbutton.SetActive(false);
        }
    }

    public void Vignette()
    {
        vignette = !vignette;
        if (vignette)
        {
            PlayerPrefs.SetInt("vignette", 1);
            postProcessingProfile.vignette.enabled = true;
            vignettebutton.SetActive(true);

        }
        else
        {
            PlayerPrefs.SetInt("vignette", 0);
            postProcessingProfile.vignette.enabled = false;
            vignettebutton.SetActive(false);
        }
    }

    /// <summary>
    /// GetInt returns 0 when the key is unset, so the first purchase stores 1.
    /// </summary>
    public void HealthCountPlusOne()
    {
        PlayerPrefs.SetInt("InfiniteHealth", PlayerPrefs.GetInt("InfiniteHealth") + 1);
        BoughtHealth.SetActive(true);
    }

    public void BulletCountPlusOne()
    {
        PlayerPrefs.SetInt("InfiniteBullets", PlayerPrefs.GetInt("InfiniteBullets") + 1);
        BoughtBullets.SetActive(true);
    }

    /// <summary>
    /// Adds 10 to the stored health count and shows the purchase marker.
    /// </summary>
    public void HealthCountPlusTen()
    {
        PlayerPrefs.SetInt("InfiniteHealth", PlayerPrefs.GetInt("InfiniteHealth") + 10);
        BoughtHealth.SetActive(true);

    }

    public void BulletCountPlusOTen()
    {
        PlayerPrefs.SetInt("InfiniteBullets", PlayerPrefs.GetInt("InfiniteBullets") + 10);
        BoughtBullets.SetActive(true);
    }

    /// <summary>
    /// Adds 99, not 90, to the stored count.
    /// </summary>
    public void HealthCountPlusNinety()
    {
        PlayerPrefs.SetInt("InfiniteHealth", PlayerPrefs.GetInt("InfiniteHealth") + 99);
        BoughtHealth.SetActive(true);

    }
    /// <summary>
    /// Adds 99 to the stored bullet count, like the health version.
    /// </summary>
    public void BulletCountPlusNinety()
    {
        PlayerPrefs.SetInt("InfiniteBullets", PlayerPrefs.GetInt("InfiniteBullets") + 99);
        BoughtBullets.SetActive(true);
    }
}
