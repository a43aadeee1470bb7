// Stand-in for the rest of the Unity engine that the scripts call: math types, camera, screen,
// time, input, application, logging, random, URL escaping, player prefs, resources, textures,
// audio and physics parts, and three attributes. Sound, URLs and quitting are printed.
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
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect r && r == this; }
		public override int GetHashCode() { return HashCode.Combine(x, y, width, height); }
		public override string ToString() { return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")"; }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;

		public static Camera main
		{
			// Takes the camera of the first active object tagged MainCamera even if that camera is
			// disabled; Unity returns the first enabled one.
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}

		// Orthographic: the camera sees 2 * orthographicSize of height around its position.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			// Always orthographic here, ignoring the camera's rotation, rect and scale, with z as
			// the plain depth difference; Unity uses the camera's full projection.
			Vector3 d = p - transform.position;
			float pixels = Screen.height / (2 * orthographicSize);
			return new Vector3(Screen.width / 2f + d.x * pixels, Screen.height / 2f + d.y * pixels, d.z);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, writable values in this stub; in Unity, Screen.width and height are read-only and
		/// report the real display.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time;
		public static float deltaTime;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.quitting = true;
		}

		public static void OpenURL(string url) { Engine.Print("open URL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message.ToString()); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class WWW
	{
		// Space as "+", every other reserved character as %XX.
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
	}

	/// <summary>
	/// Kept in a file under PLAYERPREFS_DIR (else beside the build), read on first use after a
	/// start, written by Save.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> prefs;

		static string File
		{
			get { return Path.Combine(Environment.GetEnvironmentVariable("PLAYERPREFS_DIR") ?? AppContext.BaseDirectory, "playerprefs.json"); }
		}

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
				return prefs;
			}
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Prefs.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { Prefs[key] = value; }

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(File));
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs));
		}
	}

	/// <summary>Reads the placeholder images under Resources/ beside the build.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Texture> loaded = new Dictionary<string, Texture>();

		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!loaded.ContainsKey(path) && System.IO.File.Exists(file))
			{
				// Only the size is read, from the big-endian width and height that the PNG header
				// holds at bytes 16 and 20; no pixels load, unlike Unity.
				byte[] png = System.IO.File.ReadAllBytes(file);
				loaded[path] = new Texture2D(BigEndian(png, 16), BigEndian(png, 20)) { name = Path.GetFileName(path) };
			}
			return loaded.TryGetValue(path, out Texture t) ? t as T : null;
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { objectName = name; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>Prints what it plays; nothing is heard while AudioListener.volume is 0.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool playing;

		public void Play()
		{
			playing = true;
			Heard(clip, loop ? " (loop)" : "");
		}

		public void Stop()
		{
			if (playing && loop) Heard(clip, " stopped");
			playing = false;
		}

		public void PlayOneShot(AudioClip oneShot) { Heard(oneShot, ""); }

		static void Heard(AudioClip c, string how)
		{
			if (AudioListener.volume > 0) Engine.Print("sound: " + c?.name + how);
		}
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		/// <summary>
		/// useGravity starts false in this stub, unlike Unity, where a new Rigidbody has gravity
		/// on.
		/// </summary>
		public bool useGravity;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Does nothing here; in Unity, adding a component whose class carries it also adds the
		/// required component.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
