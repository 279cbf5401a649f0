// Stands in for the Unity engine's UnityEngine.Object: Unity's null, Destroy, DontDestroyOnLoad, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal bool _destroyed;
		internal int _id = ++nextId;
		string _name = "";

		public virtual string name { get { return _name; } set { _name = value ?? ""; } }
		public int GetInstanceID() { return _id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && IsNull(this); }
		public override int GetHashCode() { return _id; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o._destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			// For an object that is not a root, this stub marks its root to survive scene loads,
			// whereas Unity only does this for root objects and warns otherwise.
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject._dontDestroy = true;
		}

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }

		// Copies like the engine: the hierarchy, each component's serialized fields, references inside re-pointed.
		static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy._id = ++nextId;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform._lp = pos ?? src.transform.position;
			root.transform._lr = rot ?? src.transform.rotation;
			foreach (var kv in new List<KeyValuePair<object, object>>(map))
				if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
			root.RefreshActive();
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name, true);
			map[src] = go; map[src.transform] = go.transform;
			go._activeSelf = src._activeSelf; go._tag = src._tag; go._layer = src._layer; go._placeholder = src._placeholder;
			Transform t = go.transform, st = src.transform;
			t._lp = st._lp; t._lr = st._lr; t._ls = st._ls;
			if (parent != null) { t._parent = parent; parent._children.Add(t); }
			foreach (Component c in src._components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				map[c] = n;
				go.Attach(n);
			}
			foreach (Transform ch in st._children.ToArray()) CopyTree(ch.gameObject, t, map);
			return go;
		}

		static readonly Assembly engineAsm = typeof(Object).Assembly;
		static bool IsEngineBase(Type t) { return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour); }

		internal static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && !IsEngineBase(t) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f, t)) continue;
					object v = f.GetValue(src);
					if (CloneValue(v, map, out object nv)) f.SetValue(dst, nv);
				}
		}

		static bool Serialized(FieldInfo f, Type owner)
		{
			if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			if (owner.Assembly == engineAsm) return true;	// stand-in types keep all their state
			return !f.IsInitOnly && f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		static bool CloneValue(object v, Dictionary<object, object> map, out object nv)
		{
			nv = v;
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return true;
			if (v.GetType().IsValueType)
			{
				// a game's [Serializable] struct may hold object references that must point into the copy
				if (v.GetType().Assembly == engineAsm || !v.GetType().IsSerializable) return true;
				object b = Activator.CreateInstance(v.GetType());
				CopyFields(v, b, map);
				nv = b; return true;
			}
			if (v is Object) { if (map.TryGetValue(v, out object m)) nv = m; return true; }
			if (map.TryGetValue(v, out object done)) { nv = done; return true; }
			Type t = v.GetType();
			if (v is Array a)
			{
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = na;
				for (int i = 0; i < a.Length; i++) { CloneValue(a.GetValue(i), map, out object e); na.SetValue(e, i); }
				nv = na; return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(t);
				map[v] = nl;
				foreach (object e in (IList)v) { CloneValue(e, map, out object ne); nl.Add(ne); }
				nv = nl; return true;
			}
			if (t.IsSerializable && !(v is IDictionary) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				object n = Activator.CreateInstance(t, true);
				map[v] = n;
				CopyFields(v, n, map);
				nv = n; return true;
			}
			return t.Assembly == engineAsm;	// other plain objects: the engine doesn't serialize them
		}
	}
}
