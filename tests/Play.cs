using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// One player's session: a save folder of its own, the scene built as the start builds it, and the
/// start's commands; what the game prints is collected.
/// </summary>
public sealed class Play : IDisposable
{
	readonly string folder = Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ());
	readonly TextWriter console = Console.Out;
	StringWriter output = new StringWriter ();

	public Play (bool consent = true)
	{
		Directory.CreateDirectory (folder);
		Environment.SetEnvironmentVariable ("GAME_DATA_PATH", folder);
		BillingStore.TestSetPaid (false);
		Console.SetOut (output);
		Launch ();
		if (consent) Do ("tap OnAgree panelContainer", "wait 1.1");
	}

	public string Folder { get { return folder; } }

	public void Launch ()
	{
		Scene.Build ();
		Engine.Frame ();
	}

	/// <summary>Leaves the game and starts it again on the same save folder.</summary>
	public string Relaunch ()
	{
		Engine.Quit ();
		Launch ();
		return Printed ();
	}

	/// <summary>Runs the commands; returns what was printed since the last call.</summary>
	public string Do (params string[] commands)
	{
		foreach (string command in commands) Commands.Run (command);
		return Printed ();
	}

	public string Printed ()
	{
		string text = output.ToString ();
		output = new StringWriter ();
		Console.SetOut (output);
		return text;
	}

	public string Top { get { return Commands.Panels ().First ().name; } }
	public string Stack { get { return string.Join (" > ", Commands.Panels ().Reverse ().Select (p => p.name)); } }

	public GameObject Find (string path) { return Commands.Find (path, Commands.Panels ().First ()); }
	public T Get<T> (string path) { return Find (path).GetComponent<T> (); }
	public bool Shown (string path) { return Find (path).activeInHierarchy; }
	public string Texture (string path) { Texture t = Get<UITexture> (path).mainTexture; return t ? t.name : null; }

	public void Dispose ()
	{
		Engine.Reset ();
		Console.SetOut (console);
		Directory.Delete (folder, true);
	}
}
