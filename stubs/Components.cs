// Stand-in for the engine's built-in components (bodies, colliders, camera, sound, animation, renderers):
// a plain replacement written for this project, not the engine itself. They hold the state that scripts set
// and read; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public enum WrapMode { Once, Loop }

	public enum ScaleMode { ScaleToFit }

	/// <summary>Starts asleep; a force, or turning kinematic off, wakes it; an awake free body moves each FixedUpdate.</summary>
	public class Rigidbody : Component
	{
		bool kinematic;
		bool sleeping = true;
		public bool useGravity = true;
		public Vector3 velocity;

		public bool isKinematic
		{
			get => kinematic;
			set
			{
				if (kinematic && !value) sleeping = false;
				kinematic = value;
			}
		}

		/// <summary>A force along the body's own axes; an impulse changes the velocity at once.</summary>
		public void AddRelativeForce(float x, float y, float z, ForceMode mode)
		{
			Vector3 force = transform.rotation * new Vector3(x, y, z);
			velocity = velocity + (mode == ForceMode.Impulse ? force : force * Time.deltaTime);
			sleeping = false;
		}

		public bool IsSleeping() => sleeping;

		/// <summary>A contact wakes the body.</summary>
		public void WakeUp() => sleeping = false;

		/// <summary>The host puts a body to rest.</summary>
		public void Sleep()
		{
			sleeping = true;
			velocity = Vector3.zero;
		}

		internal void Move()
		{
			if (sleeping || kinematic) return;
			if (useGravity) velocity = velocity + new Vector3(0, -9.81f, 0) * Time.deltaTime;
			transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	/// <summary>A box of the given size around its object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Hit(Ray ray, out float distance)
		{
			Vector3 c = transform.position;
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 }, hi = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest collider in the scene that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			float best = float.MaxValue;
			foreach (var col in Engine.Objects.SelectMany(o => o.components.OfType<Collider>()).ToList())
				if (col.Hit(ray, out float distance) && distance < best)
				{
					best = distance;
					hit = new RaycastHit { collider = col };
				}
			return hit.collider != null;
		}
	}

	/// <summary>Perspective, a vertical field of view of 60 degrees, looking along its own z axis.</summary>
	public class Camera : Component
	{
		const float Tan30 = 0.57735026f;

		public Ray ScreenPointToRay(Vector3 pixel)
		{
			float half = Screen.height / 2f;
			var local = new Vector3((pixel.x - Screen.width / 2f) / half * Tan30, (pixel.y - half) / half * Tan30, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
			float half = Screen.height / 2f;
			return new Vector3(Screen.width / 2f + local.x / local.z / Tan30 * half, half + local.y / local.z / Tan30 * half, local.z);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;

		public Collision(GameObject other, Vector3 point, Vector3 normal)
		{
			gameObject = other;
			contacts = new[] { new ContactPoint { point = point, normal = normal } };
		}
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Remembers what it played and whether it plays.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying;
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) => played.Add(clip);

		public void Play()
		{
			isPlaying = true;
			played.Add(clip);
		}

		public void Stop() => isPlaying = false;

		internal override Component CopyFor(GameObject owner)
		{
			var copy = (AudioSource)base.CopyFor(owner);
			copy.played = new List<AudioClip>();
			return copy;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AnimationClip : Object
	{
		public float length;

		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public float length;
	}

	/// <summary>Holds a state for each clip the host adds, and the clip asked for last; a scene load plays the default clip.</summary>
	public class Animation : Component
	{
		public WrapMode wrapMode;
		public AnimationClip clip;
		public string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string name)
		{
			states[name] = new AnimationState { name = name, length = clip.length };
			if (this.clip == null) this.clip = clip;
		}

		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;

		public void Play(string name) => playing = name;
		public void PlayQueued(string name) => playing = name;
		public void CrossFade(string name) => playing = name;
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public Material material;
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class TrailRenderer : Component
	{
		public float time;
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class GUITexture : Component { }
}
