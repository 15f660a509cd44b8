// Stand-in for Unity's value types and services that the scripts call: Vector3, Quaternion, Color,
// Rect, Mathf, Random, Time, Screen, Application, WWW, colliders and particle emitters. Unity is not
// to be had here.
using System;

namespace UnityEngine.UI { }
namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return new Vector3 (Mathf.Lerp (a.x, b.x, t), Mathf.Lerp (a.y, b.y, t), Mathf.Lerp (a.z, b.z, t));
		}
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", x, y, z); }
	}

	/// <summary>Kept as Euler angles: the scripts only store and restore rotations.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler (Vector3 angles) { return new Quaternion { eulerAngles = angles }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b) : this (r, g, b, 1) { }
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color grey { get { return new Color (0.5f, 0.5f, 0.5f); } }
		public override string ToString ()
		{
			string rgb = r == 1 && g == 1 && b == 1 ? "white" : r == 0.5f && g == 0.5f && b == 0.5f ? "grey" : string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", r, g, b);
			return a == 1 ? rgb : rgb + string.Format (System.Globalization.CultureInfo.InvariantCulture, " alpha {0:0.###}", a);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t) { t = Math.Clamp (t, 0f, 1f); return a + (b - a) * t; }
	}

	public static class Random
	{
		static System.Random source = new System.Random ();
		public static int Range (int min, int max) { return source.Next (min, max); }
	}

	public static class Time
	{
		internal static double exactTime;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)exactTime; } }

		internal static void Reset () { exactTime = 0; timeScale = 1; deltaTime = 0; }

		internal static void Advance ()
		{
			// Every frame lasts exactly 1/30 s times timeScale, so time runs the same on any
			// machine; Unity measures each frame's real duration.
			deltaTime = timeScale / Engine.FramesPerSecond;
			exactTime += deltaTime;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values in this stub; Unity's Screen.width and Screen.height report the current
		/// window or display size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application
	{
		/// <summary>The folder that GAME_DATA_PATH names, or a folder in the user's local data.</summary>
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable ("GAME_DATA_PATH");
				if (string.IsNullOrEmpty (path))
					path = System.IO.Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "BridalMakeover");
				System.IO.Directory.CreateDirectory (path);
				return path;
			}
		}

		public static void OpenURL (string url) { Console.WriteLine ("[open url] " + url); }
	}

	public static class WWW
	{
		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode (s); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class EllipsoidParticleEmitter : ParticleEmitter { }
}
