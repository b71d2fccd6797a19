// Stand-in for the Unity engine, not the engine: the player loop that the host drives frame by
// frame, with time, input, the application, saved prefs and the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The engine's own part: the scene's objects and the frame. Not a Unity class.</summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Builds a scene by its index; the host hands it in.</summary>
		public static Action<int> loader;

		class Coroutine { public MonoBehaviour owner; public IEnumerator routine; public float resumeAt; }
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly HashSet<Component> started = new HashSet<Component>();

		/// <summary>Takes an object and its children out of the scene, so that it serves as a prefab.</summary>
		public static GameObject Prefab (GameObject gameObject) {
			objects.Remove(gameObject);
			foreach (var child in gameObject.transform.children) Prefab(child.gameObject);
			return gameObject;
		}

		/// <summary>One frame: physics, Start, Update, coroutines, LateUpdate, then the destroyed objects go.</summary>
		public static void Frame (float deltaTime, params KeyCode[] held) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.Hold(held);
			var waiting = coroutines.ToArray();
			var components = objects.SelectMany(o => o.Components).ToArray();
			foreach (var body in components.OfType<Rigidbody2D>()) body.Step(deltaTime);
			foreach (var component in components) if (started.Add(component)) Send(component, "Start");
			foreach (var component in components) Send(component, "Update");
			foreach (var coroutine in waiting) {
				if (coroutine.owner.gameObject.destroyed) coroutines.Remove(coroutine);
				else if (Time.time >= coroutine.resumeAt && !Resume(coroutine)) coroutines.Remove(coroutine);
			}
			foreach (var component in components) Send(component, "LateUpdate");
			objects.RemoveAll(o => o.destroyed);
		}

		internal static void Send (Component component, string message) {
			if (component.gameObject.destroyed) return;
			component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			var coroutine = new Coroutine { owner = owner, routine = routine };
			if (Resume(coroutine)) coroutines.Add(coroutine);
		}

		static bool Resume (Coroutine coroutine) {
			if (!coroutine.routine.MoveNext()) return false;
			coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			return true;
		}

		internal static void Clear () {
			foreach (var gameObject in objects) gameObject.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			started.Clear();
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Space, UpArrow, R, Mouse0 }

	/// <summary>Keys and mouse buttons held in this frame, as the host tells Engine.Frame.</summary>
	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

		internal static void Hold (KeyCode[] keys) {
			heldBefore = held;
			held = new HashSet<KeyCode>(keys);
		}

		public static bool GetKey (KeyCode key) => held.Contains(key);
		public static bool GetKeyDown (KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
		public static bool GetKeyUp (KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
		public static bool GetMouseButton (int button) => GetKey(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown (int button) => GetKeyDown(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp (int button) => GetKeyUp(KeyCode.Mouse0 + button);
	}

	public enum SystemLanguage { English, Russian, Unknown }

	public static class Application {
		/// <summary>Follows the current UI culture (LANG).</summary>
		public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch {
			"en" => SystemLanguage.English, "ru" => SystemLanguage.Russian, _ => SystemLanguage.Unknown };

		/// <summary>Clears the scene and builds the level again through the host's loader.</summary>
		public static void LoadLevel (int index) {
			Engine.Clear();
			Engine.loader(index);
		}
	}

	/// <summary>Kept in a plain text file, one "key=value" a line, so that the next launch sees them.</summary>
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Read () => File.Exists(path)
			? File.ReadLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		static void Write (string key, string value) {
			var prefs = Read();
			if (value == null) prefs.Remove(key); else prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static bool HasKey (string key) => Read().ContainsKey(key);
		public static int GetInt (string key) => int.TryParse(Read().GetValueOrDefault(key), out var value) ? value : 0;
		public static string GetString (string key) => Read().GetValueOrDefault(key, "");
		public static void SetInt (string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetString (string key, string value) => Write(key, value);
		public static void DeleteKey (string key) => Write(key, null);
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Debug {
		/// <summary>Draws nothing: there is no renderer here.</summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}
}
