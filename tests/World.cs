using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, with the start's build list.
public abstract class World
{
	protected World()
	{
		Engine.Reset();
		SceneManager.SetBuildList(Host.BuildList);
	}

	protected static Collider Player(float x = 0f, float z = 0f) => Host.BuildPlayer(new Vector3(x, 0f, z)).GetComponent<Collider>();

	// The engine's trigger messages, delivered to the trigger's object.
	protected static void Enter(Component trigger, Collider other) => trigger.gameObject.SendMessage("OnTriggerEnter", other);
	protected static void Exit(Component trigger, Collider other) => trigger.gameObject.SendMessage("OnTriggerExit", other);

	protected static void Run(float seconds) => Engine.Run(seconds);

	// Level1 loaded and active, its gamecontroller built and started.
	protected static gamecontroller Level()
	{
		SceneManager.LoadScene("Level1");
		Engine.Frame();
		gamecontroller level = Host.BuildLevel();
		Engine.Frame();
		return level;
	}
}
