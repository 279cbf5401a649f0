/*
 * Skill logic that fires pooled bullet prefabs. A cast with an animation only plays it and returns
 * false, leaving the FireBullet event to spawn the bullets; without one it applies range buffs at
 * once. FireBullet switches the caster's fire point, plays a muzzle effect and queues skillParam5
 * bullet loads, each delayed by skillParam14 times its index. OnFireBullet then places, aims and
 * configures each loaded bullet from the caster's stats.
 */
using System;
using UnityEngine;

public class SkillLogic_Bullet : SkillLogicBase
{
	public SkillLogic_Bullet()
	{
		this._logicType = SkillLogicType.Bullet;
	}

	public override void Init(GameObject attacker, int nSkillID, ISkillCaster shotter)
	{
		base.Init(attacker, nSkillID, shotter);
	}

	public override bool CastSkill()
	{
		base.CastSkill();
		if (SkillsConfig.dic[this._nSkillID].skillAnimationId > 0)
		{
			this._shooter.PlayAnim(SkillsConfig.dic[this._nSkillID].skillAnimationId);
			return false;
		}
		this.GenerateRangeHitters();
		this.AddBuff();
		return true;
	}

	public override void RunAnimEvent(string strFunc, int nParam = 0)
	{
		string functionName = strFunc;
		if (functionName == "FireBullet")
		{
			// _fireId toggles between 0 and 1, which picks the bind point the next bullets use.
			this._shooter._fireId++;
			if (this._shooter._fireId >= 2)
			{
				this._shooter._fireId = 0;
			}
			int num2 = SkillsConfig.dic[this._nSkillID].skillEffectId;
			int skillParam1 = SkillsConfig.dic[this._nSkillID].skillParam1;
			// For the caster's slot-0 skill, the equipped weapon supplies both the muzzle effect
			// and the bullet prefab.
			if (this._shooter.GetSkillId(0) == this._nSkillID && this._shooter.GetEquipedWeaponConfig() != null)
			{
				num2 = this._shooter.GetEquipedWeaponConfig().weaponEffect;
				skillParam1 = this._shooter.GetEquipedWeaponConfig().weaponBulletEffect;
			}
			// nParam 2 fires without the muzzle effect; nParam 1 plays only the effect and fires
			// no bullets.
			if (nParam != 2 && SkillPrefabConfig.dic.ContainsKey(num2))
			{
				this.OneShotEffect(num2);
			}
			if (nParam == 1)
			{
				return;
			}
			if (SkillPrefabConfig.dic.ContainsKey(skillParam1))
			{
				int skillParam5 = SkillsConfig.dic[this._nSkillID].skillParam5;
				// Example: skillParam5 = 3 and skillParam14 = 0.1 request loads at 0, 0.1 and 0.2
				// seconds, tagged with the skill ID and indexes 0, 1 and 2.
				for (int i = 0; i < skillParam5; i++)
				{
					object[] myarg = new object[]
					{
						this._nSkillID,
						i
					};
					this._shooter.GetMono().StartCoroutine(DelayToInvoke.DelayToInvokeDo(delegate
					{
						ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[skillParam1].effectName, "Particle/Bullet", new ResourceManager.RequestDelegate(this.OnFireBullet), myarg);
					}, SkillsConfig.dic[this._nSkillID].skillParam14 * (float)i));
				}
			}
			return;
		}
		base.RunAnimEvent(strFunc, nParam);
	}

	private void OnFireBullet(UnityEngine.Object assert, object arg)
	{
		object[] array = (object[])arg;
		int num = (int)array[0];
		int num2 = (int)array[1];
		Transform transform = this._shooter.GetBindPoint(SkillsConfig.dic[num].skillBindNode, this._shooter._fireId);
		GameObject generateObj = (GameObject)assert;
		// When skillParam15 is above 1 and bind point 0 has children, the bullet starts at a
		// random child instead of the current fire point.
		if (SkillsConfig.dic[num].skillParam15 > 1f)
		{
			int childCount = this._shooter.GetBindPoint(SkillsConfig.dic[num].skillBindNode, 0).childCount;
			if (childCount > 0)
			{
				generateObj.transform.position = this._shooter.GetBindPoint(SkillsConfig.dic[num].skillBindNode, 0).GetChild(UnityEngine.Random.Range(0, childCount)).position;
			}
			else
			{
				generateObj.transform.position = transform.position;
			}
		}
		else
		{
			generateObj.transform.position = transform.position;
		}
		generateObj.transform.rotation = Quaternion.identity;
		generateObj.layer = ToolsUseful.GetLayerIndex("Bullet");
		Bullet bullet = ToolsUseful.DefaultGetComponent<Bullet>(generateObj);
		bullet.myPower = this._shooter._attackPower;
		bullet.myType = this._shooter._myType;
		bullet.myLevel = this._shooter._myLevel;
		bullet.myHitRate = this._shooter._myHitRate;
		bullet.myRestrainAdd = this._shooter._myRestrainAdd;
		bullet.myRestrainReduce = this._shooter._myRestrainReduce;
		bullet.myHitRateHurt = this._shooter._myHitRateHurt;
		// A bullet counts as self-shot when the caster's team is the PvP manager's player team.
		bool selfShoot = this._shooter.GetTeamMgr() == PvPManager.Instance.PlayerTeam;
		bullet.InitBullet(num, this._shooter.GetCurSkillLev(num), null, selfShoot);
		bullet.SetShooter(this._attacker);
		bullet.sourceLayer = this._shooter.GetGameObject().layer;
		// Enemy-side shooters aim at PlayerCollider, face back with Y at 180 and lose 1 speed. The
		// Z term spreads the volley: index i adds (-1)^i × skillParam6 × (i/2 + i%2) using integer
		// division, plus half a step when the bullet count is even. With count 3 and step 10 this
		// gives 0, -10, +10; with count 2 it gives +5, -5.
		if (bullet.sourceLayer == LayerMask.NameToLayer("EnemyCollider") || bullet.sourceLayer == LayerMask.NameToLayer("Enemy"))
		{
			bullet.targetLayer = LayerMask.NameToLayer("PlayerCollider");
			bullet.speed--;
			generateObj.transform.eulerAngles = new Vector3(generateObj.transform.eulerAngles.x, 180f, generateObj.transform.eulerAngles.z + Mathf.Pow(-1f, (float)num2) * SkillsConfig.dic[num].skillParam6 * (num2 / 2 + num2 % 2) + (float)((SkillsConfig.dic[num].skillParam5 + 1) % 2) * SkillsConfig.dic[num].skillParam6 / 2f);
		}
		else
		{
			bullet.targetLayer = LayerMask.NameToLayer("EnemyCollider");
			generateObj.transform.eulerAngles = new Vector3(generateObj.transform.eulerAngles.x, generateObj.transform.eulerAngles.y, generateObj.transform.eulerAngles.z + Mathf.Pow(-1f, (float)num2) * SkillsConfig.dic[num].skillParam6 * (num2 / 2 + num2 % 2) + (float)((SkillsConfig.dic[num].skillParam5 + 1) % 2) * SkillsConfig.dic[num].skillParam6 / 2f);
		}
		// For shooters that are not self-shot, bullets of the slot-0 skill take their Z angle from
		// the current player's myYao, replacing the spread.
		if (!selfShoot && this._shooter.GetSkillId(0) == num)
		{
			generateObj.transform.eulerAngles = new Vector3(generateObj.transform.eulerAngles.x, generateObj.transform.eulerAngles.y, GameManager.self.curPlayer.myYao.localEulerAngles.z);
		}
		// Bullets move kinematically with no gravity and register hits through trigger contacts.
		if (generateObj.rigidbody == null)
		{
			generateObj.AddComponent<Rigidbody>();
		}
		generateObj.rigidbody.useGravity = false;
		generateObj.rigidbody.isKinematic = true;
		generateObj.collider.isTrigger = true;
		// Subscribers can adjust the bullet before it becomes active.
		if (this._eventOnFireBulletAfterLoad != null)
		{
			this._eventOnFireBulletAfterLoad(bullet, num2);
		}
		generateObj.SetActive(true);
	}

	/// <summary>
	/// Places the effect at the current fire point. For the firepoint bind node it is parented to
	/// the attacker, and its world rotation is zeroed after parenting.
	/// </summary>
	private void OnFireEffect(UnityEngine.Object assert, object arg)
	{
		int num = (int)arg;
		Transform transform = this._attacker.transform;
		transform = this._shooter.GetBindPoint(SkillsConfig.dic[num].skillBindNode, this._shooter._fireId);
		GameObject gameObject = assert as GameObject;
		gameObject.transform.position = transform.position;
		gameObject.transform.rotation = Quaternion.identity;
		gameObject.SetActive(true);
		if (SkillsConfig.dic[num].skillBindNode == "firepoint")
		{
			gameObject.transform.parent = this._attacker.transform;
		}
		gameObject.transform.eulerAngles = Vector3.zero;
	}
}
