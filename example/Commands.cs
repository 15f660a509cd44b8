using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using unitycoder_MobilePaint;
using UnityEngine;

/// <summary>
/// The player's input: each command acts on the scene, then one frame runs.
/// tap METHOD [ARG…], drag TOOL TARGET [STEPS], wait SECONDS, show [OBJECT], quit.
/// </summary>
public static class Commands
{
	/// <summary>Runs one command line; false once the player quits.</summary>
	public static bool Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words [0].StartsWith ("#")) return true;
		switch (words [0]) {
		case "quit":
			return false;
		case "wait":
			Engine.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
			break;
		case "tap":
			Tap (words [1], words.Skip (2).ToArray ());
			break;
		case "drag":
			Drag (words [1], words [2], words.Length > 3 ? int.Parse (words [3]) : 1);
			break;
		case "show":
			Show (words.Length > 1 ? Find (words [1], null) : Panels ().FirstOrDefault ());
			break;
		default:
			throw new ArgumentException ("unknown command: " + words [0]);
		}
		Engine.Frame ();
		return true;
	}

	/// <summary>The open panels, topmost first.</summary>
	public static IEnumerable<GameObject> Panels ()
	{
		Transform stack = GameNavigationController.Instance.transform;
		return Enumerable.Range (0, stack.childCount).Reverse ().Select (i => stack.GetChild (i).gameObject).Where (go => go);
	}

	static IEnumerable<GameObject> Tree (GameObject root)
	{
		yield return root;
		foreach (Transform child in root.transform)
			foreach (GameObject go in Tree (child.gameObject)) yield return go;
	}

	/// <summary>The open panels' objects, topmost first, then the rest of the scene.</summary>
	static IEnumerable<GameObject> Everything ()
	{
		return Panels ().Concat (Engine.Roots).SelectMany (Tree).Where (go => go && go.activeInHierarchy).Distinct ();
	}

	/// <summary>An object by name or by path (a/b/c), within the given one first, then anywhere.</summary>
	public static GameObject Find (string path, GameObject within)
	{
		string[] names = path.Split ('/');
		IEnumerable<GameObject> candidates = (within != null ? Tree (within).Where (go => go.activeInHierarchy) : Enumerable.Empty<GameObject> ())
			.Concat (Everything ()).Concat (Panels ().SelectMany (Tree));
		foreach (GameObject start in candidates.Where (go => go.name == names [0])) {
			Transform at = start.transform;
			foreach (string name in names.Skip (1)) at = at?.Cast<Transform> ().FirstOrDefault (c => c.name == name);
			if (at != null) return at.gameObject;
		}
		throw new ArgumentException ("no object " + path);
	}

	/// <summary>
	/// A button's handler on the top panel or outside the panel stack (a popup covers the panels
	/// beneath it); coroutines are not handlers.
	/// </summary>
	static void Tap (string method, string[] args)
	{
		HashSet<GameObject> covered = Panels ().Skip (1).SelectMany (Tree).ToHashSet ();
		foreach (GameObject go in Everything ().Where (go => !covered.Contains (go)))
			foreach (Component c in go.GetComponents<Component> ())
				if (Engine.FindMethod (c.GetType (), method, args.Length) is MethodInfo m && m.ReturnType == typeof (void)) {
					GameObject panel = Panels ().FirstOrDefault (p => Tree (p).Contains (go));
					Engine.Send (c, method, m.GetParameters ().Select ((p, i) => Convert (args [i], p.ParameterType, panel)).ToArray ());
					return;
				}
		throw new ArgumentException ("nothing to tap has " + method);
	}

	static object Convert (string arg, Type type, GameObject panel)
	{
		if (type == typeof (GameObject)) return Pressable (Find (arg, panel));
		if (typeof (Component).IsAssignableFrom (type)) return Pressable (Find (arg, panel)).GetComponent (type);
		if (type.IsEnum) return Enum.Parse (type, arg);
		return System.Convert.ChangeType (arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>A hidden object, or one whose collider is off, takes no touch.</summary>
	static GameObject Pressable (GameObject go)
	{
		Collider collider = go.GetComponent<Collider> ();
		if (!go.activeInHierarchy || collider != null && !collider.enabled) throw new ArgumentException (go.name + " cannot be pressed");
		return go;
	}

	/// <summary>
	/// The player presses the tool, moves it onto the target (onto each of its children in turn)
	/// and lets go; each touch is a trigger enter, STEPS stays and an exit, a frame apart.
	/// </summary>
	static void Drag (string toolName, string targetName, int steps)
	{
		GameObject tool = Find (toolName, Panels ().FirstOrDefault ());
		GameObject target = Find (targetName, Panels ().FirstOrDefault ());
		Transform held = tool.transform;
		while (held.parent != null && !held.GetComponent<ToolController> ()) held = held.parent;
		held.gameObject.SendMessage ("OnPress", true);
		List<GameObject> touched = target.transform.childCount > 0 ? target.transform.Cast<Transform> ().Select (c => c.gameObject).ToList () : new List<GameObject> { target };
		foreach (GameObject spot in touched) {
			Collider collider = spot.GetComponent<Collider> ();
			if (collider == null || !collider.enabled || !spot.activeInHierarchy) continue;
			held.localPosition = spot.transform.localPosition;
			Touch (tool, "OnTriggerEnter", collider);
			for (int i = 0; i < steps; i++) Touch (tool, "OnTriggerStay", collider);
			Touch (tool, "OnTriggerExit", collider);
		}
		held.gameObject.SendMessage ("OnPress", false);
	}

	static void Touch (GameObject tool, string message, Collider collider)
	{
		if (tool.activeInHierarchy) tool.SendMessage (message, collider);
		Engine.Frame ();
	}

	/// <summary>The panel stack, then the object's tree as a player would see it.</summary>
	public static void Show (GameObject root)
	{
		Console.WriteLine ("panels: " + string.Join (" > ", Panels ().Reverse ().Select (p => p.name)));
		if (root != null) Print (root, 0);
	}

	static void Print (GameObject go, int depth)
	{
		List<string> parts = new List<string> { new string (' ', depth * 2) + go.name };
		if (!go.activeSelf) parts.Add ("(hidden)");
		Vector3 at = go.transform.localPosition;
		if (at.x != 0 || at.y != 0) parts.Add ("at " + at);
		if (go.GetComponent<UIWidget> () is UIWidget w) {
			if (w is UITexture texture && texture.mainTexture) parts.Add ("texture " + texture.mainTexture.name + " " + w.width + "x" + w.height);
			if (w is UITexture filled && filled.fillAmount != 1) parts.Add ("fill " + filled.fillAmount.ToString ("0.##", CultureInfo.InvariantCulture));
			if (w is UILabel label) parts.Add ("\"" + label.text + "\"");
			if (w.color.ToString () != "white") parts.Add (w.color.ToString ());
		}
		if (go.GetComponent<Collider> () is Collider c && !c.enabled) parts.Add ("(no collider)");
		if (go.GetComponent<UIButton> () is UIButton b && !b.isEnabled) parts.Add ("(disabled)");
		if (go.GetComponent<MobilePaint> () is MobilePaint paint && paint.customPatterns [0]) parts.Add ("paints " + paint.customPatterns [0].name);
		if (go.GetComponent<ParticleEmitter> () is ParticleEmitter emitter && emitter.emit) parts.Add ("(emitting)");
		foreach (UITweener tween in go.GetComponents<UITweener> ().Where (t => t.enabled)) parts.Add ("(" + tween.GetType ().Name + " playing)");
		Console.WriteLine (string.Join (" ", parts));
		if (go.activeSelf)
			foreach (Transform child in go.transform) Print (child.gameObject, depth + 1);
	}
}
