// Stand-in for Unity's PlayerPrefs, Resources, textures and audio. Prefs live in a JSON file in
// Application.persistentDataPath; textures are PNG files whose size is read from their header; what
// would be heard is printed. Unity is not to be had here.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int> ();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string> ();
		}

		static Store store;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "prefs.json"); } }

		internal static void Load ()
		{
			store = File.Exists (FilePath) ? JsonSerializer.Deserialize<Store> (File.ReadAllText (FilePath)) : new Store ();
		}

		static Store Prefs { get { if (store == null) Load (); return store; } }

		public static int GetInt (string key, int defaultValue = 0) { return Prefs.ints.TryGetValue (key, out int v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { Prefs.ints [key] = value; }
		public static string GetString (string key, string defaultValue = "") { return Prefs.strings.TryGetValue (key, out string v) ? v : defaultValue; }
		public static void SetString (string key, string value) { Prefs.strings [key] = value; }

		public static void Save ()
		{
			File.WriteAllText (FilePath, JsonSerializer.Serialize (Prefs, new JsonSerializerOptions { WriteIndented = true }));
		}
	}

	public static class Resources
	{
		/// <summary>The PNG at Resources/path beside the program, or null where there is none.</summary>
		public static T Load<T> (string path) where T : Object
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file)) return null;
			byte[] header = new byte[24];
			using (FileStream s = File.OpenRead (file)) s.ReadExactly (header, 0, 24);
			int width = header [16] << 24 | header [17] << 16 | header [18] << 8 | header [19];
			int height = header [20] << 24 | header [21] << 16 | header [22] << 8 | header [23];
			// Any T that a Texture2D is not comes back null here, while Unity's Resources.Load
			// returns the asset of the requested type found at that path.
			return new Texture2D (width, height) { name = path } as T;
		}
	}

	public enum TextureFormat { RGB24 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this (width, height) { }

		/// <summary>No renderer here: the pixels stay blank.</summary>
		public void ReadPixels (Rect source, int destX, int destY) { }
		public void Apply () { }

		/// <summary>
		/// Gives a PNG of the texture's size whose pixels are all zero, since this stub stores no
		/// pixels; Unity's EncodeToPNG encodes the texture's real contents.
		/// </summary>
		public byte[] EncodeToPNG ()
		{
			MemoryStream raw = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (raw, CompressionLevel.Optimal, true))
				for (int y = 0; y < height; y++) z.Write (new byte[1 + width * 3]);
			MemoryStream png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk (png, "IHDR", new byte[] { (byte)(width >> 24), (byte)(width >> 16), (byte)(width >> 8), (byte)width,
				(byte)(height >> 24), (byte)(height >> 16), (byte)(height >> 8), (byte)height, 8, 2, 0, 0, 0 });
			Chunk (png, "IDAT", raw.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}

		static void Chunk (Stream s, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length];
			System.Text.Encoding.ASCII.GetBytes (type).CopyTo (body, 0);
			data.CopyTo (body, 4);
			WriteInt (s, data.Length);
			s.Write (body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt (s, (int)~crc);
		}

		static void WriteInt (Stream s, int v) { s.Write (new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); }
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		bool Heard { get { return !mute && AudioListener.volume > 0; } }

		public void Play ()
		{
			isPlaying = clip;
			if (clip && Heard) Console.WriteLine ("[audio] " + clip.name);
		}

		public void Stop () { isPlaying = false; }

		public void PlayOneShot (AudioClip oneShot)
		{
			if (oneShot && Heard) Console.WriteLine ("[sound] " + oneShot.name);
		}
	}
}
