using System.Collections.Generic;
using UnityEngine;

namespace ResourceManager
{
	/// <summary>
	/// Called with the loaded asset (null when the path has none) and the argument given with the request.
	/// </summary>
	public delegate void RequestDelegate(Object assert, object arg);

	/// <summary>
	/// Loads assets by folder and name through Resources.Load and hands them to the callback before
	/// returning (bSync is always honoured that way). AddRequest gives the asset itself (callers
	/// instantiate it); AddRequestObjPool gives an instance taken from ObjectPool or copied from it.
	/// </summary>
	public static class MyResMgr
	{
		// assets kept until ClearObject, keyed by "group/name"
		static Dictionary<string, Object> _dictCache = new Dictionary<string, Object>();

		public static void AddRequest(string name, string group, RequestDelegate callback, object arg = null, bool bCache = true, bool bSync = true)
		{
			Object asset = Load(name, group, AssetType(group), bCache);
			if (callback != null)
			{
				callback(asset, arg);
			}
		}

		/// <summary>
		/// The callback gets an inactive instance; it goes back to the pool through ObjectPool's
		/// PutInObject/DestroyObject, which keys it by the asset's name.
		/// </summary>
		public static void AddRequestObjPool(string name, string group, RequestDelegate callback, object arg = null)
		{
			ObjectPool pool = ObjectPool.Instance();
			Object obj = null;
			if (pool != null && pool.m_ObjsDic.ContainsKey(name) && pool.m_ObjsDic[name].Count > 0)
			{
				obj = pool.GetObject(name);
			}
			else
			{
				Object asset = Load(name, group, typeof(GameObject), true);
				if (asset != null)
				{
					obj = pool != null ? pool.InstantiateObj(asset) : Instantiate(asset);
				}
			}
			if (callback != null)
			{
				callback(obj, arg);
			}
		}

		/// <summary>
		/// The atlas prefab's UIAtlas component is what the callback gets.
		/// </summary>
		public static void AddRequestUIAtlas(string name, string group, RequestDelegate callback, object arg = null, bool bCache = true, bool bSync = true)
		{
			Object asset = Load(name, group, typeof(UIAtlas), bCache);
			if (callback != null)
			{
				callback(asset, arg);
			}
		}

		public static void ClearObject()
		{
			_dictCache.Clear();
		}

		static Object Instantiate(Object asset)
		{
			GameObject go = (GameObject)Object.Instantiate(asset);
			go.name = asset.name;
			go.SetActive(false);
			return go;
		}

		static Object Load(string name, string group, System.Type type, bool bCache)
		{
			string path = string.IsNullOrEmpty(group) ? name : group + "/" + name;
			Object asset;
			if (_dictCache.TryGetValue(path, out asset) && asset != null)
			{
				return asset;
			}
			asset = Resources.Load(path, type);
			if (asset == null)
			{
				Debug.LogWarning("<color=orange>[Warning]</color>---MyResMgr: no asset at " + path);
			}
			else if (bCache)
			{
				_dictCache[path] = asset;
			}
			return asset;
		}

		// folders holding something other than prefabs
		static System.Type AssetType(string group)
		{
			if (group == "AnimationClip")
			{
				return typeof(AnimationClip);
			}
			if (group == "Audio" || group == "Music")
			{
				return typeof(AudioClip);
			}
			if (group != null && group.StartsWith("Texture"))
			{
				return typeof(Texture2D);
			}
			return typeof(GameObject);
		}
	}
}
