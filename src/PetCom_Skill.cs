/*
 * Runs a pet's attacks. InitSkill, called from Pet.MyStart, loads the normal skill logic,
 * subscribes to its bullet event, reads the fire interval and casts the special skill once. Each
 * frame outside the none, dying and gameover states, CheckEnemy scans at most every 0.2 seconds
 * and, once the interval has passed, fires at the first opposing collider ahead of the pet.
 * OnFireBulletAfterLoad then aims each bullet the normal skill spawns.
 */
using UnityEngine;

public class PetCom_Skill : MonoBehaviour
{
	private Pet _comPet;
	private SkillLogicBase _logicNormal;
	private int _nPetNorSkillId;
	private SkillLogicBase _logicSkillSpec;
	private int _nPetSpecialSkillId;
	private float lastCheckET;
	private float lastFireTime;
	private float fireDelay = 1.0f;
	private GameObject _fireTraget;
	private bool canFire;
	public float checkRadiu = 5;

	public int PetNorSkillId
	{
		get { return _nPetNorSkillId; }
		set { _nPetNorSkillId = value; }
	}

	public int PetSpecialSkillId
	{
		get { return _nPetSpecialSkillId; }
		set { _nPetSpecialSkillId = value; }
	}

	void Awake()
	{
		_comPet = GetComponent<Pet>();
	}

	void Update()
	{
		if (GameState.none == GameManager.self.state
		    || GameState.dying == GameManager.self.state
		    || GameState.gameover == GameManager.self.state)
		{
			return;
		}

		CheckEnemy();
	}

	public void InitSkill()
	{
		if (_comPet.petInfo == null)
		{
			Debug.LogWarning("<color=orange>[Warning]</color>---找不到宠物数据");
			return;
		}
		var petInfo = _comPet.petInfo;
		_nPetNorSkillId = petInfo.GetNormalSkillId();
		_logicNormal = SkillLogicManager.Instance().GetLogicBySkillID(_nPetNorSkillId);
		if (_logicNormal != null)
		{
			_logicNormal.Init(_comPet.gameObject, _nPetNorSkillId, _comPet);
			_logicNormal._eventOnFireBulletAfterLoad += OnFireBulletAfterLoad;
		}
		fireDelay = petInfo.GetAttackInternal();

		_nPetSpecialSkillId = petInfo.GetSpecialSkillId();
		if (0 == _nPetSpecialSkillId)
		{
			_logicSkillSpec = null;
			return;
		}
		_logicSkillSpec = SkillLogicManager.Instance().GetLogicBySkillID(_nPetSpecialSkillId);
		if (_logicSkillSpec != null)
		{
			_logicSkillSpec.Init(_comPet.gameObject, _nPetSpecialSkillId, _comPet);
			_logicSkillSpec.CastSkill();
		}
	}

	private void DisInit()
	{
		if (_logicNormal != null)
		{
			_logicNormal._eventOnFireBulletAfterLoad -= OnFireBulletAfterLoad;
		}
	}

	/// <summary>
	/// Last step fans out several bullets: with skillParam6 = 10, i = 0, 1, 2, 3, 4 add 0, -10,
	/// +10, -20, +20, and an even skillParam5 adds a further half step of 5.
	/// </summary>
	private void OnFireBulletAfterLoad(Bullet bullet, int i)
	{
		bullet.InitBullet(_nPetNorSkillId, 1, _fireTraget, _comPet.CtrlMaster.isPVPAI);

		// 宠物 攻击方向随着麻大宠物方向变化而变化
		if (2 ==  SkillsConfig.dic[_nPetNorSkillId].skillParam3)
		{
			Vector3 diff = _comPet.CtrlMaster.transform.position - bullet.transform.position;
			diff = new Vector3(diff.x, diff.y, 0.0f);

			// Angle toward the master in degrees, within -90..90, mirrored when the master is to
			// the left: diff (-1, 1) gives asin 0.707 = 45, then 180 - 45 = 135.
			float fRotZ = 180 * (Mathf.Asin(diff.y / diff.magnitude) / Mathf.PI);
			if (diff.x >= 0.0f)
			{
				bullet.transform.eulerAngles = new Vector3(0.0f, 0.0f, fRotZ); 
			}
			else
			{
				bullet.transform.eulerAngles = new Vector3(0.0f, 0.0f, 180.0f - fRotZ); 
			}
		}
		else
		{
			// 宠物方向
			if (transform.eulerAngles.y < 0 || transform.eulerAngles.y > 179)
			{
				// The PvP pet set to y = -90 reads back as 270, so its bullets turn to z = 180,
				// while the player pet at 90 keeps the bullet angle.
				bullet.transform.eulerAngles = new Vector3(0, 0, 180);
			}
		}

		// 同时设置了速度的方向性
		bullet.transform.eulerAngles = new Vector3(bullet.transform.eulerAngles.x, bullet.transform.eulerAngles.y, bullet.transform.eulerAngles.z + Mathf.Pow(-1, i) * SkillsConfig.dic[_nPetNorSkillId].skillParam6 * (i / 2 + i % 2) + (SkillsConfig.dic[_nPetNorSkillId].skillParam5 + 1) % 2 * SkillsConfig.dic[_nPetNorSkillId].skillParam6 / 2);
	}

	private void CheckEnemy()
	{
		if (Time.time < lastCheckET + 0.2f)
		{
			return;
		}
		lastCheckET = Time.time;

		if (Time.time - lastFireTime > fireDelay)
		{
			canFire = true;
		}
		else
		{
			canFire = false;
		}

		if (canFire)
		{
			int nLayer = 0;
			// A PvP AI's pet targets the Player layer and the player's pet the Enemy layer.
			if (_comPet.CtrlMaster.isPVPAI)
			{
				nLayer = ToolsUseful.GetLayerValue("Player");
			}
			else
			{
				nLayer = ToolsUseful.GetLayerValue("Enemy");
			}

			Collider[] colliders = Physics.OverlapSphere(transform.position, checkRadiu, nLayer);
			// Only targets on the side the pet faces count: to the right for the player side, to
			// the left for a PvP AI; the first match is fired at.
			for (int i = 0; i < colliders.Length; i++)
			{
				// 对方位置小于自己位置，那么可以设定为攻击
				if (_comPet.CtrlMaster.isPVPAI && colliders[i].transform.position.x > transform.position.x)
				{
					continue;
				}
				else if (!_comPet.CtrlMaster.isPVPAI && colliders[i].transform.position.x < transform.position.x)
				{
					continue;
				}

				Fire(colliders[i].gameObject);
				break;
			}
		}
	}

	private void Fire(GameObject target)
	{
		// The fire time is stamped before the skill check, so a missing skill config still waits a
		// full interval before the next try.
		lastFireTime = Time.time;
		_fireTraget = target;
		if (!SkillsConfig.dic.ContainsKey(_nPetNorSkillId))
			return;
		if (null != _logicNormal)
		{
			_logicNormal.RunAnimEvent("FireBullet", 0);
		}
	}
}
