// Stand-in for the engine's settings and services: PlayerPrefs (an in-memory store),
// QualitySettings, Cursor, Input (set by the host), Application (recorded: no browser or process
// exit here), Debug, and the attributes and enums the scripts name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index) => level = index;
		public static int GetQualityLevel() => level;
	}

	public enum CursorLockMode { None, Locked, Confined }

	public static class Cursor
	{
		public static CursorLockMode lockState;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	// What the player does, as the host sets it.
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<int> buttons = new HashSet<int>();
		static Touch[] touches = new Touch[0];

		public static bool touchSupported { get; set; }
		public static int touchCount => touches.Length;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
		public static bool GetMouseButton(int button) => buttons.Contains(button);
		public static Touch GetTouch(int index) => touches[index];

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;

		public static void SetMouseButton(int button, bool held)
		{
			if (held)
				buttons.Add(button);
			else
				buttons.Remove(button);
		}

		public static void SetTouches(params Touch[] current) => touches = current;

		internal static void Reset()
		{
			axes.Clear();
			buttons.Clear();
			touches = new Touch[0];
			touchSupported = false;
		}
	}

	public static class Application
	{
		// What the scripts asked of the platform, for the host to read.
		public static bool quitCalled { get; private set; }
		public static readonly List<string> openedURLs = new List<string>();

		public static void Quit() => quitCalled = true;
		public static void OpenURL(string url) => openedURLs.Add(url);

		internal static void Reset()
		{
			quitCalled = false;
			openedURLs.Clear();
		}
	}

	public static class Debug
	{
		// Every message logged, for the host to read.
		public static readonly List<string> messages = new List<string>();

		public static void Log(object message) => messages.Add(message?.ToString());
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public readonly string header;

		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The required type is ignored, so adding the script adds nothing else, unlike Unity,
		/// which adds the required component with it.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}
}
