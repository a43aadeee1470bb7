/*
 * Runs a scripted session against the game: commands come one per line from the file named by the
 * first argument or from standard input, and each is turned into frames, key presses, clicks,
 * presses, touches or a state printout. Start builds and loads the scene before any command, and
 * the loop ends at end of input or once Engine.quitting is set. Clicks, presses and touches first
 * resolve objects with Find and are refused with a printed reason when Untouchable finds the
 * target inactive or its collider off.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays Unity's part: builds and starts the scene, runs frames at 60 a second, and turns
/// commands, one a line, into clicks, presses, touches, keys and waits. See README.md.
/// </summary>
public static class Host
{
	public static void Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		// Commands are echoed only when not typed live, so a transcript shows each command above
		// its output.
		bool echo = args.Length > 0 || Console.IsInputRedirected;
		Start();
		string line;
		while (!Engine.quitting && (line = input.ReadLine()) != null)
		{
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			if (echo) Engine.Print("> " + line);
			Do(line);
		}
	}

	public static void Start()
	{
		// Invariant culture keeps float.Parse and printed numbers using a dot on any machine, so
		// "wait 0.5" parses the same everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Scene.Build();
		Engine.Load();
		// The first two frames run before any command is read.
		Frames(2);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quitting; i++) Engine.Frame(1 / 60f);
	}

	public static void Do(string line)
	{
		// A blank line would leave words empty; Main skips those lines first, and Word gives null
		// past the end.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words[0];
		string Word(int i) { return i < words.Length ? words[i] : null; }
		if (command == "wait")
		{
			// Seconds become frames at 60 a second, rounded: "wait 0.5" runs 30 frames and "wait
			// 0.01" runs 1.
			Frames((int)Math.Round(float.Parse(Word(1)) * 60));
			return;
		}
		if (command == "key")
		{
			// The key name must match a KeyCode member exactly, or Enum.Parse throws.
			Engine.PressKey(Enum.Parse<KeyCode>(Word(1)));
			Frames(2);
			return;
		}
		GameObject go = Find(Word(1));
		GameObject other = Find(Word(2));
		// && binds tighter than ||, so a second object is required only for touch.
		if (go == null || command == "touch" && other == null)
			Engine.Print("no object " + (go == null ? Word(1) : Word(2)));
		else if (command == "click")
			Click(go, Word(2), Word(3));
		else if ((command == "press" || command == "release") && Untouchable(go) is string why)
			Engine.Print("no " + command + ": " + why);
		else if (command == "press" || command == "release")
			go.SendMessage("OnPress", command == "press", SendMessageOptions.DontRequireReceiver);
		else if (command == "touch")
			Touch(go, other, Word(3) == null ? 1 : int.Parse(Word(3)));
		else if (command == "show")
			Engine.Print(Show(go));
		else
			Engine.Print("unknown command " + command);
		// A panel shown by the command starts on the frame after.
		if (command != "touch" && command != "show") Frames(2);
	}

	/// <summary>
	/// An active object of that name, a clone's "(Clone)" left off, else an inactive one outside
	/// the panel prefabs; "A/B" is the child B of A.
	/// </summary>
	public static GameObject Find(string path)
	{
		if (path == null) return null;
		string[] names = path.Split('/');
		// OrderBy is stable and ranks active objects first, so an inactive object is used only
		// when no active one matches; objects under prefab roots never match.
		GameObject go = Engine.objects.Where(g => Is(g, names[0]) && !InPrefab(g)).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
		foreach (string name in names.Skip(1))
			go = go?.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => Is(g, name));
		return go;
	}

	static bool Is(GameObject go, string name)
	{
		return go.name == name || go.name == name + "(Clone)";
	}

	static bool InPrefab(GameObject go)
	{
		Transform t = go.transform;
		while (t.parent != null) t = t.parent;
		return Scene.prefabs.Contains(t.gameObject);
	}

	// What an NGUI button's On Click does: the public method on the object's components.
	static void Click(GameObject go, string method, string arg)
	{
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			// The first component with a public instance method of that name gets the call; later
			// components are not tried.
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
			if (m == null) continue;
			ParameterInfo[] parameters = m.GetParameters();
			// A GameObject parameter is filled by looking up the third word as an object, any
			// other parameter gets the raw string.
			object value = parameters.Length == 0 ? null : parameters[0].ParameterType == typeof(GameObject) ? Find(arg) : arg;
			// Both the clicked object and any object passed as the argument must be touchable.
			string why = Untouchable(go) ?? (value is GameObject button ? Untouchable(button) : null);
			if (why != null)
			{
				Engine.Print("no click: " + why);
				return;
			}
			Engine.Call(mb, m, parameters.Length == 0 ? null : new[] { value });
			return;
		}
		Engine.Print("no method " + method + " on " + go.name);
	}

	static void Touch(GameObject a, GameObject b, int frames)
	{
		// Enter is sent once, then Stay and one frame per count: "touch A B 3" sends Enter and
		// three Stays over three frames.
		Trigger(a, b, "OnTriggerEnter");
		for (int i = 0; i < frames; i++)
		{
			Trigger(a, b, "OnTriggerStay");
			Frames(1);
		}
	}

	// Colliders meet only while both objects are active and both colliders are on.
	static void Trigger(GameObject a, GameObject b, string message)
	{
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		// Checked on every message, so an object deactivated or a collider switched off mid-touch
		// stops the later Stay messages.
		if (ca == null || cb == null || Untouchable(a) != null || Untouchable(b) != null) return;
		a.SendMessage(message, cb, SendMessageOptions.DontRequireReceiver);
		b.SendMessage(message, ca, SendMessageOptions.DontRequireReceiver);
	}

	// A click, press or touch reaches only an active object whose collider, where it has one, is on.
	static string Untouchable(GameObject go)
	{
		if (!go.activeInHierarchy) return go.name + " is not active";
		Collider collider = go.GetComponent<Collider>();
		return collider != null && !collider.enabled ? go.name + "'s collider is off" : null;
	}

	public static string Show(GameObject go)
	{
		// activeSelf and activeInHierarchy together separate an object switched off itself from
		// one hidden by a parent.
		var parts = new List<string> { go.name + ": " + (!go.activeSelf ? "inactive" : go.activeInHierarchy ? "active" : "active in a hidden parent") + " at " + go.transform.localPosition };
		UITexture texture = go.GetComponent<UITexture>();
		if (texture != null)
			parts.Add("texture " + (texture.mainTexture == null ? "none" : texture.mainTexture.name) + ", alpha " + texture.alpha.ToString("0.###") + ", size " + texture.width + "x" + texture.height);
		UIProgressBar bar = go.GetComponent<UIProgressBar>();
		if (bar != null) parts.Add("progress " + bar.value.ToString("0.###"));
		ParticleEmitter emitter = go.GetComponent<ParticleEmitter>();
		if (emitter != null) parts.Add(emitter.emit ? "emitting" : "not emitting");
		Collider collider = go.GetComponent<Collider>();
		if (collider != null) parts.Add("collider " + (collider.enabled ? "on" : "off"));
		Camera camera = go.GetComponent<Camera>();
		if (camera != null) parts.Add("camera " + (camera.enabled ? "on" : "off") + ", rect " + camera.rect + ", size " + camera.orthographicSize);
		foreach (UITweener tween in go.GetComponents<UITweener>())
			parts.Add(tween.GetType().Name + " " + (tween.enabled ? "playing" : "stopped") + " at " + tween.factor.ToString("0.##"));
		return string.Join(", ", parts);
	}
}
