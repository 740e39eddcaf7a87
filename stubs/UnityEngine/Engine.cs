// Stand-in for the Unity engine (UnityEngine): the player loop, time, input, screen, application
// and PlayerPrefs. EngineHost is HOST-SIDE: Unity has no such class; the host example and the
// tests use it to do the part that the Unity player does (scenes, frames, input, settings).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
	/// <summary>HOST-SIDE, not part of Unity: runs the player loop for the host example and tests.</summary>
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool building;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string pendingScene;
		static bool pressNext, pressNow;
		static Vector3 pressPosition;
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>(), keysLast = new HashSet<KeyCode>();

		[ModuleInitializer]
		internal static void RegisterEncodings() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }

		public static int screenWidth = 540, screenHeight = 1138;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in");
		public static string resourcePath = Path.Combine(AppContext.BaseDirectory, "Resources");
		/// <summary>When set, each frame waits for its 1/60 s of wall-clock time, as a device would.</summary>
		public static bool paceToClock;
		public static bool quitRequested { get; internal set; }
		public static int frameCount { get; private set; }
		public static string activeScene { get; private set; }

		public static void RegisterScene(string sceneName, Action build) { scenes[sceneName] = build; }

		/// <summary>Starts the engine afresh: clears every object, reads PlayerPrefs and loads the first scene.</summary>
		public static void Boot(string firstScene)
		{
			foreach (var go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			destroyQueue.Clear();
			Time.Reset();
			quitRequested = false;
			frameCount = 0;
			pressNext = false;
			keysNext.Clear(); keysNow.Clear(); keysLast.Clear();
			Input.mousePosition = new Vector3(0, 0, 0);
			PlayerPrefs.Load();
			LoadNow(firstScene);
		}

		public static void Frame()
		{
			var started = DateTime.UtcNow;
			frameCount++;
			Time.Advance();
			pressNow = pressNext; pressNext = false;
			if (pressNow) Input.mousePosition = pressPosition;
			keysLast.Clear(); keysLast.UnionWith(keysNow);
			keysNow.Clear(); keysNow.UnionWith(keysNext); keysNext.Clear();

			foreach (var mb in Live()) {
				if (!mb.started && Alive(mb)) { mb.started = true; Call(mb, "Start"); }
			}
			FlushDestroy();
			// FixedUpdate runs exactly once per frame here whenever timeScale is above 0, unlike
			// Unity, which runs it zero or more times per frame on its own fixed timestep.
			if (Time.timeScale > 0f) Each("FixedUpdate");
			Each("Update");
			foreach (var anim in Live<Animator>()) if (Alive(anim)) anim.Tick(Time.deltaTime);
			FlushDestroy();
			GUI.drawLog.Clear();
			Each("OnGUI");
			FlushDestroy();
			if (pendingScene != null) {
				string s = pendingScene;
				pendingScene = null;
				LoadNow(s);
			}
			pressNow = false;
			if (paceToClock) {
				var wait = TimeSpan.FromSeconds(1 / 60.0) - (DateTime.UtcNow - started);
				if (wait > TimeSpan.Zero) System.Threading.Thread.Sleep(wait);
			}
		}

		public static void RunFrames(int count) { for (int i = 0; i < count && !quitRequested; i++) Frame(); }

		/// <summary>The mouse is pressed at (x, y), pixels with y up, during the next frame.</summary>
		public static void Press(float x, float y) { pressNext = true; pressPosition = new Vector3(x, y, 0); }

		/// <summary>The key is held during the next frame.</summary>
		public static void HoldKey(KeyCode key) { keysNext.Add(key); }

		public static void SendApplicationPause(bool paused)
		{
			foreach (var mb in Live()) if (Alive(mb)) Call(mb, "OnApplicationPause", paused);
			FlushDestroy();
		}

		public static void SendMouseUpAsButton(GameObject go)
		{
			foreach (var c in go.GetComponents<MonoBehaviour>()) if (c.enabled) Call(c, "OnMouseUpAsButton");
		}

		/// <summary>Active root objects, oldest first.</summary>
		public static GameObject[] Roots() { return objects.Where(o => !o.destroyed && o.transform.parent == null).ToArray(); }

		internal static void RequestScene(string sceneName)
		{
			int slash = sceneName.LastIndexOf('/');
			pendingScene = slash >= 0 ? sceneName.Substring(slash + 1) : sceneName;
		}

		static void LoadNow(string sceneName)
		{
			if (!scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
			foreach (var go in Roots()) if (!go.keepOnLoad) DestroyNow(go);
			int first = objects.Count;
			building = true;
			try { scenes[sceneName](); } finally { building = false; }
			activeScene = sceneName;
			foreach (var go in objects.Skip(first).ToArray()) {
				go.awoken = true;
				if (go.transform.parent == null) AwakeTree(go);
			}
			FlushDestroy();
		}

		internal static void AwakeTree(GameObject go)
		{
			if (building || go.destroyed || !go.activeInHierarchy) return;
			go.awoken = true;
			foreach (var c in go.components.ToArray()) Awake(c);
			foreach (var child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed) { mb.awoken = true; Call(mb, "Awake"); }
		}

		static IEnumerable<MonoBehaviour> Live() { return Live<MonoBehaviour>(); }

		static List<T> Live<T>() where T : Behaviour
		{
			return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static bool Alive(Behaviour b)
		{
			if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) return false;
			return !(b is MonoBehaviour mb) || mb.awoken;
		}

		static void Each(string method)
		{
			foreach (var mb in Live()) if (mb.started && Alive(mb)) Call(mb, method);
			FlushDestroy();
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Calls a message method by name, whatever its access, as Unity does.</summary>
		internal static bool Call(object target, string method, params object[] args)
		{
			var key = (target.GetType(), method);
			if (!methods.TryGetValue(key, out var mi)) {
				for (Type t = target.GetType(); t != null && mi == null; t = t.BaseType) {
					mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
				}
				methods[key] = mi;
			}
			if (mi == null) return false;
			try { mi.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		internal static void FlushDestroy()
		{
			while (destroyQueue.Count > 0) {
				var list = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (var o in list) {
					if (o is GameObject go) DestroyNow(go);
					else if (o is Component c && !c.destroyed) { c.destroyed = true; c.gameObject.components.Remove(c); }
					else o.destroyed = true;
				}
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
			go.transform.SetParent(null);
			objects.Remove(go);
		}

		internal static bool Pressed() { return pressNow; }
		/// <summary>Held this frame and not the one before.</summary>
		internal static bool Down(KeyCode key) { return keysNow.Contains(key) && !keysLast.Contains(key); }
	}

	public static class Time
	{
		const float Step = 1f / 60f;
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		internal static void Reset() { timeScale = 1f; deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f; }

		internal static void Advance()
		{
			// Every frame counts exactly 1/60 s, whatever wall-clock time passed, even with
			// paceToClock. realtimeSinceStartup advances by the same step. Unity measures the real
			// frame time, so fades and clip lengths here come out frame-exact.
			unscaledDeltaTime = Step;
			deltaTime = Step * timeScale;
			realtimeSinceStartup += Step;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 is ever reported here, and only for the frame that follows a Press. Unity
		/// reports the other mouse buttons as well.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && EngineHost.Pressed(); }
		public static bool GetKeyDown(KeyCode key) { return EngineHost.Down(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size comes from the host's fixed fields, not from a display as in Unity.
		/// </summary>
		public static int width { get { return EngineHost.screenWidth; } }
		public static int height { get { return EngineHost.screenHeight; } }
	}

	public static class Application
	{
		public static string persistentDataPath { get { Directory.CreateDirectory(EngineHost.persistentDataPath); return EngineHost.persistentDataPath; } }

		public static void Quit()
		{
			// Nothing closes here: the flag only stops RunFrames, whereas Unity's Quit ends the
			// player.
			PlayerPrefs.Save();
			EngineHost.quitRequested = true;
		}

		/// <summary>There is no renderer: writes a blank PNG of the screen's size.</summary>
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(path, Texture2D.BlankPng(Screen.width, Screen.height));
			Console.WriteLine("[screenshot] " + path + " (" + Screen.width + "x" + Screen.height + ")");
		}
	}

	/// <summary>Kept in PlayerPrefs.txt in the persistent data folder: read when the engine boots, written on Save and on Quit.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept as strings, and only int getters and setters exist, unlike Unity, which
		/// also stores floats and strings.
		/// </summary>
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (var line in File.ReadAllLines(FilePath)) {
				int tab = line.IndexOf('\t');
				if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}

		public static void Save() { File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "\t" + kv.Value)); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame; "Scene/game_result" loads "game_result".</summary>
		public static void LoadScene(string sceneName) { EngineHost.RequestScene(sceneName); }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}
