using UnityEngine;
using System.Collections;

/// <summary>
/// Plays one-shot particle effects from the object pool. Effects are placed, bound and started
/// when loaded, and go back to the pool after _fLifeTime unless "destroyAuto" is false (the
/// caller then returns them itself).
/// </summary>
public class OneShotEffectMgr : MonoBehaviour
{
	private static OneShotEffectMgr _instance;

	public float _fLifeTime = 3f;

	private class EffectRequest
	{
		public Vector3 _vecPos;
		public Transform _bindPoint;
		public bool _bHasRotation;
		public Vector3 _vecRotation;
		public bool _bHasEulerY;
		public float _fEulerY;
		public bool _bDestroyAuto = true;
		public System.Action _actionEnd;
		public System.Action<GameObject> _actionLoaded;
	}

	/// <summary>
	/// The manager; made on first use and kept across scenes.
	/// </summary>
	public static OneShotEffectMgr Instance()
	{
		if (_instance == null)
		{
			GameObject go = new GameObject("OneShotEffectMgr");
			DontDestroyOnLoad(go);
			_instance = go.AddComponent<OneShotEffectMgr>();
		}
		return _instance;
	}

	public static OneShotEffectMgr _Instance
	{
		get { return Instance(); }
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	/// <summary>
	/// Keys: "name" and "folder" of the prefab, "position", optional "bindPoint" (Transform to
	/// follow), "rotation" (euler angles), "eulerAnglesy" (y angle only) and "destroyAuto".
	/// actionLoaded gets the effect object as soon as it plays.
	/// </summary>
	public void OneShotParticleEffect(Hashtable tableParam, System.Action actionEnd = null, System.Action<GameObject> actionLoaded = null)
	{
		string strName = string.Empty;
		string strFolder = "Particle/Bullet";
		if (!ToolsUseful.GetTableParam<string>(tableParam, "name", ref strName) || string.IsNullOrEmpty(strName))
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---OneShotParticleEffect needs a name");
			return;
		}
		ToolsUseful.GetTableParam<string>(tableParam, "folder", ref strFolder);

		EffectRequest req = new EffectRequest();
		ToolsUseful.GetTableParam<Vector3>(tableParam, "position", ref req._vecPos);
		ToolsUseful.GetTableParam<Transform>(tableParam, "bindPoint", ref req._bindPoint);
		req._bHasRotation = ToolsUseful.GetTableParam<Vector3>(tableParam, "rotation", ref req._vecRotation);
		req._bHasEulerY = ToolsUseful.GetTableParam<float>(tableParam, "eulerAnglesy", ref req._fEulerY);
		ToolsUseful.GetTableParam<bool>(tableParam, "destroyAuto", ref req._bDestroyAuto);
		req._actionEnd = actionEnd;
		req._actionLoaded = actionLoaded;

		ResourceManager.MyResMgr.AddRequestObjPool(strName, strFolder, OnEffectLoaded, req);
	}

	public void OneShotParticleEffect(OneShotParticleParam param)
	{
		EffectRequest req = new EffectRequest();
		req._vecPos = param._vecPos;
		req._bindPoint = param._bindPos;
		req._actionEnd = param._effectComplete;

		ResourceManager.MyResMgr.AddRequestObjPool(param._strName, param._strFolder, OnEffectLoaded, req);
	}

	private void OnEffectLoaded(Object asset, object arg)
	{
		GameObject goEffect = asset as GameObject;
		EffectRequest req = (EffectRequest)arg;
		if (goEffect == null)
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---Effect load failed");
			return;
		}

		Transform tr = goEffect.transform;
		// A bound point that died while loading leaves the effect unbound at the asked position.
		if (req._bindPoint != null)
		{
			tr.parent = req._bindPoint;
		}
		tr.position = req._vecPos;
		if (req._bHasRotation)
		{
			tr.eulerAngles = req._vecRotation;
		}
		else if (req._bHasEulerY)
		{
			Vector3 vecEuler = tr.eulerAngles;
			vecEuler.y = req._fEulerY;
			tr.eulerAngles = vecEuler;
		}

		goEffect.SetActive(true);
		ParticleSystem[] arrPs = goEffect.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < arrPs.Length; i++)
		{
			arrPs[i].Clear();
			arrPs[i].Play();
		}

		if (req._actionLoaded != null)
		{
			req._actionLoaded(goEffect);
		}

		if (req._bDestroyAuto)
		{
			StartCoroutine(OnRecycle(goEffect, req._actionEnd));
		}
	}

	IEnumerator OnRecycle(GameObject goEffect, System.Action actionEnd)
	{
		yield return new WaitForSeconds(_fLifeTime);

		// The effect may already be gone with the object it was bound to.
		if (goEffect != null)
		{
			if (ObjectPool.Instance() != null)
			{
				ObjectPool.Instance().PutInObject(goEffect);
			}
			else
			{
				Destroy(goEffect);
			}
		}
		if (actionEnd != null)
		{
			actionEnd();
		}
	}
}
