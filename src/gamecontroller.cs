/*
 * Runs one level's session layer: it adds environment scenes, pauses the game, shows the game-over
 * and level-clear screens, reloads scenes with a progress bar, runs on-screen timers, sells two
 * limited cheat boosts for rewarded ads, and applies graphics and sound settings. Persistent state
 * lives in PlayerPrefs: cheat charge counts, the quality preset, effect toggles, the mute flag and
 * level progress, and several fields here mirror those keys. The pause and end screens freeze play
 * by setting Time.timeScale to 0 and pausing the AudioListener. Each button that resumes play or
 * loads a scene sets timeScale back to 1 first, because the loading coroutine and the cheat
 * countdowns run on scaled time. Ad results reach the game only through PlayerPrefs flags that
 * Update polls every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.PostProcessing;

/// <summary>
/// Expects the scene to hold an object named Player with a BlurOptimized image effect among its
/// children. WeaponCrosshair must have at least three entries, because the pause and end screens
/// index 0 to 2 directly.
/// </summary>
public class gamecontroller : MonoBehaviour
{
	#region variables
	/// <summary>
	/// Found by name in Start. The pause, game-over, level-clear and menu handlers all read its
	/// child blur effect, so none of them work before Start has run.
	/// </summary>
	GameObject Player;
	public float TimeLeft = 240f; //The level time has been set to 4 minutes

	public ReflectionProbe[] reflectionProbe;

	//Hide Cursor
	public HDK_FireWeapon[] WeaponCrosshair;

	public HDK_PlayerHealth Health;

	public GameObject[] HUDtoOFF;

	public GameObject[] HUDMiniMaptoOFF;

	public GameObject[] ObjectsToOff;

	//pause
	public GameObject pauseMenuPanel;
	public GameObject gameoverPanel;
	public GameObject LevelClearPanel;
	public GameObject bulletAdsPanel;
	public GameObject healthAdsPanel;
	public GameObject noAdsPanel;

	//text

	public Text levelClearPanelText;

	/// <summary>
	/// Handle of the scene load started by LoadlevelWithProgress; each new load replaces it.
	/// </summary>
	AsyncOperation ao;
	public GameObject LoadingScreen; //LoadingScreen

	public Slider ProgressBar;

	public Text text; //Level time UI

	public AudioSource Click;
	public AudioSource myAudioBack;

	public bool isLevel5;

    [Header("==============Cheat==============")]
    public GameObject Colt;
	public GameObject G36K;
	public GameObject Glock;
	public Text Cheattext;
	public Text HealthCheattext;
	public bool BulletCheatOnce; //BulletCheat 
	public bool HealthCheatOnce; //Health Cheat
	public float CheatTime = 60f; //Time after which bullet cheat will finish
	public float HealthCheatTime = 60f; //Time after which Health cheat will finish
	private bool GameOverOnTime = true;

	/// <summary>
	/// Working copies of the InfiniteBullets and InfiniteHealth PlayerPrefs counts. Each change
	/// writes the key first and then rereads it into the field, so the field and the key stay
	/// equal.
	/// </summary>
	public int BulletCheatCounter;
	public int HealthCheatCounter;

	public Text BulletCheatCounterText;
	public Text HealthCheatCounterText;

	/// <summary>
	/// Recomputed from the counters in every Update, so they can trail a counter change by one
	/// frame. The cheat methods read them to choose between spending a charge and opening the ad
	/// panel.
	/// </summary>
	public bool CanUseBulletCheat;
	public bool CanUseHealthCheat;

	public GameObject AdPanel; //ADPANEL BULLET

	public GameObject AdPanelhealth; //ADPANEL HEALTH

	public GameObject BulletCheatActvated;
	public GameObject HealthCheatActvated;

	public Text errorLine;
	public GameObject errorLinee; //ERROR_LINE

	public GameObject PPCamera;

	public GameObject IconCheatHealth; 
	public GameObject IconCheatBullet; //ICONS SHOWING CHEAT ARE ON/OFF

	public GameObject[] ObjectiveTexts;

	public Slider slider;

	public PostProcessingBehaviour[] postProcessingCam;
	public PostProcessingProfile postProcessingProfile;
	/// <summary>
	/// These toggle flags are not loaded from PlayerPrefs in this class, so they start false on
	/// each scene load. The first press of a toggle button therefore turns its effect on, whatever
	/// was saved.
	/// </summary>
	private bool bloom; //for turning on/off bloom
	private bool antialising; //for turning on/off Anti aliasing
	private bool screenSpaceReflection; //for turning on/off screen space reflection
	private bool AmbientOclusion; //for turning on/off Ambient Occlusion
	private bool motionBlur; //for turning on/off motion blur
	private bool vignette; //for turning on/off vignette
	private bool PostProcess; //PostProcessing on/off


	//Bloom obj to turn OFF
	public GameObject bloombutton;

	//Anti aliasing obj to turn OFF
	public GameObject antialisingbutton;

	//screen Space Reflection obj to turn OFF
	public GameObject screenSpaceReflectionbutton;

	//AmbientOclusion obj to turn OFF
	public GameObject AmbientOclusionbutton;

	//motionblur obj to turn OFF
	public GameObject motionBlurbutton;

	//Vignette obj to turn OFF
	public GameObject vignettebutton;

	//Graphics settings objs important for level loading later
	public GameObject low;
	public GameObject medium;
	public GameObject high;

	//AllGameObjects
	public GameObject AllGameObjects;

	//QualityPanel
	public GameObject QualityPanel;

	//Sound Off and On
	public GameObject SoundOfff;
	public GameObject SoundOnn;


	#endregion


	#region quality settings
	[Header("==============QUALITY SETTINGS=================")]
	[Header("LOW SETTINGS")]
	public GameObject[] ObjectsToDisableAtLowSettings;
	bool once;
	#endregion



	void Awake()
	{
		SceneManager.LoadScene ("HorrorEnvironment-2", LoadSceneMode.Additive);
		if(isLevel5)
		SceneManager.LoadScene ("St Alessandro", LoadSceneMode.Additive);
	}

	/// <summary>
	/// Start schedules this half a second after the level starts, so the probes render after the
	/// additive scenes from Awake have had frames to appear.
	/// </summary>
	void UpdateReflectionProbe()
	{
		if (reflectionProbe != null) {
			foreach (ReflectionProbe reflection in reflectionProbe) {
				reflection.RenderProbe ();
			}
		}
	}
	void Start ()
	{
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID",false);
		Invoke ("UpdateReflectionProbe", 0.5f);

		Player = GameObject.Find("Player");



		// GetInt returns 0 for a missing key. A new player therefore starts with zero charges of
		// each cheat, and the first press opens the ad panel.
		BulletCheatCounter = PlayerPrefs.GetInt ("InfiniteBullets");
		HealthCheatCounter = PlayerPrefs.GetInt ("InfiniteHealth");

		// Format "00" pads to two digits, so 5 shows as 05; values above 99 print in full.
		BulletCheatCounterText.text = BulletCheatCounter.ToString ("00");
		HealthCheatCounterText.text = HealthCheatCounter.ToString ("00");

		// The three weapon objects start hidden. BulletCheat still reaches their ammo through
		// GetComponent, which works on inactive objects.
		Colt.SetActive (false);
		Glock.SetActive (false);
		G36K.SetActive (false);

		// On the first launch the default 0.7 is written before it is read below, so the slider
		// shows 0.7 rather than GetFloat's default of 0.
		if (!PlayerPrefs.HasKey ("firstTime")) 
		{
			PlayerPrefs.SetInt ("firstTime", 1);
			PlayerPrefs.SetFloat ("SliderValue", 0.7f);

			
		}
		else {
			
		}
		slider.value = PlayerPrefs.GetFloat ("SliderValue");

		// Stored preset codes 1, 2 and 3 mean low, medium and high and map to Unity quality levels
		// 0, 1 and 2; SettingsButton writes the same codes. With no stored code (0), no branch
		// runs and the scene keeps its editor setup. Low and medium both hide
		// ObjectsToDisableAtLowSettings; only high shows them.
		if (PlayerPrefs.GetInt ("QualitySettings") == 1) {
			low.SetActive (true);
			medium.SetActive (false);
			high.SetActive (false);
			QualitySettings.SetQualityLevel (0);
			if (ObjectsToDisableAtLowSettings != null) {
				for (int i = 0, l = ObjectsToDisableAtLowSettings.Length; i < l; i++) {
					ObjectsToDisableAtLowSettings [i].SetActive (false);
				}
			}
		} else if (PlayerPrefs.GetInt ("QualitySettings") == 2) { 
			low.SetActive (false);
			medium.SetActive (true);
			high.SetActive (false);
			QualitySettings.SetQualityLevel (1);
			if (ObjectsToDisableAtLowSettings != null) {
				for (int i = 0, l = ObjectsToDisableAtLowSettings.Length; i < l; i++) {
					ObjectsToDisableAtLowSettings [i].SetActive (false);
				}
			}
		} else  if (PlayerPrefs.GetInt ("QualitySettings") == 3) {
			low.SetActive (false);
			medium.SetActive (false);
			high.SetActive (true);
			QualitySettings.SetQualityLevel (2);
			if (ObjectsToDisableAtLowSettings != null) {
				for (int i = 0, l = ObjectsToDisableAtLowSettings.Length; i < l; i++) {
					ObjectsToDisableAtLowSettings [i].SetActive (true);
				}
			}
		}
		// A stored sound value of 1 means muted: the listener is paused and the SoundOfff
		// indicator is shown.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			AudioListener.pause = true;
			SoundOnn.SetActive (false);
			SoundOfff.SetActive (true);
		} else {
			AudioListener.pause = false;
			SoundOfff.SetActive (false);
			SoundOnn.SetActive (true);
		}
		// Resets the clock in case the previous scene was left while it was frozen at 0.
		Time.timeScale = 1f;
	
		if(PlayerPrefs.GetInt("sound")==1){
			AudioListener.pause = true;
		}else{
			AudioListener.pause = false;
		}
	}

	/// <summary>
	/// Polls flags that the rewarded-ad callback leaves in PlayerPrefs. Each flag is cleared right
	/// after it is handled, so one finished video grants exactly one charge of each kind, and one
	/// failed ad opens the no-ads panel once.
	/// </summary>
	void Update ()
	{
		if(PlayerPrefs.GetInt("Healthfinished")==1)
		{
			HealthCountPlus ();
			PlayerPrefs.SetInt ("Healthfinished", 0);
		}
		if(PlayerPrefs.GetInt("Bulletfinished")==1)
		{
			BulletCountPlus ();
			PlayerPrefs.SetInt ("Bulletfinished", 0);
		}

		if (PlayerPrefs.GetInt ("adFailed") == 1) 
		{
			noAdsPanel.SetActive (true);
			PlayerPrefs.SetInt ("adFailed", 0);
		}

		// A negative count counts as zero, so the cheat stays blocked until ad rewards raise the
		// count above 0.
		if (BulletCheatCounter > 0) { 
			CanUseBulletCheat = true;
		} 
		else if (BulletCheatCounter <= 0) { 
			CanUseBulletCheat = false;
		}

		if (HealthCheatCounter > 0) {
			CanUseHealthCheat = true;
		}
		else if (HealthCheatCounter <= 0) {
			CanUseHealthCheat = false;
	}

	}
	/// <summary>
	/// Opens the pause menu. It shows an interstitial only when RemoveAdsPurchased is 0 and an ad
	/// is ready, then hides ObjectsToOff, mutes, blurs the player view, stops scaled time and hides
	/// the three crosshairs. PauseMenuButton case 0 undoes these steps.
	/// </summary>
	public void pause ()
	{
		if(PlayerPrefs.GetInt("RemoveAdsPurchased") == 0)
		{
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
		}


		foreach (GameObject gameobjects in ObjectsToOff) {
			gameobjects.SetActive (false);
		}

		AudioListener.pause = true;
		pauseMenuPanel.SetActive (true);
		Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = true;

		Time.timeScale = 0f;

		WeaponCrosshair [0].hideCursor = true;
		WeaponCrosshair [1].hideCursor = true;
		WeaponCrosshair [2].hideCursor = true;
	}
	/// <summary>
	/// Same freeze sequence as pause, but it shows the game-over panel; GameOverbutton is the way
	/// out.
	/// </summary>
	public void GameOver ()
	{
		if (PlayerPrefs.GetInt ("RemoveAdsPurchased") == 0) {
			if(Advertisement.IsReady ())
			{
				Advertisement.Show ();
			}
		}
		foreach (GameObject gameobjects in ObjectsToOff) {
			gameobjects.SetActive (false);
		}
		gameoverPanel.SetActive (true);
		Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = true;

		Time.timeScale = 0f;
		AudioListener.pause = true;
		WeaponCrosshair [0].hideCursor = true;
		WeaponCrosshair [1].hideCursor = true;
		WeaponCrosshair [2].hideCursor = true;
	}
	/// <summary>
	/// Same freeze sequence, showing the level-clear panel. LevelThree calls this after a
	/// three-second delay.
	/// </summary>
	public	void LevelClear ()
	{
		if (PlayerPrefs.GetInt ("RemoveAdsPurchased") == 0) {
			if(Advertisement.IsReady ())
			{
				Advertisement.Show ();
			}
		}
		print ("levelclear");
		// Progress only rises when this level's build index is above the stored count and its build
		// index plus one is below 7. The stored value goes up by one, not to the index. For example,
		// clearing build index 3 with LevelsCleared at 2 stores 3; replaying it stores nothing new.
		if(SceneManager.GetActiveScene().buildIndex > PlayerPrefs.GetInt("LevelsCleared") && (SceneManager.GetActiveScene().buildIndex + 1) < 7)
		PlayerPrefs.SetInt ("LevelsCleared", PlayerPrefs.GetInt ("LevelsCleared") + 1);
		foreach (GameObject gameobjects in ObjectsToOff) {
			gameobjects.SetActive (false);
		}
		LevelClearPanel.SetActive (true);
		Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = true;


		Time.timeScale = 0f;
		AudioListener.pause = true;
		WeaponCrosshair [0].hideCursor = true;
		WeaponCrosshair [1].hideCursor = true;
		WeaponCrosshair [2].hideCursor = true;
	}
	/// <summary>
	/// Button codes: 0 resumes, 1 reloads the current build index, 2 goes to build index 0, and 3
	/// only plays the click. Resume unpauses audio only when sound is not saved as muted, so a
	/// player who muted stays silent.
	/// </summary>
	public void PauseMenuButton (int button)
	{
		myAudioBack.Play ();
		switch (button) {
		case 0: 
			Time.timeScale = 1f;
			pauseMenuPanel.SetActive (false);

			Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = false;
			if(PlayerPrefs.GetInt("sound")!=1){
				AudioListener.pause = false;}
			foreach (GameObject gameobjects in ObjectsToOff) {
				gameobjects.SetActive (true);
			}
			break;
		case 1:
			// Scaled time must be back at 1 before the loading coroutine starts, because its
			// WaitForSeconds does not elapse while timeScale is 0.
			Time.timeScale = 1f;
			LoadingScreen.SetActive (true);
			Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = false;
			ProgressBar.gameObject.SetActive (true);
			StartCoroutine (LoadlevelWithProgress (SceneManager.GetActiveScene ().buildIndex));
			break;
		case 2:
			Time.timeScale = 1f;
			SceneManager.LoadScene ("MainMenu");
			LoadingScreen.SetActive (true);
			Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = false;
			ProgressBar.gameObject.SetActive (true);
			StartCoroutine (LoadlevelWithProgress (0));

			AudioListener.pause = false;

			break;
		case 3:
			break;
		}
	}
	/// <summary>
	/// Codes match PauseMenuButton: 1 retries the current build index and 2 loads index 0; 0 and 3
	/// only play the click sound.
	/// </summary>
	public void GameOverbutton (int button)
	{
		myAudioBack.Play ();
		switch (button) {
		case 0:
			break;
		case 1:
			Time.timeScale = 1f;
			LoadingScreen.SetActive (true);
			Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = false;
			ProgressBar.gameObject.SetActive (true);
			StartCoroutine (LoadlevelWithProgress (SceneManager.GetActiveScene ().buildIndex));
			AudioListener.pause = false;
			break;
		case 2:
			Time.timeScale = 1f;
			LoadingScreen.SetActive (true);
			Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = false;
			ProgressBar.gameObject.SetActive (true);
			StartCoroutine (LoadlevelWithProgress (0));
			AudioListener.pause = false;
			break;
		case 3:
			break;
		}
	}
	/// <summary>
	/// 0 loads the next build index, 1 replays this one and 2 loads index 0. Case 0 unpauses audio
	/// only when sound is not saved as muted; case 1 leaves the listener paused.
	/// </summary>
	public void LevelClearButton (int button)
	{
		myAudioBack.Play ();
		switch (button) {
		case 0: //NEXT LEVEL
			LevelClearPanel.SetActive (false);
			if(PlayerPrefs.GetInt("sound")!=1){
				AudioListener.pause = false;}
			Time.timeScale = 1f;
			LoadingScreen.SetActive (true);
			Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = false;
			ProgressBar.gameObject.SetActive (true);

			StartCoroutine (LoadlevelWithProgress (SceneManager.GetActiveScene ().buildIndex + 1));
			break;
		case 1:
			Time.timeScale = 1f;
			LoadingScreen.SetActive (true);
			Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = false;
			ProgressBar.gameObject.SetActive (true);
			StartCoroutine (LoadlevelWithProgress (SceneManager.GetActiveScene ().buildIndex));
			break;
		case 2:
			Time.timeScale = 1f;
			LoadingScreen.SetActive (true);
			Player.GetComponentInChildren<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = false;
			ProgressBar.gameObject.SetActive (true);
			StartCoroutine (LoadlevelWithProgress (0));
			AudioListener.pause = false;
			break;
		case 3:
			break;
		}
	}

	/// <summary>
	/// Waits one scaled second, then starts an async load with activation held back. While
	/// activation is held, Unity stops reporting progress at 0.9, so that value is the signal to
	/// let the scene switch, and isDone turns true only after activation. The bar therefore tops
	/// out at 0.9 before the new scene appears.
	/// </summary>
	IEnumerator LoadlevelWithProgress (int levelIndex)
	{
		yield return new WaitForSeconds (1f);
		ao = SceneManager.LoadSceneAsync (levelIndex);
		ao.allowSceneActivation = false;

		while (!ao.isDone) {
			ProgressBar.value = ao.progress;


			if (ao.progress == 0.9f) {
				ao.allowSceneActivation = true;
			}

			print (ao.progress);
			yield return null;
		}
	}

	/// <summary>
	/// Splits the seconds into whole minutes and rounded seconds, and folds a rounded 60 into the
	/// minutes. For example, 239.6 gives 3 minutes and round(59.6) = 60, shown as 04:00; 125 shows
	/// as 02:05.
	/// </summary>
	public void UpdateLevelTimer (float totalSeconds)
	{
		int minutes = Mathf.FloorToInt (totalSeconds / 60f);
		int seconds = Mathf.RoundToInt (totalSeconds % 60f);

		if (seconds == 60) {
			seconds = 0;
			minutes += 1;
		}

		text.text = "time " + minutes.ToString("00") + ":" + seconds.ToString("00");
	}

	/// <summary>
	/// Delayed level clear. WaitForSeconds follows scaled time, so pausing during the three seconds
	/// delays it.
	/// </summary>
	IEnumerator LevelThree ()
	{
		yield return new WaitForSeconds (3f);
		LevelClear ();
	}
	/// <summary>
	/// Saves the slider position under SliderValue, which Start reads on the next load, and sets
	/// timeScale back to 1.
	/// </summary>
	public void SliderButton()
	{
		PlayerPrefs.SetFloat ("SliderValue", slider.value);
		Time.timeScale = 1f;
	}
	/// <summary>
	/// Only freezes scaled time; unlike pause, it leaves audio, panels and crosshairs alone.
	/// </summary>
	public void time()
	{
		Time.timeScale = 0f;
	}
	/// <summary>
	/// Loads the MainMenu scene directly, without the loading screen or the progress bar.
	/// </summary>
	public void MissionComplete ()
	{
		
		myAudioBack.Play ();
		Time.timeScale = 1f;
		SceneManager.LoadScene ("MainMenu");
	}
	/// <summary>
	/// Spends one stored bullet charge: it sets all three weapons to 1000 rounds and starts the
	/// one-second countdown in cheattime. A second press while the cheat runs only shows a
	/// two-second error, and with no charges left it opens the bullet ad panel instead.
	/// </summary>
	public void BulletCheat ()
	{
		if (CanUseBulletCheat == true) { 
			if (BulletCheatOnce == false) { 
				Colt.GetComponent<HDK_FireWeapon> ().bulletsLeft = 1000;
				G36K.GetComponent<HDK_FireWeapon> ().bulletsLeft = 1000;
				Glock.GetComponent<HDK_FireWeapon> ().bulletsLeft = 1000;
				// InvokeRepeating follows scaled time, so the countdown halts while a menu holds
				// timeScale at 0.
				InvokeRepeating ("cheattime", 0.1f, 1f);
				BulletCheatOnce = true;
				// The charge leaves PlayerPrefs at once, so it is spent even if the level is left
				// before the countdown ends.
				PlayerPrefs.SetInt ("InfiniteBullets", PlayerPrefs.GetInt ("InfiniteBullets") - 1);
				BulletCheatCounter = PlayerPrefs.GetInt ("InfiniteBullets");
				BulletCheatCounterText.text = BulletCheatCounter.ToString ("00");
				BulletCheatActvated.SetActive (true);
			} else {
				errorLinee.SetActive (true);
				StartCoroutine (ErrorText ("YOU ARE ALREADY USING INFINITE BULLETS"));
				//tell the player that cheat already started
			}
		} else {
			AdPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Ticks once per second from the default of 60, so the first tick shows 59. The tick that
	/// brings the value to 0 sets each weapon to exactly 12 rounds, stops the repeat and resets
	/// CheatTime to 60, not to any inspector value.
	/// </summary>
	void cheattime()
	{
		CheatTime--;
		CheatTimeUpdate (CheatTime);
		if (CheatTime < 1f) {
			Colt.GetComponent<HDK_FireWeapon> ().bulletsLeft = 12;
			G36K.GetComponent<HDK_FireWeapon> ().bulletsLeft = 12;
			Glock.GetComponent<HDK_FireWeapon> ().bulletsLeft = 12;
			CancelInvoke ("cheattime");
			CheatTime = 60f;
			Cheattext.text = null;
			BulletCheatOnce = false;
			IconCheatBullet.SetActive (false);
		}
	}
	/// <summary>
	/// Same minute and second split as UpdateLevelTimer. It also shows the bullet cheat icon on
	/// every tick, so the icon stays on while the countdown runs.
	/// </summary>
	public void CheatTimeUpdate (float CheatSec)
	{
		int _cheatMinutes = Mathf.FloorToInt (CheatSec / 60f);
		int _cheatSec = Mathf.RoundToInt (CheatSec % 60f);

		if (_cheatSec == 60) {
			_cheatSec = 0;
			_cheatMinutes += 1;
		}
		IconCheatBullet.SetActive (true);
		Cheattext.text = "time " + _cheatMinutes.ToString ("00") + ":" + _cheatSec.ToString ("00");
	}
	/// <summary>
	/// Health version of CheatTimeUpdate, writing to HealthCheattext and the health icon.
	/// </summary>
	public void HealthCheatTimeUpdate (float CheatSec)
	{
		int _cheatMinutes = Mathf.FloorToInt (CheatSec / 60f);
		int _cheatSec     = Mathf.RoundToInt (CheatSec % 60f);

		if (_cheatSec == 60) {
			_cheatSec = 0;
			_cheatMinutes += 1;
		}
		IconCheatHealth.SetActive (true);
		HealthCheattext.text = "time " + _cheatMinutes.ToString ("00") + ":" + _cheatSec.ToString ("00");
	}
	/// <summary>
	/// Mirrors BulletCheat: it spends one InfiniteHealth charge and turns on Regeneration in the
	/// health component until healthcheattime reaches zero.
	/// </summary>
	public void HealthCheat ()
	{
		if (CanUseHealthCheat == true) {
			if (HealthCheatOnce == false) { 
				Health.Regeneration = true;
				InvokeRepeating ("healthcheattime", 0.1f, 1f);
				HealthCheatOnce = true;
				PlayerPrefs.SetInt ("InfiniteHealth", PlayerPrefs.GetInt ("InfiniteHealth") - 1);
				HealthCheatCounter = PlayerPrefs.GetInt ("InfiniteHealth");
				HealthCheatCounterText.text = HealthCheatCounter.ToString ("00");
				HealthCheatActvated.SetActive (true);
			} else {
				errorLinee.SetActive (true);
				StartCoroutine (ErrorText ("YOU ARE ALREADY USING INFINITE HEALTH"));
				//tell the player that  cheat already started
			}  
		} else {
			AdPanelhealth.SetActive (true);

		}
	}

	/// <summary>
	/// Same 60-tick countdown as cheattime; at zero it turns regeneration off and clears the label
	/// and the icon.
	/// </summary>
	void healthcheattime()
	{
		HealthCheatTime--;
		HealthCheatTimeUpdate (HealthCheatTime);
		if (HealthCheatTime < 1f) {
			Health.Regeneration = false;
			CancelInvoke ("healthcheattime");
			HealthCheatTime = 60f;
			HealthCheatOnce = false;
			HealthCheattext.text = null;
			IconCheatHealth.SetActive (false);
		}
	}
	/// <summary>
	/// Update calls this after a finished reward video: it closes the health ad panel and adds one
	/// stored charge. Update runs both this and BulletCountPlus for one video, so both ad panels
	/// close.
	/// </summary>
	public void HealthCountPlus()
	{
		healthAdsPanel.SetActive (false);
		PlayerPrefs.SetInt ("InfiniteHealth", PlayerPrefs.GetInt ("InfiniteHealth") + 1);
		HealthCheatCounter = PlayerPrefs.GetInt ("InfiniteHealth");
		HealthCheatCounterText.text = HealthCheatCounter.ToString ("00");
	}
	/// <summary>
	/// Bullet version of HealthCountPlus.
	/// </summary>
	public void BulletCountPlus()
	{
		bulletAdsPanel.SetActive (false);
		PlayerPrefs.SetInt ("InfiniteBullets", PlayerPrefs.GetInt ("InfiniteBullets") + 1);
		BulletCheatCounter = PlayerPrefs.GetInt ("InfiniteBullets");
		BulletCheatCounterText.text = BulletCheatCounter.ToString ("00");
	}

	/// <summary>
	/// Shows the rewardedVideo placement only when Advertisement.IsReady reports ready. Otherwise
	/// nothing happens and no flag is set, so no panel opens.
	/// </summary>
	public void UnityRewardVideo()
	{
		if (Advertisement.IsReady ()) {
			Advertisement.Show ("rewardedVideo", new ShowOptions()
				{
					resultCallback = (result) =>

				{
					// A finished video sets both flags, so Update grants one health charge and one
					// bullet charge whichever button started the ad. Skipped and failed results
					// grant nothing; a failed one sets adFailed, so Update opens the no-ads panel.
					switch (result) {
					case ShowResult.Finished:
						PlayerPrefs.SetInt ("Healthfinished", 1);
						PlayerPrefs.SetInt ("Bulletfinished", 1);
						break;
					case ShowResult.Skipped:
						break;
					case ShowResult.Failed:
						PlayerPrefs.SetInt ("adFailed", 1);
						break;
					}
				}

			});
		}
	}
	public void healthCountRewardAd()
	{
		PlayerPrefs.SetInt ("HealthAd", 1); 
		UnityRewardVideo ();
	}
	public void BulletCountRewardAd()
	{
		PlayerPrefs.SetInt ("BulletAd", 1);
		UnityRewardVideo ();
	}
	/// <summary>
	/// Applies a preset: 0 low, 1 medium, 2 high. Each sets the Unity quality level, the 1 to 3
	/// code that Start reads, and the bloom, antialiasing, motion blur and vignette switches with
	/// their prefs and indicators. Low turns all four off, medium keeps bloom and antialiasing, and
	/// high turns all four on; ambient occlusion and screen-space reflection stay as they were.
	/// </summary>
	public void SettingsButton(int button)
	{
		myAudioBack.Play ();

		switch (button) {
		case 0:
			low.SetActive (true);
			medium.SetActive (false);
			high.SetActive (false);
			QualitySettings.SetQualityLevel (0);
			PlayerPrefs.SetInt ("QualitySettings", 1);

			bloom = false;
			PlayerPrefs.SetInt ("Bloom", 0);
			// These writes go to the shared profile asset, so every camera that uses
			// postProcessingProfile changes together.
			postProcessingProfile.bloom.enabled = false;
			bloombutton.SetActive (false);

			antialising = false;
			PlayerPrefs.SetInt ("AA", 0);
			postProcessingProfile.antialiasing.enabled = false;
			antialisingbutton.SetActive (false);

			motionBlur = false;
			PlayerPrefs.SetInt ("MB", 0);
			postProcessingProfile.motionBlur.enabled = false;
			motionBlurbutton.SetActive (false);

			vignette = false;
			PlayerPrefs.SetInt ("vignette", 0);
			postProcessingProfile.vignette.enabled = false;
			vignettebutton.SetActive (false);
			break;
		case 1:
			low.SetActive (false);
			medium.SetActive (true);
			high.SetActive (false);
			QualitySettings.SetQualityLevel (1);
			PlayerPrefs.SetInt ("QualitySettings", 2);

			bloom = true;
			PlayerPrefs.SetInt ("Bloom", 1);
			postProcessingProfile.bloom.enabled = true;
			bloombutton.SetActive (true);

			antialising = true;
			PlayerPrefs.SetInt ("AA", 1);
			postProcessingProfile.antialiasing.enabled = true;
			antialisingbutton.SetActive (true);

			motionBlur = false;
			PlayerPrefs.SetInt ("MB", 0);
			postProcessingProfile.motionBlur.enabled = false;
			motionBlurbutton.SetActive (false);

			vignette = false;
			PlayerPrefs.SetInt ("vignette", 0);
			postProcessingProfile.vignette.enabled = false;
			vignettebutton.SetActive (false);
			break;
		case 2:
			low.SetActive (false);
			medium.SetActive (false);
			high.SetActive (true);
			QualitySettings.SetQualityLevel (2);
			PlayerPrefs.SetInt ("QualitySettings", 3);

			bloom = true;
			PlayerPrefs.SetInt ("Bloom", 1);
			postProcessingProfile.bloom.enabled = true;
			bloombutton.SetActive (true);

			antialising = true;
			PlayerPrefs.SetInt ("AA", 1);
			postProcessingProfile.antialiasing.enabled = true;
			antialisingbutton.SetActive (true);

			motionBlur = true;
			PlayerPrefs.SetInt ("MB", 1);
			postProcessingProfile.motionBlur.enabled = true;
			motionBlurbutton.SetActive (true);

			vignette = true;
			PlayerPrefs.SetInt ("vignette", 1);
			postProcessingProfile.vignette.enabled = true;
			vignettebutton.SetActive (true);
			break;
		}
	}
	/// <summary>
	/// Only moves the indicator to low and turns bloom off; unlike SettingsButton, it changes
	/// neither the Unity quality level nor the saved preset code.
	/// </summary>
	public void Low()
	{
		low.SetActive (true);
		medium.SetActive (false);
		high.SetActive (false);

		bloom = false;
		PlayerPrefs.SetInt ("Bloom", 0);
		postProcessingProfile.bloom.enabled = false;
	}
	/// <summary>
	/// Medium and High only switch the indicator objects; they change no quality level, effect or
	/// pref.
	/// </summary>
	public void Medium()
	{
		medium.SetActive (true);
		high.SetActive (false);
		low.SetActive (false);
	}
	public void High()
	{
		high.SetActive (true);
		low.SetActive (false);
		medium.SetActive (false);
	}
	/// <summary>
	/// Flips the flag, then sets the pref, the profile switch and the indicator object to match.
	/// AO, SSR, AA, MotionBlur and Vignette follow the same pattern with their own keys.
	/// </summary>
	public void Bloom()
	{
		myAudioBack.Play ();
		bloom = !bloom;
		if (bloom) {
			PlayerPrefs.SetInt ("Bloom", 1);
			postProcessingProfile.bloom.enabled = true;
			bloombutton.SetActive (true);
		} else {
			PlayerPrefs.SetInt ("Bloom", 0);
			postProcessingProfile.bloom.enabled = false;
			bloombutton.SetActive (false);
		}
	}
	public void AO()
	{
		myAudioBack.Play ();
		AmbientOclusion = !AmbientOclusion;
		if (AmbientOclusion) {
			PlayerPrefs.SetInt ("AO", 1);
			postProcessingProfile.ambientOcclusion.enabled = true;
			AmbientOclusionbutton.SetActive (true);
		} else {
			PlayerPrefs.SetInt ("AO", 0);
			postProcessingProfile.ambientOcclusion.enabled = false;
			AmbientOclusionbutton.SetActive (false);
		}
	}
	public void SSR()
	{
		myAudioBack.Play ();
		screenSpaceReflection = !screenSpaceReflection;
		if (screenSpaceReflection) {
			PlayerPrefs.SetInt ("SSR", 1);
			postProcessingProfile.screenSpaceReflection.enabled = true;
			screenSpaceReflectionbutton.SetActive (true);
		} else {
			PlayerPrefs.SetInt ("SSR", 0);
			postProcessingProfile.screenSpaceReflection.enabled = false;
			screenSpaceReflectionbutton.SetActive (false);
		}
	}
	public void AA()
	{
		myAudioBack.Play ();
		antialising = !antialising;
		if (antialising) {
			PlayerPrefs.SetInt ("AA", 1);
			postProcessingProfile.antialiasing.enabled = true;
			antialisingbutton.SetActive (true);
		} else {
			PlayerPrefs.SetInt ("AA", 0);
			postProcessingProfile.antialiasing.enabled = false;
			antialisingbutton.SetActive (false);
		}
	}
	public void MotionBlur()
	{
		myAudioBack.Play ();
		motionBlur = !motionBlur;
		if (motionBlur) {
			PlayerPrefs.SetInt ("MB", 1);
			postProcessingProfile.motionBlur.enabled = true;
			motionBlurbutton.SetActive (true);
		} else {
			PlayerPrefs.SetInt ("MB", 0);
			postProcessingProfile.motionBlur.enabled = false;
			motionBlurbutton.SetActive (false);
		}
	}
	public void Vignette()
	{
		myAudioBack.Play ();
		vignette = !vignette;
		if (vignette) {
			PlayerPrefs.SetInt ("vignette", 1);
			postProcessingProfile.vignette.enabled = true;
			vignettebutton.SetActive (true);
		} else {
			PlayerPrefs.SetInt ("vignette", 0);
			postProcessingProfile.vignette.enabled = false;
			vignettebutton.SetActive (false);
		}
	}
	/// <summary>
	/// Saves 1 under sound, so Start and the resume buttons keep the listener paused; SoundOn saves
	/// 0.
	/// </summary>
	public void SoundOff()
	{
		myAudioBack.Play ();
		PlayerPrefs.SetInt ("sound", 1);
		AudioListener.pause = true;
		SoundOnn.SetActive (false);
		SoundOfff.SetActive (true);
	}
	public void SoundOn()
	{
		myAudioBack.Play ();
		PlayerPrefs.SetInt ("sound", 0);
		AudioListener.pause = false;
		SoundOfff.SetActive (false);
		SoundOnn.SetActive (true);
	}
	/// <summary>
	/// Switches only the PostProcessingBehaviour on PPCamera; the postProcessingCam array is not
	/// used here. The flag starts false, so the first call enables the component.
	/// </summary>
	public void PostProcesson ()
	{
		PostProcess = !PostProcess;
		if (PostProcess == false) { 
			PPCamera.GetComponent<PostProcessingBehaviour> ().enabled = false;
		} else {
			PPCamera.GetComponent<PostProcessingBehaviour> ().enabled = true;
		}
	}

	/// <summary>
	/// HideGunCurser and AllgunsHideCursor set the same three flags, and ShowGunCurser and
	/// AllgunshowCursor clear them.
	/// </summary>
	public void HideGunCurser()
	{
		WeaponCrosshair[0].hideCursor = true;
		WeaponCrosshair[1].hideCursor = true;
		WeaponCrosshair[2].hideCursor = true;
	}
	public void ShowGunCurser()
	{
		WeaponCrosshair[0].hideCursor = false;
		WeaponCrosshair[1].hideCursor = false;
		WeaponCrosshair[2].hideCursor = false;
	}
	/// <summary>
	/// Shows the message at full opacity through the CanvasGroup on the label's object and hides it
	/// after two scaled seconds, so errorLine needs a CanvasGroup.
	/// </summary>
	IEnumerator ErrorText (string error)
	{
		errorLine.text = error;
		errorLine.gameObject.GetComponent<CanvasGroup> ().alpha = 1;
		yield return new WaitForSeconds (2f);
		errorLine.gameObject.GetComponent<CanvasGroup> ().alpha = 0;
	}
	public void AllgunsHideCursor()
	{
		WeaponCrosshair[0].hideCursor = true;
		WeaponCrosshair[1].hideCursor = true;
		WeaponCrosshair[2].hideCursor = true;
	}
	public void AllgunshowCursor()
	{
		WeaponCrosshair[0].hideCursor = false;
		WeaponCrosshair[1].hideCursor = false;
		WeaponCrosshair[2].hideCursor = false;
	}
}
