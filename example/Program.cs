// The start: the host's part and no more. It sets the build list, builds the main menu, presses a
// quality preset and a level as a player would, builds the level when it loads, walks the player
// toward a patrolling wolf, and prints what the game's scripts did.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		SceneManager.SetBuildList(Host.BuildList);
		gamecontroller level = null;
		WildAnimalsAIWolf wolf = null;
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			Console.WriteLine($"scene loaded: {scene.name} ({mode})");
			if (scene.name == "Level1")
			{
				level = Host.BuildLevel();
				wolf = Host.BuildWolf(new Vector3(0f, 0f, 30f), new Vector3(0f, 0f, 24f), new Vector3(12f, 0f, 30f));
			}
		};

		MainMenuScript menu = Host.BuildMainMenu();
		Engine.Frame();
		menu.SettingsButton(2);
		Console.WriteLine($"quality preset high: quality level {QualitySettings.GetQualityLevel()}, post-processing {menu.postProcessingCam.enabled}");

		menu.LevelButton(1);
		Console.WriteLine($"loading screen shown: {menu.LoadingScreen.activeSelf}");
		Slider bar = menu.ProgressBar;
		List<float> values = new List<float>();
		while (level == null)
		{
			Engine.Frame();
			if (!values.Contains(bar.value))
				values.Add(bar.value);
		}
		Console.WriteLine($"loading bar: {string.Join(", ", values)}");
		Console.WriteLine($"active scene: {SceneManager.GetActiveScene().name} (build index {SceneManager.GetActiveScene().buildIndex})");

		Engine.Frame();
		Console.WriteLine($"level quality level {QualitySettings.GetQualityLevel()}, slider {level.slider.value}, time scale {Time.timeScale}");
		Console.WriteLine($"charges: bullets {level.BulletCheatCounterText.text}, health {level.HealthCheatCounterText.text}");

		GameObject player = GameObject.Find("Player");
		HDK_PlayerHealth health = player.GetComponent<HDK_PlayerHealth>();
		Animator animator = wolf.GetComponent<Animator>();
		string[] flags = { "isIdle", "isWalk", "isRun", "isAttack" };
		for (int second = 1; second <= 20; second++)
		{
			// The player stands for eight seconds, then walks toward the wolf.
			for (int frame = 0; frame < 60; frame++)
			{
				if (second > 8 && Vector3.Distance(player.transform.position, wolf.transform.position) > 1.5f)
					player.transform.position += (wolf.transform.position - player.transform.position).normalized * (3f / 60f);
				Engine.Frame();
			}
			// The bite's end is an event of the wolf's attack clip, which the engine's animator sends.
			if (animator.GetBool("isAttack"))
				wolf.gameObject.SendMessage("EndAttack");
			string state = string.Join(" ", flags.Where(animator.GetBool));
			Console.WriteLine($"t={Time.time,5:F1}s wolf at {wolf.transform.position} [{state}], player at {player.transform.position}, health {health.health}");
		}
	}
}
