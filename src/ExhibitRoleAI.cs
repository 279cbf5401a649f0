/*
 * Displays a hero model for an exhibit view, then optionally its embellishments and equipped pet.
 * InitEx records the hero and its data sources and requests the hero prefab; OnLoadRole
 * instantiates it under this object, moves it to the NGUI layer, hands it to EmbellishCtrlMgr and
 * starts the pet load. The pet is parented to a bind point on the role, so it can only load after
 * the role exists, and SwitchEmbellish does nothing until then.
 */
using UnityEngine;
using System;

public class ExhibitRoleAI : ExhibitBaseAI
{

	public Action<Transform> _actionAfterLoad;

	public Vector3 _vecPetInitRotation = Vector3.zero;

	public Vector3 _vecRoleInitRotation = Vector3.zero;

	public bool _bIncudePet = true;
	public bool _bIncludeEmbellish = true;

	private Transform _role;
	private Transform _pet;

	private int _nHeroID;
	private HeroInfo _heroInfo;
	private PetInfoBase _petInfo;

	private int _nPetId;
	private RoleBindPointsMgr _bingPoint = new RoleBindPointsMgr();
	private EmbellishCtrlMgr _weaponCtrlMgr = new EmbellishCtrlMgr();

	/// <summary>
	/// Passing null data makes InitEx fall back to the HeroInfo and PetInfo singletons.
	/// </summary>
	public override void Init(int nParamId)
	{
		InitEx(nParamId, null, null);
	}

	public void InitEx(int nHeroID, HeroInfo heroInfo, PetInfoBase petInfo)
	{
		if (!Hero.dic.ContainsKey(nHeroID))
		{
			return;
		}
		if (_nHeroID == nHeroID && null != _role)
			return;

		if (null != _role)
		{
			Destroy(_role.gameObject);
			_role = null;
		}

		_nHeroID = nHeroID;
		_heroInfo = heroInfo;
		_petInfo = petInfo;

		if (null == _heroInfo)
		{
			_heroInfo = HeroInfo.Instance();
		}
		if (null == _petInfo)
		{
			_petInfo = PetInfo.Instance();
		}

		ResourceManager.MyResMgr.AddRequest(Hero.dic[nHeroID].heroProfeb, "Prefabs/RoleExhibit", OnLoadRole);
	}

	public void UpdatePet()
	{
		InitPet(_nHeroID, _petInfo);
	}

	/// <summary>
	/// Zeroing both IDs keeps the next InitEx or pet load from being skipped as a repeat.
	/// </summary>
	public void Reset()
	{
		_nHeroID = 0;
		if (null != _role)
		{
			Destroy(_role.gameObject);
		}

		_nPetId = 0;
		if (null != _pet)
		{
			Destroy(_pet.gameObject);
		}
	}

	private void OnLoadRole(UnityEngine.Object assert, object arg)
	{
		if (null == assert)
		{
			_role = null;
			Debug.LogWarning("<color=orange>[Warning]</color>---assert is null !!!!");
			return;
		}
		// A load that belongs to an earlier request is ignored.
		if (assert.name != Hero.dic[_nHeroID].heroProfeb)
			return;
		if (null != _role)
			Destroy(_role.gameObject);
		var instantiate = Instantiate(assert) as GameObject;

		instantiate.transform.parent = transform;
		instantiate.transform.localPosition = Vector3.zero;
		instantiate.transform.localScale = Vector3.one;

		// Iterating a Transform visits only its direct children, so deeper descendants keep their
		// layer here.
		foreach (Transform item in instantiate.transform)
		{
			ChangeLayer(item.gameObject);
		}

		instantiate.transform.eulerAngles = _vecRoleInitRotation;
		_role = instantiate.transform;

		if (_bIncludeEmbellish)
		{
			// ChangeLayer is passed as the after-load callback, so embellishments loaded later
			// also land on the NGUI layer.
			_weaponCtrlMgr.Init_Embellish(_nHeroID, _heroInfo, _bingPoint, _role, ChangeLayer);
		}

		if (_bIncudePet)
		{
			InitPet(_nHeroID, _petInfo);
		}

		if (null != _actionAfterLoad)
		{
			_actionAfterLoad(_role);
		}
	}

	private void InitPet(int nHeroId, PetInfoBase petInfo)
	{

		// A pet ID of 0 means nothing is equipped, and any pet still shown is destroyed.
		int nPetId = petInfo.GetEquipedPetId(nHeroId);
		if (0 != nPetId)
		{
			if (_nPetId == nPetId && null != _pet)
				return;

			if (null != _pet)
			{
				Destroy(_pet.gameObject);
				_pet = null;
			}

			// The pet ID rides along as the request argument; OnLoadPet sets _nPetId from it
			// rather than at request time.
			ResourceManager.MyResMgr.AddRequest(PetConfig.dic[nPetId].petPrefabName + "Ex", "Prefabs/PetExhibit", OnLoadPet, nPetId);
		}
		else
		{
			if (null != _pet)
			{
				Destroy(_pet.gameObject);
				_nPetId = 0;
			}
		}
	}

	private void OnLoadPet(UnityEngine.Object assert, object arg)
	{
		if (null == assert)
		{
			_pet = null;
			_nPetId = 0;
			Debug.LogWarning("<color=orange>[Warning]</color>---assert is null !!!!");
			return;
		}
		_nPetId = (int)arg;
		var instantiate = Instantiate(assert) as GameObject;

		_bingPoint.ReGenerateBindPoints(PetConfig.dic[_nPetId].petBlind, _role, true);
		var bindPoint = _bingPoint.GetBindPointEx(PetConfig.dic[_nPetId].petBlind, _role, 0, _role);

		instantiate.transform.parent = bindPoint;
		instantiate.transform.localPosition = Vector3.zero;
		instantiate.transform.localScale = Vector3.one;
		instantiate.transform.eulerAngles = _vecPetInitRotation;

		_pet = instantiate.transform;
	}

	private void ChangeLayer(GameObject go)
	{
		go.layer = ToolsUseful.GetLayerIndex("NGUI");
	}

	public void SwitchEmbellish(EmbellishType eType, int nEmbelishID)
	{
		if (null == _role)
		{
			return;
		}

		// An ID of 0 drops the embellishment of that type; any other ID switches to it and then
		// clears the bind point manager.
		if (0 == nEmbelishID)
		{
			_weaponCtrlMgr.DropEmbellish(eType, _nHeroID, ChangeLayer);
		}
		else
		{
			_weaponCtrlMgr.SwitchEmbellish(eType, nEmbelishID, ChangeLayer);
			_bingPoint.ClearAll();
		}
	}
}
