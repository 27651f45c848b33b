// The host's part, as the engine does it when it loads a scene: builds the scenes' objects from the
// game's real classes and wires their inspector fields. Scenes themselves are not written.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.PostProcessing;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;
using Object = UnityEngine.Object;

public static class Host
{
	public static readonly string[] BuildList = { "MainMenu", "Level1", "Level2", "HorrorEnvironment-2", "St Alessandro" };

	// A new object holding the other components and the script, whose fields are wired and then
	// set by setup before the object wakes (Awake, OnEnable).
	public static T Build<T>(string name, Action<T> setup = null, params Type[] others) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		foreach (Type type in others)
			go.AddComponent(type);
		T script = Wire(go.AddComponent<T>());
		setup?.Invoke(script);
		go.SetActive(true);
		return script;
	}

	// Gives each empty reference field what a scene would hold: an inactive object of its own,
	// named after the field and holding the component the field names, or a new asset.
	public static T Wire<T>(T script) where T : Component
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type type = f.FieldType;
			if (!typeof(Object).IsAssignableFrom(type) || (Object)f.GetValue(script))
				continue;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = new GameObject(f.Name);
				go.SetActive(false);
				f.SetValue(script, type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.AddComponent(type));
			}
			else
				f.SetValue(script, Activator.CreateInstance(type));
		}
		return script;
	}

	public static Transform Point(Vector3 position)
	{
		Transform point = new GameObject("Point").transform;
		point.position = position;
		return point;
	}

	// The player tagged Player, with its health, camera shake and the main camera as first child.
	public static GameObject BuildPlayer(Vector3 position)
	{
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.transform.position = position;
		player.AddComponent<BoxCollider>();
		player.AddComponent<HDK_PlayerHealth>();
		player.AddComponent<HDK_CameraShake>();
		GameObject eyes = new GameObject("Camera") { tag = "MainCamera" };
		eyes.transform.SetParent(player.transform, false);
		eyes.AddComponent<Camera>();
		eyes.AddComponent<BlurOptimized>().enabled = false;
		eyes.AddComponent<PostProcessingBehaviour>();
		return player;
	}

	// The level's raycast manager with its twenty objective texts, all off.
	public static HDK_RaycastManager BuildObjectives()
	{
		HDK_RaycastManager manager = new GameObject("RaycastManager").AddComponent<HDK_RaycastManager>();
		manager.objective = Enumerable.Range(0, 20).Select(i => new GameObject("Objective " + i)).ToArray();
		foreach (GameObject text in manager.objective)
			text.SetActive(false);
		return manager;
	}

	public static MainMenuScript BuildMainMenu()
	{
		return Build<MainMenuScript>("MainMenuScript", m => m.LevelLocks = Enumerable.Range(1, 6).Select(i => new GameObject("Lock " + i)).ToArray());
	}

	// A level: the player, the objectives and the gamecontroller with its panels, texts, slider
	// and three guns.
	public static gamecontroller BuildLevel(bool isLevel5 = false)
	{
		HDK_PlayerHealth health = BuildPlayer(Vector3.zero).GetComponent<HDK_PlayerHealth>();
		BuildObjectives();
		return Build<gamecontroller>("gamecontroller", gc =>
		{
			gc.isLevel5 = isLevel5;
			gc.Health = health;
			gc.PPCamera.AddComponent<PostProcessingBehaviour>();
			gc.errorLine.gameObject.AddComponent<CanvasGroup>();
			gc.WeaponCrosshair = new[] { gc.Colt, gc.G36K, gc.Glock }.Select(gun => gun.AddComponent<HDK_FireWeapon>()).ToArray();
			gc.ObjectsToOff = new[] { new GameObject("HUD") };
			gc.ObjectsToDisableAtLowSettings = new[] { new GameObject("Grass") };
			gc.reflectionProbe = new[] { new GameObject("Probe").AddComponent<ReflectionProbe>() };
		});
	}

	// An agent with an animator and a voice, its hit box as first child.
	public static T BuildActor<T>(string name, Vector3 position, Action<T> setup = null) where T : Component
	{
		return Build<T>(name, actor =>
		{
			actor.transform.position = position;
			new GameObject("Body").AddComponent<CapsuleCollider>().transform.SetParent(actor.transform, false);
			setup?.Invoke(actor);
		}, typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource));
	}

	public static WildAnimalsAIWolf BuildWolf(Vector3 position, params Vector3[] patrol)
	{
		return BuildActor<WildAnimalsAIWolf>("Wolf", position, w =>
		{
			w.WalkPoints = patrol.Select(Point).ToArray();
			w.NavSpeed = 3f;
			w.CurrentHealth = 100;
			w.MaxHealth = 100f;
			w.AttackDamage = 10f;
			w.IfChase = true;
			w.Chase.clip = new AudioClip();
		});
	}
}
