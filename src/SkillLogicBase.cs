/*
 * Runs one cast of a configured skill for a caster. Init binds a skill ID from SkillsConfig.dic,
 * the attacker object and the ISkillCaster. CanCast then checks cooldown and caster rules, and
 * CastSkill starts the cooldown action, spends energy and, for skills without an animation, plays
 * the sounds at once. Animation events reach RunAnimEvent by name. GenerateRangeHitters fills the
 * shared _lstEnemys array that ApplyDmg and AddBuff read, and AddBuff clears it at the end, so
 * damage must be applied before buffs. EndSkill hands the object back to the SkillLogicManager
 * pool and resets the caster's animation.
 */
using System;
using System.Collections;
using UnityEngine;

public class SkillLogicBase
{
	/// <summary>
	/// Raised by the bullet logic after a loaded bullet is configured and before it is activated;
	/// nIndex is that bullet's position in its volley.
	/// </summary>
	public delegate void OnFireBulletAfterLoad(Bullet bullet, int nIndex);

	public SkillLogicType _logicType;

	protected int _nSkillID;

	protected SkillsConfig _configSkill;

	protected GameObject _attacker;

	protected ISkillCaster _shooter;

	/// <summary>
	/// Targets found by GenerateRangeHitters, or by AddBuff's own search; null means no targets,
	/// and AddBuff sets it back to null when it finishes.
	/// </summary>
	protected GameObject[] _lstEnemys;

	public SkillLogicBase.OnFireBulletAfterLoad _eventOnFireBulletAfterLoad;

	public int SkillID
	{
		get
		{
			return this._nSkillID;
		}
	}

	/// <summary>
	/// A skill ID missing from SkillsConfig.dic stops before anything is stored. A null caster
	/// stops after the config and attacker are stored but before _nSkillID is set, so SkillID keeps
	/// its earlier value.
	/// </summary>
	public virtual void Init(GameObject attacker, int nSkillID, ISkillCaster shotter)
	{
		if (!SkillsConfig.dic.ContainsKey(nSkillID))
		{
			Debug.LogError("Skill ID : " + nSkillID + " Can\'t Find Config !!!!!!!!!!!!");
			return;
		}
		this._configSkill = SkillsConfig.dic[nSkillID];
		this._attacker = attacker;
		this._shooter = shotter;
		if (this._shooter == null)
		{
			Debug.LogError("Attacker is Null");
			return;
		}
		this._nSkillID = nSkillID;
	}

	public virtual bool CheckSubskill(int nSkillID)
	{
		return false;
	}

	/// <summary>
	/// Dispatches animation-event names, and unknown names do nothing. The two SkillSoundId cases
	/// play the skill's configured sound. When this skill is the caster's slot-0 skill and the
	/// equipped weapon has a nonzero sound of the same number, the weapon's sound is played
	/// instead.
	/// </summary>
	public virtual void RunAnimEvent(string strFunc, int nParam = 0)
	{
		string functionName = strFunc;
		switch (functionName)
		{
		case "AddSelfBuff":
			this.AddBuff();
			break;
		case "ActionSound":
			PublicHolder.Instance.AudioManager.Playsound(nParam);
			break;
		case "SkillSoundId1":
		{
			int num2 = SkillsConfig.dic[this._nSkillID].skillSoundId1;
			if (this._shooter.GetSkillId(0) == this._nSkillID && this._shooter.GetEquipedWeaponConfig() != null && this._shooter.GetEquipedWeaponConfig().weaponSoundId1 != 0)
			{
				num2 = this._shooter.GetEquipedWeaponConfig().weaponSoundId1;
			}
			PublicHolder.Instance.AudioManager.Playsound(num2);
			break;
		}
		case "SkillSoundId2":
		{
			int num2 = SkillsConfig.dic[this._nSkillID].skillSoundId2;
			if (this._shooter.GetSkillId(0) == this._nSkillID && this._shooter.GetEquipedWeaponConfig() != null && this._shooter.GetEquipedWeaponConfig().weaponSoundId2 != 0)
			{
				num2 = this._shooter.GetEquipedWeaponConfig().weaponSoundId2;
			}
			PublicHolder.Instance.AudioManager.Playsound(num2);
			break;
		}
		}
	}

	/// <summary>
	/// The cooldown of the skill's action ID and the caster's own check must both pass.
	/// </summary>
	public virtual bool CanCast()
	{
		if (!this._shooter.GetActionManager().IsCooldownFinished(SkillsConfig.dic[this._nSkillID].skillActionId))
		{
			return false;
		}
		if (!this._shooter.CheckCanRunSkill(this._nSkillID))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Plays the cooldown action only if that action's cooldown has already run out, so a second
	/// call does not restart a running cooldown.
	/// </summary>
	protected virtual void StartSkillCD()
	{
		int skillActionId = SkillsConfig.dic[this._nSkillID].skillActionId;
		if (!this._shooter.GetActionManager().IsCooldownFinished(skillActionId))
		{
			return;
		}
		this._shooter.GetActionManager().PlayAction(SkillsConfig.dic[this._nSkillID].skillActionId);
	}

	/// <summary>
	/// Only consume type 1 spends energy through the caster; every other type costs nothing here.
	/// </summary>
	protected virtual void CostEnergy()
	{
		int skillConsumeType = SkillsConfig.dic[this._nSkillID].skillConsumeType;
		int num = skillConsumeType;
		if (num != 1)
		{
			return;
		}
		this._shooter.CostEnergy(this._nSkillID);
	}

	/// <summary>
	/// Returns true; subclasses use true to mean the cast finished without waiting on an animation.
	/// With no animation ID both sounds play now, since there are no animation events to reach the
	/// SkillSoundId cases.
	/// </summary>
	public virtual bool CastSkill()
	{
		this.StartSkillCD();
		this.CostEnergy();
		if (SkillsConfig.dic[this._nSkillID].skillAnimationId <= 0)
		{
			PublicHolder.Instance.AudioManager.Playsound(SkillsConfig.dic[this._nSkillID].skillSoundId1);
			PublicHolder.Instance.AudioManager.Playsound(SkillsConfig.dic[this._nSkillID].skillSoundId2);
		}
		return true;
	}

	public virtual void GenerateRangeHitters()
	{
		this._lstEnemys = null;
		// name ends up as the other side's layer and name2 as the shooter's own side. A shooter on
		// EnemyCollider swaps them, so name becomes PlayerCollider.
		string name = "EnemyCollider";
		string name2 = "PlayerCollider";
		if (name == LayerMask.LayerToName(this._shooter.GetGameObject().layer))
		{
			name2 = name;
			name = "PlayerCollider";
		}
		int num = 0;
		// Target type -1 hits the other side, 0 hits both sides and 1 hits the shooter's own side.
		// Type 2 skips the search and targets only the current player. Any other value leaves the
		// mask at 0.
		if (this._configSkill.skillTargetType == -1)
		{
			num = ToolsUseful.GetLayerValue(name);
		}
		else if (this._configSkill.skillTargetType == 0)
		{
			num = ToolsUseful.GetLayerValue(name);
			num |= ToolsUseful.GetLayerValue(name2);
		}
		else if (this._configSkill.skillTargetType == 1)
		{
			num = ToolsUseful.GetLayerValue(name2);
		}
		else if (this._configSkill.skillTargetType == 2)
		{
			this._lstEnemys = new GameObject[1];
			this._lstEnemys[0] = GameManager.self.curPlayer.gameObject;
			return;
		}
		int skillRangeType = this._configSkill.skillRangeType;
		// The range type picks the search shape; if no logic exists for it, _lstEnemys stays null.
		TargetFindLogicBase logicByID = TargetFindLogicManager.Instance().GetLogicByID(skillRangeType);
		if (logicByID == null)
		{
			return;
		}
		logicByID.Init(num, this._configSkill.skillInfluenceNum);
		this._lstEnemys = logicByID.Find(this._attacker, this._configSkill.skillDistance, this._configSkill.skillRangeParam, true);
	}

	public virtual void ApplyDmg()
	{
		if (this._lstEnemys == null || this._lstEnemys.Length <= 0)
		{
			return;
		}
		// Hit effects play only if both the skill effect and the hit effect have prefab config
		// entries, checked once for the whole list.
		bool flag = this.IsHasHittedEffect();
		foreach (GameObject gameObject in this._lstEnemys)
		{
			if (!(gameObject == null))
			{
				// Damage goes to the first RunHealth found in the target or its children. Targets
				// without one are skipped, as are null or destroyed entries.
				RunHealth componentInChildren = gameObject.GetComponentInChildren<RunHealth>();
				if (componentInChildren != null)
				{
					componentInChildren.ApplyDamageWithSkill(this._shooter, this._nSkillID, this._shooter.GetCurSkillLev(this._nSkillID));
					if (flag)
					{
						this.OnHittedEffect(gameObject);
					}
				}
			}
		}
	}

	/// <summary>
	/// The two UF buffs go to the current _lstEnemys, found through GetComponent on each target
	/// itself. Each F buff runs a fresh search masked to PlayerCollider with the skill's range
	/// settings and replaces _lstEnemys, so the F buffs do not reuse the UF targets.
	/// </summary>
	public virtual void AddBuff()
	{
		if (SkillsConfig.dic[this._nSkillID].skillUFBuff1 != 0 && this._lstEnemys != null)
		{
			for (int i = 0; i < this._lstEnemys.Length; i++)
			{
				RunBuffManager component = this._lstEnemys[i].GetComponent<RunBuffManager>();
				if (!(component == null))
				{
					component.AddBuff(SkillsConfig.dic[this._nSkillID].skillUFBuff1, this._attacker, this._shooter.GetCurSkillLev(this._nSkillID));
				}
			}
		}
		if (SkillsConfig.dic[this._nSkillID].skillUFBuff2 != 0 && this._lstEnemys != null)
		{
			for (int j = 0; j < this._lstEnemys.Length; j++)
			{
				RunBuffManager component2 = this._lstEnemys[j].GetComponent<RunBuffManager>();
				if (!(component2 == null))
				{
					component2.AddBuff(SkillsConfig.dic[this._nSkillID].skillUFBuff2, this._attacker, this._shooter.GetCurSkillLev(this._nSkillID));
				}
			}
		}
		if (SkillsConfig.dic[this._nSkillID].skillFBuff1 != 0)
		{
			int num = 0;
			num = ToolsUseful.GetLayerValue("PlayerCollider");
			int skillRangeType = this._configSkill.skillRangeType;
			TargetFindLogicBase logicByID = TargetFindLogicManager.Instance().GetLogicByID(skillRangeType);
			if (logicByID == null)
			{
				return;
			}
			logicByID.Init(num, this._configSkill.skillInfluenceNum);
			this._lstEnemys = logicByID.Find(this._attacker, this._configSkill.skillDistance, this._configSkill.skillRangeParam, true);
			if (this._lstEnemys != null)
			{
				for (int k = 0; k < this._lstEnemys.Length; k++)
				{
					RunBuffManager component3 = this._lstEnemys[k].GetComponent<RunBuffManager>();
					if (!(component3 == null))
					{
						component3.AddBuff(SkillsConfig.dic[this._nSkillID].skillFBuff1, this._attacker, this._shooter.GetCurSkillLev(this._nSkillID));
					}
				}
			}
		}
		if (SkillsConfig.dic[this._nSkillID].skillFBuff2 != 0)
		{
			int num2 = 0;
			num2 = ToolsUseful.GetLayerValue("PlayerCollider");
			int skillRangeType2 = this._configSkill.skillRangeType;
			TargetFindLogicBase logicByID2 = TargetFindLogicManager.Instance().GetLogicByID(skillRangeType2);
			if (logicByID2 == null)
			{
				return;
			}
			logicByID2.Init(num2, this._configSkill.skillInfluenceNum);
			this._lstEnemys = logicByID2.Find(this._attacker, this._configSkill.skillDistance, this._configSkill.skillRangeParam, true);
			if (this._lstEnemys != null)
			{
				for (int l = 0; l < this._lstEnemys.Length; l++)
				{
					RunBuffManager component4 = this._lstEnemys[l].GetComponent<RunBuffManager>();
					if (!(component4 == null))
					{
						component4.AddBuff(SkillsConfig.dic[this._nSkillID].skillFBuff2, this._attacker, this._shooter.GetCurSkillLev(this._nSkillID));
					}
				}
			}
		}
		// Once the targets are cleared, a later ApplyDmg on this object finds nothing until
		// GenerateRangeHitters runs again.
		this._lstEnemys = null;
	}

	/// <summary>
	/// Returns this object to the logic pool before reading config, so the pool owns it after this
	/// call. For skills with an animation, an ID ending in 1 (e.g. 1001) plays animation 0, and any
	/// other ID (e.g. 1002) calls ResetAnim.
	/// </summary>
	public virtual void EndSkill()
	{
		SkillLogicManager.Instance().LogicPool.DestroySkillLogic(this);
		if (SkillsConfig.dic[this._nSkillID].skillAnimationId <= 0)
		{
			return;
		}
		if (SkillsConfig.dic[this._nSkillID].skillId % 10 == 1)
		{
			this._shooter.PlayAnim(0);
		}
		else
		{
			this._shooter.ResetAnim();
		}
	}

	/// <summary>
	/// Spawns the skill's effect prefab, or the one for nTranslateEffectId when that is not -1; an
	/// ID without a SkillPrefabConfig entry spawns nothing.
	/// </summary>
	protected virtual void OneShotEffect(int nTranslateEffectId = -1)
	{
		int num = SkillsConfig.dic[this._nSkillID].skillEffectId;
		if (nTranslateEffectId != -1)
		{
			num = nTranslateEffectId;
		}
		if (!SkillPrefabConfig.dic.ContainsKey(num))
		{
			return;
		}
		string name = SkillPrefabConfig.dic[num].effectName;
		// When the attacker is itself a Bullet, the effect appears at the attacker's position with
		// no binding or PVP mirroring. Otherwise the follow type decides what the effect attaches
		// to.
		if (this._shooter != null && !this._attacker.GetComponent<Bullet>())
		{
			Hashtable hashtable = null;
			Transform transform = this._shooter.GetBindPoint(SkillsConfig.dic[this._nSkillID].skillBindNode, 0);
			SkillEffectFollowType skillEffectFollowType = (SkillEffectFollowType)SkillsConfig.dic[this._nSkillID].skillEffectFollow;
			switch (skillEffectFollowType)
			{
			case SkillEffectFollowType.None:
				hashtable = ToolsUseful.Hash(new object[]
				{
					"name",
					name,
					"folder",
					"Particle/Bullet",
					"position",
					transform.position
				});
				break;
			case SkillEffectFollowType.FollowBindPoint:
				hashtable = ToolsUseful.Hash(new object[]
				{
					"name",
					name,
					"folder",
					"Particle/Bullet",
					"position",
					transform.position,
					"bindPoint",
					transform
				});
				break;
			case SkillEffectFollowType.FollowPlayer:
				hashtable = ToolsUseful.Hash(new object[]
				{
					"name",
					name,
					"folder",
					"Particle/Bullet",
					"position",
					transform.position,
					"bindPoint",
					this._shooter.GetTransform()
				});
				break;
			case SkillEffectFollowType.FollowPlayerRotateByBindPoint:
				hashtable = ToolsUseful.Hash(new object[]
				{
					"name",
					name,
					"folder",
					"Particle/Bullet",
					"position",
					transform.position,
					"bindPoint",
					this._shooter.GetTransform(),
					"rotation",
					transform.eulerAngles
				});
				break;
			// Two effects are spawned, one at bind point index 0 and one at index 1. The first is
			// spawned here and the second by the shared call below.
			case SkillEffectFollowType.FollowDoubleFirePoint:
				hashtable = ToolsUseful.Hash(new object[]
				{
					"name",
					name,
					"folder",
					"Particle/Bullet",
					"position",
					transform.position,
					"bindPoint",
					transform,
					"rotation",
					transform.eulerAngles
				});
				OneShotEffectMgr.Instance().OneShotParticleEffect(hashtable, null, new Action<GameObject>(this.OnShotEffect_PVP_AfterProcess));
				transform = this._shooter.GetBindPoint(SkillsConfig.dic[this._nSkillID].skillBindNode, 1);
				hashtable = ToolsUseful.Hash(new object[]
				{
					"name",
					name,
					"folder",
					"Particle/Bullet",
					"position",
					transform.position,
					"bindPoint",
					transform,
					"rotation",
					transform.eulerAngles
				});
				break;
			}
			// Follow types outside the switch leave hashtable null and spawn nothing.
			if (hashtable != null)
			{
				OneShotEffectMgr.Instance().OneShotParticleEffect(hashtable, null, new Action<GameObject>(this.OnShotEffect_PVP_AfterProcess));
			}
		}
		else
		{
			Vector3 position = this._attacker.transform.position;
			OneShotEffectMgr.Instance().OneShotParticleEffect(ToolsUseful.Hash(new object[]
			{
				"name",
				name,
				"folder",
				"Particle/Bullet",
				"position",
				position
			}), null, null);
		}
	}

	/// <summary>
	/// For PVP roles the effect is mirrored, by its Com_EffectMirroor component if it has one, or
	/// else by negating its local X scale.
	/// </summary>
	private void OnShotEffect_PVP_AfterProcess(GameObject goEffect)
	{
		if (this._shooter.IsPVPRole())
		{
			Com_EffectMirroor component = goEffect.GetComponent<Com_EffectMirroor>();
			if (component != null)
			{
				component.MirrorTransform();
			}
			else
			{
				goEffect.transform.localScale = new Vector3(-goEffect.transform.localScale.x, goEffect.transform.localScale.y, goEffect.transform.localScale.z);
			}
		}
	}

	protected virtual bool IsHasHittedEffect()
	{
		return SkillPrefabConfig.dic.ContainsKey(SkillsConfig.dic[this._nSkillID].skillEffectId) && SkillPrefabConfig.dic.ContainsKey(SkillsConfig.dic[this._nSkillID].skillHitEffectId);
	}

	protected virtual void OnHittedEffect(GameObject target)
	{
		// The effect appears at the target's hitposition child if it has one, or at the target's
		// root otherwise; the hit sound plays in both cases.
		Transform transform = target.transform.FindChild("hitposition");
		if (transform == null)
		{
			transform = target.transform;
		}
		string name = SkillPrefabConfig.dic[SkillsConfig.dic[this._nSkillID].skillHitEffectId].effectName;
		OneShotEffectMgr.Instance().OneShotParticleEffect(ToolsUseful.Hash(new object[]
		{
			"name",
			name,
			"folder",
			"Particle/Bullet",
			"position",
			transform.position
		}), null, null);
		PublicHolder.Instance.AudioManager.Playsound(SkillsConfig.dic[this._nSkillID].skillHitSoundId);
	}
}
