// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// The work (scene list, messages, copies, destroys, coroutines) is done by Engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] string objectName;
		[NonSerialized] internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed object equals null, as in the engine.
		internal static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		/// <summary>
		/// This compares references only, so a destroyed object's Equals(null) is false; Unity's
		/// Equals goes through the same null-aware test as == and returns true.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		/// <summary>
		/// This marks the root of the target's hierarchy even when the target is a child; Unity
		/// instead warns and keeps nothing when the target is not on a root object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { Engine.GameObjectOf(target).transform.root.gameObject.keep = true; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool self = true, prefab, keep;
		public int layer;
		public string tag = "Untagged";

		// A new object is in the current scene.
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { owner = this });
			Engine.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		// Reads as active in the hierarchy; setting it sets the object's own flag.
		public bool active
		{
			get { return self && (transform.parent == null || transform.parent.gameObject.active); }
			set { Engine.SetActive(this, value); }
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }
		public Component[] GetComponentsInChildren(Type type) { return Engine.InChildren(this, type); }
		public Component AddComponent(Type type) { return Engine.Add(this, type); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false, true); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true, true); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.Send(this, methodName, value, true, options == SendMessageOptions.RequireReceiver);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find(string name) { return Engine.Find(name, false); }
		public static GameObject FindWithTag(string tag)
		{
			// An undefined tag simply finds nothing and gives null here; Unity throws for a tag
			// that is not defined.
			return Engine.objects.Find(go => go.tag == tag && go.active);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		// The engine's old shortcut for gameObject.active.
		public bool active { get { return owner.active; } set { owner.active = value; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public Camera camera { get { return owner.camera; } }
		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}
}
