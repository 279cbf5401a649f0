// Stands in for the Unity engine's GameObject and Component: components, activation, lookup, messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		readonly Transform _transform;
		internal bool _activeSelf = true, _lc, _asset, _placeholder, _dontDestroy;
		internal string _tag = "Untagged";
		internal int _layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { _lc = true; }
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool raw)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			Engine.gameObjects.Add(this);
		}
		internal static GameObject NewAsset(string name)
		{
			var go = new GameObject(name, true);
			go._asset = go._placeholder = true;
			return go;
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when the tag is not defined in
		/// its tag list.
		/// </summary>
		public string tag { get { return _tag; } set { _tag = value; } }
		/// <summary>
		/// The layer is stored unchecked here, while Unity logs an error for a value outside 0 to
		/// 31.
		/// </summary>
		public int layer { get { return _layer; } set { _layer = value; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy { get { return _activeSelf && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); } }
		public bool CompareTag(string t) { return _tag == t; }
		internal bool IsLive { get { return !_destroyed && !_transform.root.gameObject._asset; } }

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			_activeSelf = value;
			RefreshActive();
		}

		// Recomputes which objects of this subtree take part in the life cycle and calls Awake/OnEnable/OnDisable.
		internal void RefreshActive()
		{
			var changed = new List<GameObject>();
			Collect(this, changed);
			foreach (GameObject go in changed)
				foreach (Component c in go._components.ToArray())
					if (!c._destroyed) { if (go._lc) c.Activate(); else c.Deactivate(); }
		}
		static void Collect(GameObject go, List<GameObject> changed)
		{
			Transform p = go._transform._parent;
			bool now = !go._destroyed && go._activeSelf && (p == null ? !go._asset : p.gameObject._lc);
			if (now != go._lc) { go._lc = now; changed.Add(go); }
			foreach (Transform ch in go._transform._children.ToArray()) Collect(ch.gameObject, changed);
		}

		internal void Attach(Component c)
		{
			c._go = this;
			_components.Add(c);
			Engine.Register(c);
		}

		public Component AddComponent(Type t)
		{
			if (t == typeof(Transform)) return _transform;
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type rt in r.types)
					if ( Find(rt) == null && Placeholder.CanAdd(rt)) AddComponent(rt);
			var c = (Component)Activator.CreateInstance(t, true);
			Attach(c);
			if (_placeholder) Placeholder.Fill(c);
			if (_lc && !c._destroyed) c.Activate();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component Find(Type t)
		{
			foreach (Component c in _components) if (t.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(Type t)
		{
			Component c = Find(t);
			// On a placeholder object, a missing component that Placeholder.CanAdd allows is added
			// and returned. Unity's GetComponent only returns null.
			if (c == null && _placeholder && Placeholder.CanAdd(t)) c = AddComponent(t);
			return c;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in _components) if (c.GetType().Name == type || c.GetType().FullName == type) return c;
			return null;
		}

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component GetComponentInChildren(Type t)
		{
			var l = new List<Component>();
			Collect(_transform, t, false, true, l);
			// Likewise, a placeholder object with no match anywhere below it gets the component
			// added to itself, which Unity never does.
			if (l.Count == 0 && _placeholder && Find(t) == null && Placeholder.CanAdd(t)) return AddComponent(t);
			return l.Count > 0 ? l[0] : null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var l = new List<Component>();
			Collect(_transform, typeof(T), includeInactive, false, l);
			var a = new T[l.Count];
			for (int i = 0; i < a.Length; i++) a[i] = (T)(object)l[i];
			return a;
		}
		static void Collect(Transform tr, Type t, bool inactive, bool first, List<Component> l)
		{
			if (!inactive && !tr.gameObject.activeInHierarchy) return;
			foreach (Component c in tr.gameObject._components)
				if (t.IsInstanceOfType(c)) { l.Add(c); if (first) return; }
			foreach (Transform ch in tr._children) { Collect(ch, t, inactive, first, l); if (first && l.Count > 0) return; }
		}
		public T GetComponentInParent<T>()
		{
			for (Transform tr = _transform; tr != null; tr = tr._parent)
				if (tr.gameObject.activeInHierarchy && tr.gameObject.Find(typeof(T)) is T found) return found;
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool got = false;
			foreach (Component c in _components.ToArray())
				if (c is MonoBehaviour && !c._destroyed) got |= Engine.CallMessage(c, methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			// The options argument is ignored, and nothing is logged when no component answers.
			// Unity logs an error in that case under RequireReceiver.
			SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform ch in _transform._children.ToArray())
				ch.gameObject.BroadcastMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		public static GameObject Find(string name)
		{
			string[] seg = name.Split('/');
			bool rooted = name.StartsWith("/");
			foreach (GameObject go in Engine.gameObjects.ToArray())
			{
				if (!go._lc || go.name != seg[seg.Length - 1]) continue;
				Transform t = go._transform;
				int i = seg.Length - 1;
				for (; i > (rooted ? 1 : 0); i--) { t = t._parent; if (t == null || t.name != seg[i - 1]) break; }
				if (i == (rooted ? 1 : 0) && (!rooted || t._parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An undefined tag simply gives null here, while Unity throws for it.
			foreach (GameObject go in Engine.gameObjects) if (go._lc && go._tag == tag) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Component : Object
	{
		internal GameObject _go;
		public GameObject gameObject { get { return _go; } }
		public Transform transform { get { return _go?.transform; } }
		public override string name { get { return _go != null ? _go.name : base.name; } set { if (_go != null) _go.name = value; else base.name = value; } }
		public string tag { get { return _go.tag; } set { _go.tag = value; } }
		public bool CompareTag(string t) { return _go.CompareTag(t); }

		public Component GetComponent(Type t) { return _go.GetComponent(t); }
		public T GetComponent<T>() { return _go.GetComponent<T>(); }
		public Component GetComponent(string type) { return _go.GetComponent(type); }
		public T GetComponentInChildren<T>() { return _go.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type t) { return _go.GetComponentInChildren(t); }
		public T[] GetComponentsInChildren<T>() { return _go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return _go.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return _go.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { _go.SendMessage(methodName); }
		public void SendMessage(string methodName, SendMessageOptions options) { _go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value) { _go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { _go.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { _go.BroadcastMessage(methodName, value, options); }

		public Renderer renderer { get { return _go.renderer; } }
		public Collider collider { get { return _go.collider; } }
		public Animation animation { get { return _go.animation; } }
		public Camera camera { get { return _go.camera; } }
		public Rigidbody rigidbody { get { return _go.rigidbody; } }

		// life-cycle hooks of the stand-in
		internal virtual void Activate() { }
		internal virtual void Deactivate() { }
		internal virtual void Destroyed(bool wasActive) { }
		internal virtual void Tick() { }
	}
}
