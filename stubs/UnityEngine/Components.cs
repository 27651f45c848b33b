// Stand-in for the engine's built-in components and assets (Collider, Camera, Animator,
// AudioSource, Renderer, Material, ...) and for Physics.Raycast. Nothing is rendered or simulated:
// each keeps what the scripts set on it, and a collider is a box around its transform.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;

		// Distance along the ray to this box, whose centre is the transform's position.
		internal bool Intersect(Ray ray, out float distance)
		{
			Vector3 min = transform.position - size * 0.5f, max = transform.position + size * 0.5f;
			float near = 0f, far = float.MaxValue;
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Math.Abs(d) < 1e-9f)
				{
					if (o < min[i] || o > max[i])
						return false;
					continue;
				}
				float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return false;
			}
			distance = near;
			return true;
		}
	}

	public class BoxCollider : Collider { }

	public class CapsuleCollider : Collider { }

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, Mathf.Infinity);

		// The nearest enabled collider of an active object that the ray meets.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			bool hit = false;
			foreach (Collider c in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()))
				if (c.enabled && c.Intersect(ray, out float d) && d <= maxDistance && (!hit || d < hitInfo.distance))
				{
					hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c };
					hit = true;
				}
			return hit;
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public class Camera : Behaviour
	{
		// The enabled camera of the active object tagged MainCamera.
		public static Camera main => GameObject.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		// A pinhole projection with a 90 degree vertical view through the screen's centre.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float half = Screen.height / 2f;
			Vector3 direction = Vector3.forward + Vector3.right * ((position.x - Screen.width / 2f) / half) + Vector3.up * ((position.y - half) / half);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}

	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<AvatarIKGoal, float> positionWeights = new Dictionary<AvatarIKGoal, float>();
		readonly Dictionary<AvatarIKGoal, float> rotationWeights = new Dictionary<AvatarIKGoal, float>();
		readonly Dictionary<AvatarIKGoal, Vector3> positions = new Dictionary<AvatarIKGoal, Vector3>();

		// The state last played and the triggers set, for the host to read.
		public string playedState { get; private set; }
		public readonly List<string> triggers = new List<string>();
		public float lookAtWeight { get; private set; }
		public Vector3 lookAtPosition { get; private set; }

		public void Play(string stateName) => playedState = stateName;
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
		public void SetTrigger(string name) => triggers.Add(name);
		public void SetLookAtWeight(float weight) => lookAtWeight = weight;
		public void SetLookAtPosition(Vector3 lookAtPosition) => this.lookAtPosition = lookAtPosition;
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) => positionWeights[goal] = value;
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) => rotationWeights[goal] = value;
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => positions[goal] = goalPosition;
		public float GetIKPositionWeight(AvatarIKGoal goal) => positionWeights.TryGetValue(goal, out float w) ? w : 0f;
		public float GetIKRotationWeight(AvatarIKGoal goal) => rotationWeights.TryGetValue(goal, out float w) ? w : 0f;
		public Vector3 GetIKPosition(AvatarIKGoal goal) => positions.TryGetValue(goal, out Vector3 p) ? p : Vector3.zero;
	}

	public class AudioClip : Object
	{
		// Seconds; the stand-in's clips have no samples.
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		float playingUntil = -1f;

		public AudioClip clip;
		public float volume = 1f;
		// Every clip started on this source, in order, for the host to read.
		public List<AudioClip> played = new List<AudioClip>();

		public bool isPlaying => Time.time < playingUntil;

		public void Play() => Begin(clip);
		public void PlayOneShot(AudioClip clip) => Begin(clip);
		public void Stop() => playingUntil = -1f;

		void Begin(AudioClip started)
		{
			if (started == null)
				return;
			played.Add(started);
			playingUntil = Math.Max(playingUntil, Time.time + started.length);
		}

		internal override Component Clone()
		{
			AudioSource copy = (AudioSource)base.Clone();
			copy.played = new List<AudioClip>();
			return copy;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Vector2 mainTextureOffset;

		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;
		public void SetColor(string name, Color value) => colors[name] = value;
		public Color GetColor(string name) => colors.TryGetValue(name, out Color value) ? value : default(Color);
	}

	public class Renderer : Component
	{
		Material own;

		// This renderer's own material.
		public Material material
		{
			get => own ?? (own = new Material());
			set => own = value;
		}
	}

	public class MeshRenderer : Renderer { }

	public static class RenderSettings
	{
		public static Material skybox = new Material();
	}

	public class ReflectionProbe : Behaviour
	{
		// How often the probe was rendered, for the host to read.
		public int timesRendered { get; private set; }

		public int RenderProbe() => ++timesRendered;
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public static class GUI
	{
		// The textures drawn in this frame's OnGUI, for the host to read.
		public static readonly List<Texture> drawn = new List<Texture>();

		public static void DrawTexture(Rect position, Texture image) => drawn.Add(image);
	}
}
