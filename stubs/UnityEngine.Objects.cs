// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts and the start call. Unity itself is not
// to be had here; Engine runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			bool aLive = a, bLive = b;
			if (!aLive || !bLive) return aLive == bLive;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return ReferenceEquals (this, other); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static void Destroy (Object o) { if (o) Engine.destroyQueue.Add (o); }
		/// <summary>
		/// Does nothing here; in Unity it keeps the object's root alive when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) { }

		public static T Instantiate<T> (T original) where T : Object { return (T)Engine.Clone (original); }

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.ActiveObjects ()) {
				if (type.IsInstanceOfType (go)) return go;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType (c)) return c;
			}
			return null;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		[NonSerialized] internal bool active = true;
		[NonSerialized] internal List<Component> components = new List<Component> ();
		[NonSerialized] public readonly Transform transform;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.owner = this;
			components.Add (transform);
			Engine.roots.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Engine.Activated (this);
			else if (was && !activeInHierarchy) Engine.Deactivated (this);
		}

		public Component GetComponent (Type type) { return components.FirstOrDefault (c => type.IsInstanceOfType (c) && c); }
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public T[] GetComponents<T> () { return components.OfType<T> ().Where (c => (Component)(object)c).ToArray (); }

		public T GetComponentInChildren<T> ()
		{
			foreach (GameObject go in Engine.Tree (this))
				if (go.activeInHierarchy && go.GetComponent (typeof (T)) is Component c) return (T)(object)c;
			return default (T);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (need.type) == null) AddComponent (need.type);
			Component c = (Component)Activator.CreateInstance (type);
			c.owner = this;
			components.Add (c);
			if (activeInHierarchy) Engine.Wake (c);
			return c;
		}

		/// <summary>
		/// A message that no component handles is ignored here, while Unity's SendMessage by
		/// default logs an error when it finds no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToList ())
				if (c) Engine.Send (c, methodName, value == null ? new object[0] : new[] { value });
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Engine.ActiveObjects ().Where (go => go.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		[NonSerialized] internal bool awoken;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public bool CompareTag (string other) { return owner.tag == other; }
		public T GetComponent<T> () { return owner.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		public static void print (object message) { Console.WriteLine (message); }

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Engine.Send (this, methodName));
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add (c);
			Engine.Step (c);
			return c;
		}

		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, at = Time.exactTime + time });
		}
	}

	public sealed class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			// A new parent leaves localPosition, localRotation and localScale as they were, so the
			// object moves with that parent; Unity's parent setter keeps the world position,
			// rotation and scale instead.
			set {
				bool was = owner.activeInHierarchy;
				if (parentTransform != null) parentTransform.children.Remove (this);
				else Engine.roots.Remove (owner);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				else Engine.roots.Add (owner);
				if (!was && owner.activeInHierarchy) Engine.Activated (owner);
				else if (was && !owner.activeInHierarchy) Engine.Deactivated (owner);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
		internal double resumeAt;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
