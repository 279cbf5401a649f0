// Stands in for the Unity engine's player loop: the entry point the host and tests drive (frames, scenes, assets).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Component> ticked = new List<Component>();
		internal static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Type> assetAliases = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		internal static readonly List<KeyValuePair<string, AsyncOperation>> pendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
		internal static bool inStep, loading;

		internal class InvokeEntry { public MonoBehaviour owner; public string method; public float due, rate; }

		/// <summary>Folder holding the data that Resources.Load reads.</summary>
		public static string DataPath = Path.Combine(Environment.CurrentDirectory, "Resources");
		/// <summary>Folder for PlayerPrefs and other persistent files.</summary>
		public static string PersistentDataPath { get { return Application.persistentDataPath; } set { Application.persistentDataPath = value; PlayerPrefs.Reload(); } }
		/// <summary>Unscaled length of one frame in seconds.</summary>
		public static float FrameTime = 1f / 30f;
		public static bool QuitRequested { get; internal set; }
		/// <summary>Receives every Debug message (level, text) besides standard error.</summary>
		public static Action<string, string> LogHook;

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterAsset(string assetName, Type component) { assetAliases[assetName] = component; }

		public static IList<GameObject> RootObjects
		{
			get { return gameObjects.FindAll(g => g.transform._parent == null && g.IsLive); }
		}

		public static void Step(int frames) { for (int i = 0; i < frames; i++) Step(); }

		public static void Step()
		{
			inStep = true;
			try
			{
				Time.Advance();
				RunStarts();
				// FixedUpdate runs exactly once per Step here. Unity runs it zero or more times
				// per frame, depending on the fixed timestep and the time that has passed.
				foreach (MonoBehaviour b in behaviours.ToArray()) if (Runs(b)) CallMessage(b, "FixedUpdate", null);
				// Coroutines waiting on WaitForFixedUpdate resume here before Physics.Simulate.
				// Unity resumes them after its physics step and the collision and trigger
				// callbacks.
				ResumeCoroutines(c => c.wait is WaitForFixedUpdate && c.waitFrame < Time.frameCount);
				Physics.Simulate();
				RunStarts();
				foreach (MonoBehaviour b in behaviours.ToArray()) if (Runs(b)) CallMessage(b, "Update", null);
				ResumeCoroutines(c => !(c.wait is WaitForFixedUpdate || c.wait is WaitForEndOfFrame) && Ready(c));
				foreach (InvokeEntry e in invokes.ToArray())
				{
					if (!invokes.Contains(e) || !Due(e.due)) continue;
					if (e.owner == null) { invokes.Remove(e); continue; }
					if (e.rate > 0) e.due += e.rate; else invokes.Remove(e);
					CallMessage(e.owner, e.method, null);
				}
				foreach (Component c in ticked.ToArray()) if (!c._destroyed && c._go._lc) c.Tick();
				foreach (MonoBehaviour b in behaviours.ToArray()) if (Runs(b)) CallMessage(b, "LateUpdate", null);
				ResumeCoroutines(c => c.wait is WaitForEndOfFrame);
				foreach (var kv in pendingDestroy.ToArray())
					if (Due(kv.Value)) { pendingDestroy.Remove(kv); DestroyNow(kv.Key); }
				Input.EndFrame();
				foreach (var kv in pendingLoads.ToArray())
				{
					AsyncOperation op = kv.Value;
					// Progress here grows by 0.3 per Step and stops at 0.9 until
					// allowSceneActivation is set, while Unity's progress follows the real loading
					// work. Starting from 0, it reads 0.3, 0.6 and 0.9 after three Steps. The
					// scene then loads on the first later Step that finds activation allowed.
					if (op != null && op._progress < 0.9f) { op._progress = Math.Min(0.9f, op._progress + 0.3f); continue; }
					if (op != null && !op.allowSceneActivation) continue;
					pendingLoads.Remove(kv);
					LoadScene(kv.Key);
					if (op != null) { op._progress = 1f; op._done = true; }
				}
			}
			finally { inStep = false; }
		}

		static bool Due(float at) { return Time.time >= at - 1e-4f; }	// float sums of the frame time may fall a hair short
		static bool Runs(MonoBehaviour b) { return b._started && b._onEnabled && !b._destroyed && b._go._lc; }

		static void RunStarts()
		{
			for (bool any = true; any; )
			{
				any = false;
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (!b._started && b._onEnabled && !b._destroyed && b._go._lc)
					{
						b._started = any = true;
						object r = CallMessage(b, "Start", null, out bool found);
						if (r is IEnumerator e) StartCoroutine(b, e, "Start");
					}
			}
		}

		/// <summary>Destroys every object and forgets scenes, assets, time and input, for a fresh boot.</summary>
		public static void Reset()
		{
			foreach (GameObject go in gameObjects.ToArray()) if (go.transform._parent == null) DestroyNow(go);
			gameObjects.Clear(); behaviours.Clear(); ticked.Clear(); pendingDestroy.Clear(); coroutines.Clear(); invokes.Clear();
			scenes.Clear(); assetAliases.Clear(); pendingLoads.Clear();
			Resources.cache.Clear();
			Physics.Reset();
			Time.Reset(); Input.Reset(); Random.InitState(0);
			Application.loadedLevelName = ""; Application.loadedLevel = -1;
			QuitRequested = false;
			PlayerPrefs.Reload();
		}

		internal static void Register(Component c)
		{
			if (c is MonoBehaviour b) behaviours.Add(b);
			if (c is Animation) ticked.Add(c);
		}

		// ---- destruction ----
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj._destroyed) return;
			if (obj is GameObject go)
			{
				var all = new List<GameObject>();
				Subtree(go, all);
				foreach (GameObject g in all)
				{
					bool was = g._lc;
					g._lc = false;
					foreach (Component c in g._components.ToArray()) if (!c._destroyed) Safe(() => c.Destroyed(was));
				}
				go.transform._parent?._children.Remove(go.transform);
				foreach (GameObject g in all)
				{
					g._destroyed = true;
					foreach (Component c in g._components) { c._destroyed = true; Unregister(c); }
					gameObjects.Remove(g);
				}
			}
			else if (obj is Component c)
			{
				if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
				Safe(() => c.Destroyed(c._go != null && c._go._lc));
				c._destroyed = true;
				c._go?._components.Remove(c);
				Unregister(c);
			}
			else obj._destroyed = true;
		}
		static void Subtree(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform ch in go.transform._children) Subtree(ch.gameObject, all);
		}
		static void Unregister(Component c)
		{
			if (c is MonoBehaviour b) behaviours.Remove(b);
			ticked.Remove(c);
		}

		// ---- scenes ----
		internal static void LoadLevel(string name, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered."); return; }
			// Outside a Step and outside a load, a plain load happens at once in this stub,
			// whereas Unity's SceneManager.LoadScene completes in the next frame. Inside a Step it
			// waits for the pending-load pass at the end of that same Step.
			if (inStep || loading || op != null) pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			else LoadScene(name);
		}
		static void LoadScene(string name)
		{
			loading = true;
			try
			{
				foreach (GameObject go in gameObjects.ToArray())
					if (go.transform._parent == null && !go._asset && !go._dontDestroy) DestroyNow(go);
				Application.loadedLevelName = name;
				// The level index is the name's position among the registered scenes, where Unity
				// takes it from the build settings.
				Application.loadedLevel = new List<string>(scenes.Keys).IndexOf(name);
				Time.LevelLoaded();
				Safe(scenes[name]);
			}
			finally { loading = false; }
		}

		/// <summary>
		/// The prefab a Resources path loads, as the host writes its data: a plain object (no placeholder rules)
		/// that Resources.Load returns from then on. Its parts are children parented to it before they get components.
		/// </summary>
		public static GameObject NewPrefab(string path)
		{
			GameObject go = GameObject.NewAsset(path.Substring(path.LastIndexOf('/') + 1));
			go._placeholder = false;
			Resources.cache[typeof(Object).FullName + "|" + path] = go;
			return go;
		}

		/// <summary>A placeholder object in the scene (the placeholder rules apply to it and to its components).</summary>
		public static GameObject NewPlaceholder(string name, Transform parent, params Type[] components)
		{
			GameObject go = parent != null ? Placeholder.NewChild(parent, name) : new GameObject(name) { _placeholder = true };
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		// ---- messages by reflection, any access modifier ----
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args && !mi.ContainsGenericParameters) { m = mi; break; }
			return methods[(type, name, args)] = m;
		}
		internal static bool CallMessage(Component target, string name, object arg)
		{
			CallMessage(target, name, arg, out bool found);
			return found;
		}
		static object CallMessage(Component target, string name, object arg, out bool found)
		{
			MethodInfo m = null;
			if (arg != null) m = FindMethod(target.GetType(), name, 1);
			if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)) m = null;
			object[] args = m != null ? new[] { arg } : null;
			if (m == null) m = FindMethod(target.GetType(), name, 0);
			found = m != null;
			if (m == null) return null;
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			catch (Exception e) { Debug.LogError(e); }
			return null;
		}
		internal static void Safe(Action a)
		{
			try { a(); } catch (Exception e) { Debug.LogError(e); }
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (owner._go == null || !owner._go._lc || owner._destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, methodName = name };
			c.stack.Push(routine);
			coroutines.Add(c);
			Run(c);
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner == owner && (which == null || which(c))) { c.done = true; coroutines.Remove(c); }
		}
		static bool Ready(Coroutine c)
		{
			object w = c.wait;
			if (c.waitFrame >= Time.frameCount) return false;	// nothing resumes in the frame it yielded
			if (w is WaitForSeconds) return Due(c.resumeAt);
			if (w is AsyncOperation op) return op.isDone;
			if (w is Coroutine co) return co.done;
			return true;
		}
		static void ResumeCoroutines(Predicate<Coroutine> ready)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !coroutines.Contains(c)) continue;
				if (c.owner == null || !c.owner._go._lc) { c.done = true; coroutines.Remove(c); continue; }
				if (ready(c)) Run(c);
			}
		}
		// a coroutine that waits on the finished one goes on at once
		static void Finish(Coroutine c)
		{
			c.done = true;
			coroutines.Remove(c);
			foreach (Coroutine w in coroutines.ToArray())
				if (w.wait == c && !w.done && w.owner != null && w.owner._go._lc) Run(w);
		}
		static void Run(Coroutine c)
		{
			while (!c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(e); moved = false; c.stack.Clear(); }
				if (c.done) return;	// stopped from inside
				if (!moved)
				{
					if (c.stack.Count > 0) c.stack.Pop();
					if (c.stack.Count == 0) { Finish(c); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is Coroutine co && co.done) continue;
				c.wait = y;
				c.waitFrame = Time.frameCount;
				if (y is WaitForSeconds ws) c.resumeAt = Time.time + ws.seconds;
				return;
			}
		}
	}
}
