/*
 * Shows one weapon model as a child of this object with configurable local scale and rotation, and
 * puts it and its children on the NGUI layer.
 */
using UnityEngine;
using System;

public class ExhibitWeaponAI : ExhibitBaseAI 
{
	private int _nWeaponId;
	public Vector3 _scale = Vector3.one;
	public Vector3 _eulerAngles = Vector3.zero;

	private Transform _trWeapon;
	private int _nLoadSerial;

	public override void Init(int nWeaponId)
	{
		if (!WeaponConfig.dic.ContainsKey(nWeaponId))
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---" + nWeaponId + "木有！！！");
			return;
		}

		if (_nWeaponId == nWeaponId && null != _trWeapon)
			return;

		if (null != _trWeapon)
		{
			Destroy(_trWeapon.gameObject);
			_trWeapon = null;
		}

		var weaponConfig = WeaponConfig.dic[nWeaponId];

		_nWeaponId = nWeaponId;
		// Each request takes a new serial, and its callback runs only while that serial is still
		// the latest: after Init(A) takes 1 and Init(B) takes 2, a late load of A is ignored.
		int nSerial = ++_nLoadSerial;
		ResourceManager.MyResMgr.AddRequest(weaponConfig.weaponPrefabName, "Prefabs/Weapon", (asset, arg) =>
		{
			if (nSerial == _nLoadSerial)
				OnLoadWeapon(asset, arg);
		});
	}

	private void OnLoadWeapon(UnityEngine.Object assert, object arg)
	{
		if (null == assert)
		{
			return;
		}

		var instantiate = (GameObject)Instantiate(assert);
		instantiate.transform.parent = transform;
		instantiate.transform.localPosition = Vector3.zero;
		instantiate.transform.localScale = _scale;
		instantiate.transform.localEulerAngles = _eulerAngles;

		_trWeapon = instantiate.transform;

		_trWeapon.gameObject.layer = ToolsUseful.GetLayerIndex("NGUI");
		// The root's layer is set directly; its children get the same layer through
		// ProcessChildren.
		ToolsUseful.ProcessChildren(_trWeapon, (Transform child) =>
		{
			child.gameObject.layer = ToolsUseful.GetLayerIndex("NGUI");
		});
	}
}
