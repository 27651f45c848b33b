// Stand-in for the engine's player loop, Time, Invoke timers and coroutines. Engine is the host's
// side of the stand-in: Frame advances one frame, Reset empties the world between runs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction { }

	public static class Engine
	{
		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public float due, repeat;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeAt;
			public int frame;
		}

		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Routine> routines = new List<Routine>();

		// Empties the world and every engine setting, as a fresh start of the game.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				go.DestroyTree();
			timers.Clear();
			routines.Clear();
			Time.time = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			PlayerPrefs.DeleteAll();
			QualitySettings.SetQualityLevel(0);
			AudioListener.pause = false;
			Cursor.lockState = CursorLockMode.None;
			Input.Reset();
			Application.Reset();
			Debug.messages.Clear();
			GUI.drawn.Clear();
			RenderSettings.skybox = new Material();
			SceneManager.Reset();
			Advertisement.Reset();
		}

		// One frame: Start, Update, the agents' moves, LateUpdate, OnAnimatorIK, OnGUI, then due
		// Invoke calls and coroutines, then the scene loads asked for during the frame.
		public static void Frame(float deltaTime = 1f / 60f)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Behaviour[] behaviours = GameObject.all.SelectMany(g => g.components.OfType<Behaviour>()).ToArray();
			foreach (Behaviour b in behaviours)
				if (!b.started && b.Runs)
				{
					b.started = true;
					b.Call("Start");
				}
			Send(behaviours, "Update");
			foreach (Behaviour b in behaviours)
				if (b.Runs)
					b.Tick();
			Send(behaviours, "LateUpdate");
			Send(behaviours, "OnAnimatorIK");
			GUI.drawn.Clear();
			Send(behaviours, "OnGUI");
			RunTimers();
			RunRoutines();
			SceneManager.EndOfFrame();
		}

		// Runs frames for the given seconds of unscaled time.
		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			for (float t = 0f; t < seconds; t += deltaTime)
				Frame(deltaTime);
		}

		static void Send(Behaviour[] behaviours, string message)
		{
			foreach (Behaviour b in behaviours)
				if (b.started && b.Runs)
					b.Call(message);
		}

		internal static void AddTimer(MonoBehaviour owner, string method, float time, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void CancelTimers(MonoBehaviour owner, string method)
		{
			timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));
		}

		static void RunTimers()
		{
			foreach (Timer t in timers.OrderBy(t => t.due).ToArray())
			{
				if (!timers.Contains(t) || t.due > Time.time)
					continue;
				if (t.owner.destroyed || t.repeat < 0f)
					timers.Remove(t);
				else
					t.due += t.repeat;
				if (!t.owner.destroyed)
					t.owner.Call(t.method);
			}
		}

		// The routine runs to its first yield at once; null waits a frame, WaitForSeconds that
		// long in scaled time. A routine ends with its object's destruction or deactivation.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r))
				routines.Add(r);
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			if (!r.body.MoveNext())
				return false;
			r.frame = Time.frameCount;
			r.wakeAt = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (Time.frameCount > r.frame && Time.time >= r.wakeAt && !Step(r))
					routines.Remove(r);
			}
		}
	}
}
