using System;
using UnityEngine;

/// <summary>
/// The start: does Unity's part. It builds the scene, runs the frames and passes the player's
/// commands, one a line from standard input, to the game; at the end of input it quits.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scene.Build ();
		Engine.Frame ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (Console.IsInputRedirected) Console.WriteLine ("> " + line);
			try {
				if (!Commands.Run (line)) break;
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
		Engine.Quit ();
	}
}
