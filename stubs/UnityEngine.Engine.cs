// Stand-in for Unity's player loop: Awake, Start, Update, Invoke, coroutines, Destroy at the end of
// the frame, Instantiate and the quit message. Not part of Unity's API: the start calls Frame, Run
// and Quit to do what the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const int FramesPerSecond = 30;

		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double at;
		}

		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<Object> destroyQueue = new List<Object> ();
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		internal static List<Action> nextFrame = new List<Action> ();

		/// <summary>The scene's root objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> Roots { get { return roots.ToList (); } }

		/// <summary>Drops the whole scene and the engine's state, as a fresh launch of the player.</summary>
		public static void Reset ()
		{
			foreach (GameObject root in roots.ToList ())
				foreach (GameObject go in Tree (root)) {
					go.destroyed = true;
					foreach (Component c in go.components) c.destroyed = true;
				}
			roots.Clear ();
			destroyQueue.Clear ();
			routines.Clear ();
			invokes.Clear ();
			nextFrame.Clear ();
			Time.Reset ();
			AudioListener.volume = 1;
			PlayerPrefs.Load ();
		}

		public static void Run (float seconds)
		{
			int frames = (int)Math.Round (seconds * FramesPerSecond);
			for (int i = 0; i < frames; i++) Frame ();
		}

		public static void Frame ()
		{
			Time.Advance ();
			List<Action> queued = nextFrame.ToList ();
			nextFrame.Clear ();
			queued.ForEach (a => a ());

			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours ().Where (b => !b.started).ToList ()).Count > 0)
				foreach (MonoBehaviour b in fresh)
					if (!b.started && b && b.enabled && b.gameObject.activeInHierarchy) {
						b.started = true;
						Send (b, "Start");
					}

			foreach (MonoBehaviour b in Behaviours ().Where (b => b.started).ToList ())
				if (b && b.enabled && b.gameObject.activeInHierarchy) Send (b, "Update");

			foreach (Invocation i in invokes.OrderBy (i => i.at).ToList ())
				if (Time.exactTime >= i.at - 1e-6) {
					invokes.Remove (i);
					if (i.target) Send (i.target, i.method);
				}

			foreach (Coroutine c in routines.ToList ())
				if (!(c.waitingFor is WaitForEndOfFrame) && Time.exactTime >= c.resumeAt - 1e-6) Step (c);
			foreach (Coroutine c in routines.ToList ())
				if (c.waitingFor is WaitForEndOfFrame) Step (c);

			List<Object> dying = destroyQueue.ToList ();
			destroyQueue.Clear ();
			foreach (Object o in dying) Kill (o);
			invokes.RemoveAll (i => !i.target);
		}

		/// <summary>Unity's quit: OnApplicationQuit to every active object, prefs saved, then the scene goes.</summary>
		public static void Quit ()
		{
			foreach (GameObject go in ActiveObjects ().ToList ())
				foreach (Component c in go.components.ToList ()) Send (c, "OnApplicationQuit");
			PlayerPrefs.Save ();
			foreach (GameObject root in roots.ToList ()) Kill (root);
		}

		internal static IEnumerable<GameObject> Tree (GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToList ())
				foreach (GameObject go in Tree (child.gameObject)) yield return go;
		}

		internal static IEnumerable<GameObject> ActiveObjects ()
		{
			return roots.ToList ().SelectMany (Tree).Where (go => go && go.activeInHierarchy);
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return ActiveObjects ().SelectMany (go => go.components.OfType<MonoBehaviour> ()).Where (b => b && b.enabled);
		}

		internal static void Wake (Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			Send (c, "Awake");
		}

		/// <summary>
		/// Sends Awake to components of newly active objects that were never woken, but never
		/// OnEnable, which Unity sends after Awake and on each later activation; Deactivated
		/// likewise sends no OnDisable.
		/// </summary>
		internal static void Activated (GameObject root)
		{
			foreach (GameObject go in Tree (root).ToList ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToList ()) Wake (c);
		}

		internal static void Deactivated (GameObject root)
		{
			HashSet<GameObject> gone = new HashSet<GameObject> (Tree (root));
			routines.RemoveAll (c => gone.Contains (c.owner.gameObject));
		}

		static void Kill (Object o)
		{
			if (!o) return;
			if (o is GameObject go) {
				foreach (GameObject g in Tree (go).Reverse ().ToList ()) {
					foreach (Component c in g.components.ToList ()) Kill (c);
					g.destroyed = true;
				}
				if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove (go.transform);
				else roots.Remove (go);
			} else if (o is Component c) {
				if (c.awoken) Send (c, "OnDestroy");
				c.destroyed = true;
			} else o.destroyed = true;
			routines.RemoveAll (r => !r.owner);
		}

		internal static void Step (Coroutine c)
		{
			if (!c.owner || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext ()) {
				routines.Remove (c);
				return;
			}
			c.waitingFor = c.routine.Current;
			c.resumeAt = c.waitingFor is WaitForSeconds w ? Time.exactTime + w.seconds : Time.exactTime + 1e-3;
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();

		public static MethodInfo FindMethod (Type type, string name, int argCount)
		{
			if (methods.TryGetValue ((type, name, argCount), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == argCount);
			return methods [(type, name, argCount)] = found;
		}

		/// <summary>Calls a message method by name, as Unity does; null when the object has none.</summary>
		public static object Send (Component target, string method, params object[] args)
		{
			MethodInfo m = FindMethod (target.GetType (), method, args.Length);
			if (m == null) return null;
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		internal static Object Clone (Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			// Every copy keeps its source's name, while Unity's Instantiate adds "(Clone)" to the
			// name of the root copy.
			GameObject copy = CopyTree (source, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToList ())
				if (pair.Key is Component c && !(c is Transform)) CopyFields (c, (Component)pair.Value, map);
			copy.SetActive (source.active);
			return map [original];
		}

		static GameObject CopyTree (GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (source.name) { tag = source.tag, active = false };
			map [source] = copy;
			map [source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where (c => !(c is Transform))) {
				Component cc = (Component)Activator.CreateInstance (c.GetType ());
				cc.owner = copy;
				copy.components.Add (cc);
				map [c] = cc;
			}
			foreach (Transform child in source.transform.children) {
				GameObject childCopy = CopyTree (child.gameObject, map);
				childCopy.active = child.gameObject.active;
				roots.Remove (childCopy);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add (childCopy.transform);
			}
			return copy;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType (); t != typeof (Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined (typeof (NonSerializedAttribute), false)) f.SetValue (to, Remap (f.GetValue (from), map));
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return o != null && map.TryGetValue (o, out Object mapped) ? mapped : value;
			if (value is Array array) {
				Array copy = (Array)array.Clone ();
				for (int i = 0; i < copy.Length; i++) copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			return value;
		}
	}
}
