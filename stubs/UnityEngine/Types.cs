// Stand-in for the small engine types the game's scripts use: vectors, colour, screen, input,
// application, saved preferences, device id, resources, textures and audio. Art and sound are blank
// placeholders; preferences and the device id are kept in the data folder that the start sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
	}

	public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

	/// <summary>Starts at 1280×720; a portrait orientation turns it to 720×1280.</summary>
	public static class Screen
	{
		static ScreenOrientation mOrientation = ScreenOrientation.LandscapeLeft;
		public static int width { get { return mOrientation == ScreenOrientation.Portrait ? 720 : 1280; } }
		public static int height { get { return mOrientation == ScreenOrientation.Portrait ? 1280 : 720; } }
		public static ScreenOrientation orientation { get { return mOrientation; } set { mOrientation = value; } }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		/// <summary>True during the frame the key is pressed (Escape is the Android back key).</summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		static string mPath = Path.Combine(Directory.GetCurrentDirectory(), "data");
		/// <summary>The phone's data folder; the start sets it (tests use a temporary one).</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(mPath); return mPath; }
			set { mPath = value; PlayerPrefs.Reload(); }
		}
		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	/// <summary>Keeps its values in playerprefs.json in the data folder.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		internal static void Reload() { values = null; }
		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
				return values;
			}
		}

		public static void SetInt(string key, int value) { Values[key] = JsonSerializer.SerializeToElement(value); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue; }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
	}

	public static class SystemInfo
	{
		/// <summary>Made once and kept in the data folder, so one data folder is one phone.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "device_id");
				if (!File.Exists(path)) File.WriteAllText(path, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(path);
			}
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	/// <summary>Holds the bytes it was made from; the size is read from a PNG header.</summary>
	public class Texture2D : Texture
	{
		public byte[] bytes = new byte[0];
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		internal Texture2D(byte[] data)
		{
			bytes = data;
			if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
		}
	}

	public class AudioClip : Object { }

	public static class Resources
	{
		/// <summary>Missing art: a blank placeholder texture named after the path.</summary>
		public static Object Load(string path, Type type) { return new Texture2D(0, 0) { name = path }; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, mute, isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class BoxCollider2D : Behaviour { }

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
