// Stands in for the Unity engine's Time, Input, Screen, Application, PlayerPrefs, Resources, Debug and Network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	// Stepped by Engine.Step with a fixed frame length; sums are kept in double so runs stay exact and repeatable.
	public static class Time
	{
		static float _timeScale = 1;
		static double t, ut, levelStart;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		/// <summary>
		/// Always equals the frame's deltaTime and cannot be set, while Unity keeps a separate,
		/// settable physics step.
		/// </summary>
		public static float fixedDeltaTime { get { return deltaTime; } }
		public static float time { get { return (float)t; } }
		public static float unscaledTime { get { return (float)ut; } }
		/// <summary>
		/// Counts stepped frame time, not wall-clock time as in Unity, so it moves only when a
		/// frame is advanced.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)ut; } }
		public static float timeSinceLevelLoad { get { return (float)(t - levelStart); } }
		public static int frameCount { get; private set; }
		public static float timeScale { get { return _timeScale; } set { _timeScale = Math.Max(0, value); } }

		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = Engine.FrameTime;
			deltaTime = Engine.FrameTime * _timeScale;
			t += (double)Engine.FrameTime * _timeScale; ut += Engine.FrameTime;
		}
		internal static void LevelLoaded() { levelStart = t; }
		internal static void Reset() { _timeScale = 1; deltaTime = unscaledDeltaTime = 0; t = ut = levelStart = 0; frameCount = 0; }
	}

	public enum KeyCode
	{
		None = 0, Space = 32, W = 119, Z = 122, Escape = 27,
		F1 = 282, F2, F3, F4, F5, F6,
		Mouse0 = 323, Mouse1, Mouse2,
		Joystick1Button1 = 351, Joystick1Button2 = 352,
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public int fingerId { get; set; }
	}

	// No keys, buttons or touches unless the host sets them (a press counts as "down" for the frame that follows).
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		public static bool GetMouseButton(int b) { return held.Contains(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonDown(int b) { return down.Contains(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonUp(int b) { return up.Contains(KeyCode.Mouse0 + b); }
		/// <summary>
		/// An axis never set gives 0 here; Unity throws for an axis name that is not set up.
		/// </summary>
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }

		// setters for the host and tests
		public static void SetKey(KeyCode k, bool pressed)
		{
			if (pressed && held.Add(k)) down.Add(k);
			if (!pressed && held.Remove(k)) up.Add(k);
		}
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetTouches(params Vector2[] positions)
		{
			var t = new Touch[positions.Length];
			for (int i = 0; i < t.Length; i++) { t[i].position = positions[i]; t[i].fingerId = i; }
			touches = t;
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); EndFrame(); axes.Clear(); touches = new Touch[0]; mousePosition = Vector3.zero; }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		/// <summary>
		/// Settable here; Unity's screen size is read-only and changed through its resolution call.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		/// <summary>
		/// Fixed values: the stub always reports an Android player outside the editor, whatever it
		/// runs on.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate { get; set; } = -1;
		public static string persistentDataPath { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static void LoadLevel(string name) { Engine.LoadLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			Engine.LoadLevel(name, op);
			return op;
		}
		public static void Quit() { Engine.QuitRequested = true; PlayerPrefs.Save(); }
	}

	public sealed class PlayerPrefsException : Exception
	{
		public PlayerPrefsException(string message) : base(message) { }
	}

	// Kept in <persistentDataPath>/PlayerPrefs.txt, one "key<TAB>kind<TAB>value" a line, saved on each change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string FilePath { get { return Application.persistentDataPath == null ? null : Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, object> Prefs { get { if (prefs == null) Load(); return prefs; } }

		internal static void Reload() { prefs = null; }
		static void Load()
		{
			prefs = new Dictionary<string, object>();
			string f = FilePath;
			if (f == null || !File.Exists(f)) return;
			foreach (string line in File.ReadAllLines(f, Encoding.UTF8))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string key = Unescape(p[0]), v = Unescape(p[2]);
				prefs[key] = p[1] == "i" ? int.Parse(v) : p[1] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
			}
		}
		public static void Save()
		{
			string f = FilePath;
			if (f == null || prefs == null) return;
			var sb = new StringBuilder();
			foreach (var kv in prefs)
			{
				string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float fl ? fl.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
				sb.Append(Escape(kv.Key)).Append('\t').Append(kind).Append('\t').Append(Escape(v)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(f));
			File.WriteAllText(f, sb.ToString(), Encoding.UTF8);
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
		static void Set(string key, object v) { Prefs[key] = v; Save(); }

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
	}

	public class TextAsset : Object
	{
		internal byte[] _bytes;
		public string text { get { return Encoding.UTF8.GetString(_bytes); } }
		public byte[] bytes { get { return _bytes; } }
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object _asset;
		public Object asset { get { return _asset; } }
	}

	// Text assets come from files under Engine.DataPath; everything else is a blank placeholder of the asked type.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] textExts = { ".csv", ".txt", ".bytes" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type t = systemTypeInstance ?? typeof(Object);
			string key = t.FullName + "|" + path;
			if (cache.TryGetValue(key, out Object hit) && hit != null) return hit;
			// For most types a missing path still gives a blank object here, with only a text
			// asset request returning null; Unity's Load returns null whenever nothing is found.
			Object r = Make(path, t);
			if (r != null) cache[key] = r;
			return r;
		}
		static Object Make(string path, Type t)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (t.IsAssignableFrom(typeof(TextAsset)))
				foreach (string ext in textExts)
				{
					string f = Path.Combine(Engine.DataPath ?? "", path + ext);
					if (File.Exists(f)) return new TextAsset { name = name, _bytes = File.ReadAllBytes(f) };
				}
			if (t == typeof(TextAsset)) return null;
			if (t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				GameObject go = t == typeof(Object) ? null : Load(path, typeof(Object)) as GameObject;
				if (go == null)
				{
					go = GameObject.NewAsset(name);
					Type c = Placeholder.ComponentFor(name);
					if (c != null) go.AddComponent(c);
				}
				return typeof(Component).IsAssignableFrom(t) ? go.GetComponent(t) : go;
			}
			if (t.IsAbstract || !typeof(Object).IsAssignableFrom(t)) return null;
			var o = (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}
		public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			// Finished at once with the asset already loaded; Unity's request completes on a later
			// frame.
			return new ResourceRequest { _asset = Load(path, type), _progress = 1, _done = true };
		}
		/// <summary>
		/// Does nothing, and cached loads stay in the cache, while Unity frees assets nothing
		/// refers to.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { _progress = 1, _done = true }; }
	}

	public static class Debug
	{
		/// <summary>When true, Debug.Log (not warnings or errors) prints nothing.</summary>
		public static bool Quiet;
		static void Write(string level, object message)
		{
			string s = message == null ? "Null" : message.ToString();
			Engine.LogHook?.Invoke(level, s);
			if (level == "Log" && Quiet) return;
			Console.Error.WriteLine("[" + level + "] " + s);
		}
		public static void Log(object message) { Write("Log", message); }
		/// <summary>
		/// The context object is dropped; Unity uses it to point at the object in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Write("Log", message); }
		public static void LogWarning(object message) { Write("Warning", message); }
		public static void LogWarning(object message, Object context) { Write("Warning", message); }
		public static void LogError(object message) { Write("Error", message); }
		public static void LogError(object message, Object context) { Write("Error", message); }
	}

	public struct NetworkPlayer
	{
		/// <summary>
		/// Always the loopback address, not the device's own.
		/// </summary>
		public string ipAddress { get { return "127.0.0.1"; } }
	}

	public static class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}
}
