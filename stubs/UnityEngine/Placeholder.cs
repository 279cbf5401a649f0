// Stands in for the Unity engine's prefab and scene data: the placeholder rules (blank objects with the expected parts).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Placeholder
	{
		const int MaxDepth = 3;
		static readonly List<Type> path = new List<Type>();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();
		static readonly Dictionary<string, Type> exact = new Dictionary<string, Type>(), anyCase = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

		internal static bool CanAdd(Type t)
		{
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t != typeof(Transform);
		}

		internal static GameObject NewChild(Transform parent, string name)
		{
			var go = new GameObject(name, true);
			go._placeholder = true;
			go.transform._parent = parent;
			parent._children.Add(go.transform);
			go.RefreshActive();
			return go;
		}

		// The MonoBehaviour type an asset name stands for: an alias the host registered, else a type of that name
		// (exact case first, then case ignored), looked up in the assemblies that build on the engine stand-in.
		internal static Type ComponentFor(string assetName)
		{
			if (Engine.assetAliases.TryGetValue(assetName, out Type t)) return t;
			Assembly engine = typeof(Object).Assembly;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (!scanned.Add(a) || a != engine && !Array.Exists(a.GetReferencedAssemblies(), n => n.Name == engine.GetName().Name)) continue;
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type x in types)
					if (x != null && typeof(MonoBehaviour).IsAssignableFrom(x) && CanAdd(x))
					{
						if (!exact.ContainsKey(x.Name)) exact[x.Name] = x;
						if (!anyCase.ContainsKey(x.Name)) anyCase[x.Name] = x;
					}
			}
			return exact.TryGetValue(assetName, out t) || anyCase.TryGetValue(assetName, out t) ? t : null;
		}

		// Fills the null inspector fields (public or [SerializeField], of a GameObject or Component type) of a
		// component on a placeholder with placeholder children named after the fields; bounded against cycles.
		internal static void Fill(Component c)
		{
			Type ct = c.GetType();
			if (ct.Assembly == typeof(Object).Assembly || path.Count >= MaxDepth || path.Contains(ct)) return;
			path.Add(ct);
			try
			{
				for (Type t = ct; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Type ft = f.FieldType;
						if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null) continue;
						// serialized arrays and lists are empty, not null, as the engine deserializes them
						if (ft.IsArray) { f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0)); continue; }
						if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { f.SetValue(c, Activator.CreateInstance(ft)); continue; }
						if (f.IsDefined(typeof(HideInInspector), true)) continue;
						if (ft != typeof(GameObject) && ft != typeof(Transform) && (!CanAdd(ft) || path.Contains(ft))) continue;
						Transform tr = null;
						foreach (Transform ch in c.transform._children) if (ch.name == f.Name) { tr = ch; break; }
						GameObject child = tr != null ? tr.gameObject : NewChild(c.transform, f.Name);
						f.SetValue(c, ft == typeof(GameObject) ? child : ft == typeof(Transform) ? child.transform : (object)child.GetComponent(ft));
					}
			}
			finally { path.RemoveAt(path.Count - 1); }
		}
	}
}
