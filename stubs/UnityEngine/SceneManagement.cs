// Stand-in for UnityEngine.SceneManagement and AsyncOperation. There are no scene files: the host
// sets the build list and builds each scene's objects when sceneLoaded is raised. Loads and
// unloads take effect at the end of the frame.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal System.Action finish;

		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool isLoaded { get; internal set; }
	}

	public static class SceneManager
	{
		static readonly List<string> buildList = new List<string>();
		static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
		static readonly HashSet<string> loaded = new HashSet<string>();
		static string active, loading;

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		// The host's part: the scenes of the build, the first of them loaded and active.
		public static void SetBuildList(params string[] sceneNames)
		{
			buildList.Clear();
			buildList.AddRange(sceneNames);
			active = sceneNames[0];
			loaded.Add(active);
		}

		internal static string sceneForNewObjects => loading ?? active;

		public static Scene GetActiveScene() => Named(active);

		public static Scene GetSceneByName(string name) => Named(name);

		static Scene Named(string name) => new Scene { name = name, buildIndex = buildList.IndexOf(name), isLoaded = loaded.Contains(name) };

		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Queue(() => Load(sceneName, mode)).progress = 0.9f;
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(buildList[sceneBuildIndex], LoadSceneMode.Single);

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Queue(() => Load(sceneName, mode));

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			return Queue(() =>
			{
				loaded.Remove(sceneName);
				foreach (GameObject go in GameObject.all.Where(g => g.scene == sceneName).ToArray())
					go.DestroyTree();
			});
		}

		static AsyncOperation Queue(System.Action finish)
		{
			AsyncOperation op = new AsyncOperation { finish = finish };
			pending.Add(op);
			return op;
		}

		// Single mode destroys every object not kept by DontDestroyOnLoad and makes the scene
		// active; additive mode adds it.
		static void Load(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null && !g.Kept).ToArray())
					go.DestroyTree();
				active = sceneName;
				loaded.Clear();
			}
			loaded.Add(sceneName);
			loading = sceneName;
			try
			{
				sceneLoaded?.Invoke(Named(sceneName), mode);
			}
			finally
			{
				loading = null;
			}
		}

		// An operation's progress climbs frame by frame and holds at exactly 0.9 until its
		// activation is allowed; then it takes effect and is done.
		internal static void EndOfFrame()
		{
			for (int i = 0; i < pending.Count; i++)
			{
				AsyncOperation op = pending[i];
				if (op.progress < 0.9f)
					op.progress = Mathf.Min(0.9f, op.progress + 0.3f);
				else if (op.allowSceneActivation)
				{
					pending.RemoveAt(i--);
					op.finish();
					op.progress = 1f;
					op.isDone = true;
				}
			}
		}

		internal static void Reset()
		{
			buildList.Clear();
			pending.Clear();
			loaded.Clear();
			active = loading = null;
			sceneLoaded = null;
		}
	}
}
