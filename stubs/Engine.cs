// Stand-in for the engine's player loop: a plain replacement written for this project, not the engine itself.
// The host registers scenes, loads the first and steps frames; this sends the scripts' messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public int frame;
			public float until;
		}

		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static List<MonoBehaviour> awaiting;
		static int pendingScene = -1;
		static AsyncOperation pendingOperation;
		static GameObject hover, pressed;

		public static int frame { get; private set; }
		public static int loadedLevel { get; private set; }
		public static bool quit { get; internal set; }

		/// <summary>Forgets every scene and object and starts the clocks again, as a new launch.</summary>
		public static void Reset()
		{
			scenes.Clear();
			objects.Clear();
			toDestroy.Clear();
			routines.Clear();
			pendingScene = -1;
			pendingOperation = null;
			hover = pressed = null;
			frame = 0;
			quit = false;
			Random.source = new System.Random(0);
			Input.Clear();
			GUI.Clear();
			Screen.SetResolution(720, 540, false);
		}

		/// <summary>Registers a scene in build order; build creates its objects.</summary>
		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		public static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
		public static string SceneName => scenes[loadedLevel].name;

		/// <summary>Makes a prefab: an object kept out of the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, false);

		public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

		public static Camera MainCamera => Objects.Select(o => o.camera).FirstOrDefault(c => (object)c != null);

		internal static void RequestLoad(int index, AsyncOperation operation)
		{
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError("Scene " + index + " is not in the build");
				return;
			}
			pendingScene = index;
			pendingOperation = operation;
		}

		/// <summary>Replaces every scene object with the scene's own; sendLoaded sends OnLevelWasLoaded.</summary>
		public static void Load(int index, bool sendLoaded)
		{
			foreach (var o in objects.ToList()) Kill(o);
			routines.Clear();
			hover = pressed = null;
			GUI.enabled = true;
			loadedLevel = index;
			awaiting = new List<MonoBehaviour>();
			scenes[index].build();
			var created = awaiting;
			awaiting = null;
			foreach (var animation in Objects.Select(o => o.animation).Where(a => a != null && a.clip != null)) animation.Play(animation.clip.name);
			foreach (var mb in created) Send(mb, "Awake", null);
			if (sendLoaded)
				foreach (var mb in Behaviours()) Send(mb, "OnLevelWasLoaded", index);
		}

		internal static void Created(MonoBehaviour mb)
		{
			if (awaiting != null) awaiting.Add(mb);
			else Send(mb, "Awake", null);
		}

		static List<MonoBehaviour> Behaviours() =>
			Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(c => !c.destroyed).ToList();

		/// <summary>Calls a message method by name, whatever its access; one that returns IEnumerator runs as a coroutine.</summary>
		public static void Send(MonoBehaviour mb, string name, object value)
		{
			var key = (mb.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = mb.GetType(); t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			if (method == null) return;
			try
			{
				object result = method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		/// <summary>Sends a message to every script on an object.</summary>
		public static void Send(GameObject target, string name, object value)
		{
			foreach (var mb in target.components.OfType<MonoBehaviour>().ToList()) Send(mb, name, value);
		}

		internal static void Resume(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				more = false;
			}
			routines.Remove(r);
			if (!more) return;
			r.wait = r.body.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
			routines.Add(r);
		}

		static bool Ready(Routine r)
		{
			if (r.frame == frame) return false;
			if (r.wait is WaitForSeconds) return Time.time >= r.until - 1e-4f;
			if (r.wait is AsyncOperation op) return op.isDone;
			return true;
		}

		/// <summary>One frame: Start, FixedUpdate and the bodies, mouse messages, Update, coroutines, OnGUI, then destroys and a scene load.</summary>
		public static void Step()
		{
			frame++;
			Input.BeginFrame();
			foreach (var mb in Behaviours().Where(b => !b.started))
			{
				mb.started = true;
				Send(mb, "Start", null);
			}
			foreach (var mb in Behaviours()) Send(mb, "FixedUpdate", null);
			foreach (var body in Objects.Select(o => o.rigidbody).Where(b => (object)b != null).ToList()) body.Move();
			MouseMessages();
			foreach (var mb in Behaviours()) Send(mb, "Update", null);
			foreach (var r in routines.ToList())
				if (r.owner.destroyed) routines.Remove(r);
				else if (Ready(r)) Resume(r);
			GUI.Clear();
			foreach (var mb in Behaviours())
			{
				GUI.matrix = Matrix4x4.identity;
				Send(mb, "OnGUI", null);
			}
			foreach (var o in toDestroy.ToList()) Kill(o);
			toDestroy.Clear();
			if (pendingScene >= 0)
			{
				int index = pendingScene;
				var operation = pendingOperation;
				pendingScene = -1;
				pendingOperation = null;
				Load(index, true);
				if (operation != null) operation.isDone = true;
			}
		}

		static void Kill(Object o)
		{
			if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)o;
			go.destroyed = true;
			foreach (var part in go.components) part.destroyed = true;
			objects.Remove(go);
			foreach (var child in objects.Where(x => ReferenceEquals(x.transform.parent, go.transform)).ToList()) Kill(child);
		}

		/// <summary>Casts a ray from the camera through the pointer and sends the mouse messages to what it hits.</summary>
		static void MouseMessages()
		{
			Camera cam = MainCamera;
			GameObject hit = null;
			if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit info))
				hit = info.collider.gameObject;
			if (!ReferenceEquals(hit, hover))
			{
				if (hover != null) Send(hover, "OnMouseExit", null);
				if (hit != null) Send(hit, "OnMouseEnter", null);
			}
			hover = hit;
			if (hit != null)
			{
				Send(hit, "OnMouseOver", null);
				if (Input.GetMouseButtonDown(0))
				{
					pressed = hit;
					Send(hit, "OnMouseDown", null);
				}
			}
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				Send(pressed, "OnMouseUp", null);
				pressed = null;
			}
		}
	}
}
