/*
 * Shows one pet model as a child of this object. Init checks the ID against PetConfig, returns if
 * that pet is already shown, destroys the old model and requests the prefab named petPrefabName
 * plus "Ex". OnLoadPet drops loads whose asset name no longer matches _nPetId and places the
 * instance at local origin with unit scale.
 */
using UnityEngine;

public class ExhibitPetAI : ExhibitBaseAI 
{
	private Transform _pet;

	private int _nPetId;

	public override void Init(int nPetId)
	{
		if (!PetConfig.dic.ContainsKey(nPetId))
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---" + nPetId + "木有！！！");
			return;
		}

		if (_nPetId == nPetId && null != _pet)
			return;

		if (null != _pet)
		{
			Destroy(_pet.gameObject);
			_pet = null;
		}

		var petConfig = PetConfig.dic[nPetId];

		_nPetId = nPetId;
		ResourceManager.MyResMgr.AddRequest(petConfig.petPrefabName + "Ex", "Prefabs/PetExhibit", OnLoadPet);
	}

	private void OnLoadPet(Object assert, object arg)
	{
		if (null == assert)
		{
			_pet = null;
			Debug.LogWarning("<color=orange>[Warning]</color>---assert is null !!!!");
			return;
		}
		// A load that belongs to an earlier request is ignored.
		if (assert.name != PetConfig.dic[_nPetId].petPrefabName + "Ex")
			return;
		if (null != _pet)
			Destroy(_pet.gameObject);
		var instantiate = Instantiate(assert) as GameObject;
		instantiate.transform.parent = transform;
		instantiate.transform.localPosition = Vector3.zero;
		instantiate.transform.localScale = Vector3.one;

		_pet = instantiate.transform;
	}
}
