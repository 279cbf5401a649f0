using UnityEngine;

/// <summary>
/// Health of a role (hero, monster, block, boss). Damage from an attacker's skill goes through the
/// skill's factor and constant, the defence, type restraint, crits and weak points, then through
/// the will-hurt hooks of buffs; the health then raises its hurt event and, at zero, its death
/// event, and tells its owner (the monster, block or boss above it) and the battle counters.
/// </summary>
public class RunHealth : MonoBehaviour
{
	public class RunHealthEvent
	{
		/// <summary>fHurtOff is the health lost; negative for healing, 0 for a refresh only.</summary>
		public delegate void OnHurt(float fHurtOff, float fLeft, float fTotal, int nSkillID);
		public event OnHurt _eventOnHurt;

		/// <summary>Runs before damage lands; a handler may lower fWillHurt, 0 cancels the hit.</summary>
		public delegate void OnWillHurt(ref float fWillHurt, int nSkillID);
		public event OnWillHurt _eventOnWillHurt;

		public delegate void OnDeath();
		public event OnDeath _eventOnDeath;

		public void OnHurtEvent(float fHurtOff, float fLeft, float fTotal, int nSkillID)
		{
			if (_eventOnHurt != null)
				_eventOnHurt(fHurtOff, fLeft, fTotal, nSkillID);
		}

		public void OnWillHurtEvent(ref float fWillHurt, int nSkillID)
		{
			if (_eventOnWillHurt != null)
				_eventOnWillHurt(ref fWillHurt, nSkillID);
		}

		public void OnDeathEvent()
		{
			if (_eventOnDeath != null)
				_eventOnDeath();
		}
	}

	public RunHealthEvent _event = new RunHealthEvent();

	public AIType myAIType = AIType.Monster;
	public float totalHealth = 100;
	public float curHealth = 100;
	public int defense;
	public int attackPower;
	public int myType;
	public int myLevel = 1;
	/// <summary>Extra damage in percent this role takes from a type that restrains it.</summary>
	public int myRestrainReduce;
	public int myRestrainAdd;
	public int baseScore;
	/// <summary>Set on the hero while a QTE boss close-up runs; skill hits are ignored meanwhile.</summary>
	public bool QTEAttack2;

	// Boss weak points: every weakChangeBTime (+- weakChangeFloatT) seconds another BossCollider
	// becomes the weak one, and hits on it deal _fWeakDamageRate times the damage.
	public float weakChangeBTime;
	public float weakChangeFloatT;
	public float _fWeakDamageRate = 2f;

	/// <summary>Crit damage is this many times the damage, plus the attacker's crit bonus in percent.</summary>
	public float _fCritDamageRate = 1.5f;
	public Vector3 _vecHpBarOffset = new Vector3(0f, 2f, 0f);

	/// <summary>The BossCollider the current hit landed on; cleared after each hit.</summary>
	public Transform curHittedArea { get; set; }

	private bool _bEnableDamage = true;
	private bool _bEnableHurted = true;

	private BossCollider[] _arrWeakAreas;
	private Transform _trCurWeak;
	private float _fNextWeakChange;

	private MonsterHp _comHpBar;
	private bool _bHpBarLoading;

	#region 属性设置
	/// <summary>
	/// Changes the maximum; with bChangeCur the current health moves by the same amount. A living
	/// role keeps at least 1 health.
	/// </summary>
	public void SetTotalHealth(float fTotal, bool bChangeCur)
	{
		float fOld = curHealth;
		if (bChangeCur)
		{
			curHealth += fTotal - totalHealth;
		}
		totalHealth = Mathf.Max(0f, fTotal);
		if (fOld > 0)
		{
			curHealth = Mathf.Clamp(curHealth, Mathf.Min(1f, totalHealth), totalHealth);
		}
		_event.OnHurtEvent(fOld - curHealth, curHealth, totalHealth, 0);
		RefreshHpShow();
	}

	public void SetDefence(int nDefence)
	{
		defense = nDefence;
	}

	/// <summary>
	/// Heals up to the maximum; the hurt event gets the healed amount as a negative value.
	/// </summary>
	public void AddLife(float fValue)
	{
		if (curHealth <= 0 || fValue <= 0)
		{
			return;
		}
		float fOld = curHealth;
		curHealth = Mathf.Min(totalHealth, curHealth + fValue);
		_event.OnHurtEvent(fOld - curHealth, curHealth, totalHealth, 0);
		RefreshHpShow();
	}

	/// <summary>Off: no damage is taken.</summary>
	public void EnableDamage(bool bEnable)
	{
		_bEnableDamage = bEnable;
	}

	/// <summary>Off: damage is taken but the owner shows no hurt reaction.</summary>
	public void EnableHurted(bool bEnable)
	{
		_bEnableHurted = bEnable;
	}

	/// <summary>Turns the hit collider on this object on or off.</summary>
	public void EnableCollider(bool bEnable)
	{
		Collider col = GetComponent<Collider>();
		if (col != null)
		{
			col.enabled = bEnable;
		}
	}
	#endregion

	#region 伤害
	public void ApplyDamageWithSkill(IAttacker attacker, int nSkillID, int nSkillLev)
	{
		if (attacker == null || QTEAttack2 || !CanTakeDamage())
		{
			return;
		}
		ApplyHurt(CalcDamage(attacker, nSkillID), nSkillID, true);
	}

	/// <summary>
	/// A plain attack (no skill) with the attacker's power.
	/// </summary>
	public void ApplyDamage(IAttacker attacker)
	{
		if (attacker == null || !CanTakeDamage())
		{
			return;
		}
		ApplyHurt(CalcDamage(attacker, 0), 0, true);
	}

	/// <summary>
	/// A QTE strike: the attacker's plain damage times the strike's rating rate (0 for a miss).
	/// </summary>
	public void ApplyDamageQTE(IAttacker attacker, float fDamageRate, Vector3 vecHitPos)
	{
		if (attacker == null || fDamageRate <= 0 || !CanTakeDamage())
		{
			return;
		}
		ApplyHurt(CalcDamage(attacker, 0) * fDamageRate, 0, true);
	}

	/// <summary>
	/// A fixed amount, without defence or crits (falls, self-destruct); with bIgnoreBuff the
	/// will-hurt hooks of buffs do not see it either.
	/// </summary>
	public void ApplyDamageCrude(float fDamage, bool bIgnoreBuff)
	{
		if (!CanTakeDamage())
		{
			return;
		}
		ApplyHurt(fDamage, 0, !bIgnoreBuff);
	}

	/// <summary>
	/// Plays the owner's hurt reaction without damage.
	/// </summary>
	public void Hited()
	{
		if (curHealth > 0)
		{
			OwnerHurt();
		}
	}

	private bool CanTakeDamage()
	{
		return _bEnableDamage && curHealth > 0;
	}

	private float CalcDamage(IAttacker attacker, int nSkillID)
	{
		float fDamage = attacker._attackPower;
		SkillsConfig config;
		if (nSkillID != 0 && SkillsConfig.dic.TryGetValue(nSkillID, out config))
		{
			fDamage = fDamage * (config.skillDamagePer > 0 ? config.skillDamagePer : 1f) + config.skillDamageNum;
		}
		if (fDamage <= 0)
		{
			curHittedArea = null;
			return 0;
		}

		// Defence: power^2 / (power + defence), so equal defence halves the damage.
		if (defense > 0)
		{
			fDamage = fDamage * fDamage / (fDamage + defense);
		}
		if (IsRestrain(attacker._myType, myType))
		{
			fDamage *= 1f + (attacker._myRestrainAdd + myRestrainReduce) / 100f;
		}
		// _myHitRate is the crit chance in percent.
		if (attacker._myHitRate > 0 && Random.Range(0, 100) < attacker._myHitRate)
		{
			fDamage *= _fCritDamageRate + attacker._myHitRateHurt / 100f;
		}
		if (curHittedArea != null && curHittedArea == _trCurWeak)
		{
			fDamage *= _fWeakDamageRate;
		}
		curHittedArea = null;
		return Mathf.Max(1f, fDamage);
	}

	/// <summary>
	/// Types 1 to 4 restrain each other in a ring: 1 restrains 2, 2 restrains 3, 3 restrains 4 and
	/// 4 restrains 1. Other types restrain nothing.
	/// </summary>
	private static bool IsRestrain(int nAttackType, int nHurtType)
	{
		if (nAttackType < 1 || nAttackType > 4 || nHurtType < 1 || nHurtType > 4)
		{
			return false;
		}
		return nAttackType % 4 + 1 == nHurtType;
	}

	private void ApplyHurt(float fDamage, int nSkillID, bool bRunHooks)
	{
		if (bRunHooks)
		{
			_event.OnWillHurtEvent(ref fDamage, nSkillID);
		}
		if (fDamage <= 0)
		{
			return;
		}

		float fOld = curHealth;
		curHealth = Mathf.Max(0f, curHealth - fDamage);
		float fHurtOff = fOld - curHealth;

		_event.OnHurtEvent(fHurtOff, curHealth, totalHealth, nSkillID);
		GlobalDelegate.Instacne().AnythingOnHurtAct(this, fHurtOff, curHealth, totalHealth, nSkillID);
		RefreshHpShow();

		if (curHealth <= 0)
		{
			Die();
		}
		else if (_bEnableHurted)
		{
			OwnerHurt();
		}
	}
	#endregion

	#region 受伤与死亡
	private void OwnerHurt()
	{
		if (myAIType == AIType.Monster)
		{
			// A dashing monster keeps on dashing.
			Enemy enemy = GetComponentInParent<Enemy>();
			if (enemy != null && enemy.myEnemyState != EnemyState.dead && !enemy.isDash)
			{
				enemy.myEnemyState = EnemyState.hurt;
			}
		}
	}

	private void Die()
	{
		_event.OnDeathEvent();

		GlobalDelegate gd = GlobalDelegate.Instacne();
		switch (myAIType)
		{
			case AIType.Monster:
				Enemy enemy = GetComponentInParent<Enemy>();
				if (enemy != null)
				{
					enemy.myEnemyState = EnemyState.dead;
					PublicHolder.Instance.GlobalData.killEnemyIDList.Add(enemy.MonsterInfoId);
				}
				if (GameManager.self != null)
				{
					GameManager.self.killedEnemy++;
				}
				if (gd.Kill_Enemy_Event != null)
					gd.Kill_Enemy_Event();
				if (enemy != null && gd.Kill_Monster_Event != null)
					gd.Kill_Monster_Event(enemy.MonsterInfoId);
				if (gd.ShowSuccessiveKillAmount != null)
					gd.ShowSuccessiveKillAmount();
				AddEndlessKillScore();
				break;
			case AIType.Block:
				Block block = GetComponentInParent<Block>();
				if (block != null)
				{
					block.Die();
				}
				AddEndlessKillScore();
				break;
			case AIType.BossAI:
				BossAI boss = GetComponentInParent<BossAI>();
				if (boss != null)
				{
					boss.myEnemyState = EnemyState.dead;
					PublicHolder.Instance.GlobalData.killBossIDList.Add(boss.MonsterInfoId);
				}
				BossKilled();
				break;
			case AIType.QTEBoss:
				QTEBoss qteBoss = GetComponentInParent<QTEBoss>();
				if (qteBoss != null)
				{
					qteBoss.myEnemyState = EnemyState.dead;
					PublicHolder.Instance.GlobalData.killBossIDList.Add(qteBoss.MonsterInfoId);
				}
				BossKilled();
				break;
		}
	}

	private static bool IsEndless
	{
		get { return GameManager.self != null && GameManager.self.isEndlessMode == 1; }
	}

	/// <summary>
	/// In endless mode the kill score is the base score raised by the kill bonus of used items.
	/// </summary>
	private void AddEndlessKillScore()
	{
		if (!IsEndless)
		{
			return;
		}
		UnlimitedModeMgr mgr = UnlimitedModeMgr.Instance;
		mgr.AddElsKTalSco(baseScore * (100 + mgr.endlessKilAddPer) / 100 + mgr.endlessKilAddNum);
		mgr.UpdateShowScore();
	}

	/// <summary>
	/// In a stage the dead boss ends the fight (bossDead); in endless mode BossAI sets that itself
	/// once the hero has passed, and the kill only scores.
	/// </summary>
	private void BossKilled()
	{
		if (IsEndless)
		{
			UnlimitedModeMgr.Instance.AddEndlessKillBossScore(baseScore);
			UnlimitedModeMgr.Instance.UpdateShowScore();
		}
		else if (GameManager.self != null)
		{
			GameManager.self.bossDead = true;
		}
		GlobalDelegate gd = GlobalDelegate.Instacne();
		if (gd.Kill_Boss_Event != null)
			gd.Kill_Boss_Event();
	}

	/// <summary>
	/// Called by the boss every frame while it attacks: moves the weak point when its time is up.
	/// </summary>
	public void CheckChangeWeakness()
	{
		if (weakChangeBTime <= 0 || Time.time < _fNextWeakChange)
		{
			return;
		}
		if (_arrWeakAreas == null)
		{
			BossAI boss = GetComponentInParent<BossAI>();
			_arrWeakAreas = (boss != null ? boss.gameObject : gameObject).GetComponentsInChildren<BossCollider>(true);
		}
		if (_arrWeakAreas.Length == 0)
		{
			return;
		}
		_trCurWeak = _arrWeakAreas[Random.Range(0, _arrWeakAreas.Length)].transform;
		_fNextWeakChange = Time.time + weakChangeBTime + Random.Range(-weakChangeFloatT, weakChangeFloatT);
	}
	#endregion

	#region 血条
	/// <summary>
	/// Monsters and blocks show a bar above the head once hit; bosses update the battle frame's
	/// boss bar.
	/// </summary>
	private void RefreshHpShow()
	{
		switch (myAIType)
		{
			case AIType.Monster:
			case AIType.Block:
				if (_comHpBar == null && !_bHpBarLoading && curHealth < totalHealth && curHealth > 0)
				{
					_bHpBarLoading = true;
					ResourceManager.MyResMgr.AddRequestObjPool("MonsterHp", "Prefabs/UI", OnLoadHpBar, null);
				}
				UpdateHpBar();
				break;
			case AIType.BossAI:
			case AIType.QTEBoss:
				GlobalDelegate gd = GlobalDelegate.Instacne();
				if (gd.BossHPChange_Event != null)
					gd.BossHPChange_Event(curHealth, totalHealth);
				break;
		}
	}

	private void OnLoadHpBar(Object asset, object arg)
	{
		GameObject goBar = asset as GameObject;
		// The bar may come after the role is gone or the bar was dropped.
		if (!_bHpBarLoading || goBar == null)
		{
			if (goBar != null && ObjectPool.Instance() != null)
				ObjectPool.Instance().PutInObject(goBar);
			return;
		}
		_bHpBarLoading = false;
		_comHpBar = goBar.GetComponent<MonsterHp>();
		Transform tr = goBar.transform;
		if (UICamera.mainCamera != null)
		{
			tr.parent = UICamera.mainCamera.transform;
		}
		tr.localRotation = Quaternion.identity;
		tr.localScale = Vector3.one;
		goBar.SetActive(true);
		UpdateHpBar();
		SetHpBarPos();
	}

	private void UpdateHpBar()
	{
		if (_comHpBar != null && _comHpBar.hpBar_UIsprite != null)
		{
			_comHpBar.hpBar_UIsprite.fillAmount = totalHealth > 0 ? curHealth / totalHealth : 0;
		}
	}

	/// <summary>
	/// Keeps the bar above the role on screen; the owner calls it every frame.
	/// </summary>
	public void SetHpBarPos()
	{
		if (_comHpBar == null || Camera.main == null || UICamera.mainCamera == null)
		{
			return;
		}
		_comHpBar.transform.position = PublicHolder.Instance.GlobalData.World2NGUI(transform.position + _vecHpBarOffset);
	}

	/// <summary>
	/// Returns the bar to the pool after fDelay seconds.
	/// </summary>
	public void DestroyHpBar(float fDelay)
	{
		_bHpBarLoading = false;
		if (_comHpBar == null)
		{
			return;
		}
		GameObject goBar = _comHpBar.gameObject;
		_comHpBar = null;
		if (ObjectPool.Instance() != null)
		{
			ObjectPool.Instance().DestroyObject(goBar, fDelay);
		}
		else
		{
			Destroy(goBar);
		}
	}

	void OnDestroy()
	{
		DestroyHpBar(0);
	}
	#endregion
}
