// Stand-in for the engine's objects, components and transforms: a plain replacement written for this project,
// not the engine itself. Only the members that src/ and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Copies a prefab (or scene object) with its components and field values into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			// Only this object's own components are copied and children are not cloned, unlike
			// Unity, which copies the whole hierarchy.
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component clone = c.CopyFor(copy);
					copy.components.Add(clone);
				}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var mb in copy.components.OfType<MonoBehaviour>().ToList())
				Engine.Created(mb);
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			if ((object)o != null) Engine.toDestroy.Add(o);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;

		/// <summary>A new object stands in the scene.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			components.Add(new Transform { gameObject = this });
			if (inScene) Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public Component GetComponent(string className) => components.FirstOrDefault(c => c.GetType().Name == className && !c.destroyed);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb && inScene) Engine.Created(mb);
			return c;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null);

		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);

		/// <summary>
		/// Matches the whole name of any object in the scene list, unlike Unity, which also takes
		/// slash-separated hierarchy paths and skips inactive objects.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && !o.destroyed);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// An undefined tag gives an empty array here, and FindWithTag gives null, unlike Unity,
		/// which throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && !o.destroyed).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
		public Animation animation => gameObject.animation;
		public Camera camera => gameObject.camera;
		public Collider collider => gameObject.collider;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string className) => gameObject.GetComponent(className);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		/// <summary>A copy of this component, field values included, for an instantiated object.</summary>
		internal virtual Component CopyFor(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Quaternion localRot = Quaternion.identity;
		Transform parentTransform;

		/// <summary>A child keeps its world place when it gets a parent, then follows it.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 localPosition { get => local; set => local = value; }

		public Vector3 position
		{
			get => parentTransform == null ? local : parentTransform.position + parentTransform.rotation * local;
			set => local = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
			set => localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield now, the rest as its yields allow.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });

		public static void print(object message) => Debug.Log(message);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
