/*
 * Drives a hero's skills, both for the local player and for a PvP bot. It fills a six-slot table
 * of skill IDs, starts casts through logic objects from SkillLogicManager, and relays animation
 * callbacks for firing, damage, sound, effects and speed changes to the logic of the skill in
 * progress. The isPVPAI flag chooses between PvPManager and the player-side singletons as the data
 * source, and decides whether UI buttons are toggled. A cast sets _curSkillLogic, SkillEndLogic
 * ends and clears it, and canFire gates further casts in between. It also implements the
 * SkillCasterMono getters and setters.
 */
using UnityEngine;

using System.Collections;

using System;


using System.Collections.Generic;

public class ShotController : SkillCasterMono
{
    public int attackPower;
    public int myType = 0;
    public int myLevel = 0;
    public int myHitRate;
    public int myRestrainAdd = 0;//属性enum相增伤害
    public int myRestrainReduce = 0;//属性enum相减伤害
    public int myHitRateHurt = 0;//命中相对伤害增加 
    public Transform[] weaponPoint;//子弹发射点   
    public GameObject bullet = null;//子弹飞行特效
    public GameObject bulletfire = null;
    private float lastShotTime;
    public Animator animator;
    public int heroID;
    /// <summary>
    /// Must be set before team, buff, bind point or weapon calls. CostEnergy and CheckCanRunSkill
    /// handle null, but GetTeamMgr, GetBuffMgr, GetBindPoint and GetEquipedWeaponConfig dereference
    /// it directly.
    /// </summary>
    public RunPlayerController _playerCtrler = null;
    public PlayerSkillController skillController;
    /// <summary>
    /// Subscribers hear the int passed to OnAnimEndAct and the energy shortfalls found by
    /// CheckCanRunSkill.
    /// </summary>
    public ShotCtrlerEvent _event = new ShotCtrlerEvent(); 
    /// <summary>
    /// Slot layout set by InitSkillId: 0 and 1 hold the hero's first two skills, 4 and 5 its fourth
    /// and fifth, and slots from 2 up take teammates' third skill. Unfilled slots stay 0.
    /// </summary>
    public int[] nSkillIDs = new int[6];
    public int fireId;
    /// <summary>
    /// Cleared by CastSkill when a cast keeps running and by CanNotFire, and set again by CanFire
    /// and EndofSkill1/2. ClickSkill1 and FireBullet1 do nothing while it is false.
    /// </summary>
    private bool canFire = true;
    /// <summary>
    /// Logic of the skill now running. Each animation-event forwarder below does nothing, or falls
    /// back, when it is null.
    /// </summary>
    private SkillLogicBase _curSkillLogic = null;
    private RoleBindPointsMgr _bindPoints = new RoleBindPointsMgr();
    public bool isPVPAI = false;//是否是对战PVP机器人
    public RoleBindPointsMgr BindPoints
    {
        get { return _bindPoints; }
    }
    public bool IsCanFire
    {
        get { return canFire; }
        set { canFire = value; }
    }
    // Use this for initialization
    void Start()
    {
        lastShotTime = Time.time;
        animator = GetComponent<Animator>();
    } 
    /// <summary>
    /// Reads the hero's own skills through GetHeroInfo, so heroID and isPVPAI must be set first.
    /// Teammates are the entries of heroIds other than heroID, in list order: heroIds {7, 3, 9}
    /// with heroID 7 puts hero 3's third skill in slot 2 and hero 9's in slot 3.
    /// </summary>
    public void InitSkillId(List<int> heroIds)
    {
        //　0号位置是Z键技能此处人为决定为1技能
        nSkillIDs[0] = GetHeroInfo().heroProperDic[heroID].skillIDs[0];
        //  1号位置是X键技能此处人为决定为2技能
        nSkillIDs[1] = GetHeroInfo().heroProperDic[heroID].skillIDs[1];
        //　4号位置是闪避技能此处人为决定为4技能
        nSkillIDs[4] = GetHeroInfo().heroProperDic[heroID].skillIDs[3];
        //  5号位置是冲刺技能
        nSkillIDs[5] = GetHeroInfo().heroProperDic[heroID].skillIDs[4];
        int i = 2;
        for (int j = 0; j < heroIds.Count; j++)
        {
            if (heroIds[j] != heroID)
            {
                // Stops before writing past the last slot of nSkillIDs.
                if (i >= nSkillIDs.Length)
                {
                    Debug.LogError("<color=red>[Error]</color>---技能ID太多了？！");
                    break;
                }
                // A lookup that throws only logs a warning. i still advances, so that slot keeps
                // its previous value.
                try
                {
                    nSkillIDs[i] = GetHeroInfo().heroProperDic[heroIds[j]].skillIDs[2];
                }
                catch (Exception)
                {
                    Debug.LogWarning("<color=orange>[Warning]</color>---WhatHappend: " + j);
                }
                i++;
            }
        }
    }

    /// <summary>
    /// Unlike ClickSkill2, casts slot 0 through NormalSkillLogic. This skips CastSkill's subskill,
    /// CanCast and button steps and leaves canFire set.
    /// </summary>
    public void ClickSkill1()
    {
        if (!canFire)
            return;
        NormalSkillLogic(nSkillIDs[0]);
        // Drops a CanNotFire still pending from CanNotFireTime, so that delayed switch-off does
        // not land after this new cast.
        this.CancelInvoke("CanNotFire");
    }
    /// <summary>
    /// Passes slot 4's skillParam2 and skillParam1 to the team's current player before the dash
    /// skill's logic is started.
    /// </summary>
    public void StartDash()
    {
        GetTeamMgr().curPlayer.EndlessStartDash(SkillsConfig.dic[nSkillIDs[4]].skillParam2,SkillsConfig.dic[nSkillIDs[4]].skillParam1);
        NormalSkillLogic(nSkillIDs[4]);
        // NormalSkillLogic may leave _curSkillLogic null when the ID is missing from SkillsConfig
        // or when the cast ends at once, so the buff is only added while it is set.
        if (_curSkillLogic != null)
            _curSkillLogic.AddBuff();
    }
    /// <summary>
    /// Mirror of StartDash for slot 5, feeding the same two config parameters to EndlessDeadDash.
    /// </summary>
    public void EndDash()
    {
        GetTeamMgr().curPlayer.EndlessDeadDash(SkillsConfig.dic[nSkillIDs[5]].skillParam2, SkillsConfig.dic[nSkillIDs[5]].skillParam1);
        NormalSkillLogic(nSkillIDs[5]);
        if (_curSkillLogic != null)
            _curSkillLogic.AddBuff();
    }
    /// <summary>
    /// Gated cast path. It rejects the skill, routes the dodge to StartDash, or starts a logic that
    /// either ends at once or keeps running with canFire cleared.
    /// </summary>
    public void CastSkill(int nSkillID)
    {
       // While a skill runs, a new one is accepted only as its subskill. The exception is a
       // running slot 0 skill, which any skill may follow.
       if (_curSkillLogic != null && !_curSkillLogic.CheckSubskill( nSkillID))
        {
            if (_curSkillLogic.SkillID != nSkillIDs[0])
            {
                return;
            }
        }

        if (!HasSkill(nSkillID))
        {
            return;
        }
        // The dodge skips the logic lookup below and goes through StartDash, which also adds its
        // buff.
        if (nSkillID == nSkillIDs[4])//闪避特殊处理
        {
            StartDash();
            return;
        }
        SkillLogicBase logic = GetSkillLogic(nSkillID);
        // Init runs only when a logic is registered for the skill's logic type.
        if (logic != null)
            logic.Init( gameObject, nSkillID, this);
        if (logic != null && logic.CanCast())
        { 
            // Stored before logic.CastSkill runs, so SkillEndLogic can end and clear it if the
            // cast finishes immediately.
            _curSkillLogic = logic;//预置后续技能
            // Only the local player's buttons are disabled and its success counter bumped.
            // SkillEndLogic re-enables those buttons.
            if(!isPVPAI)
            {
                PublicHolder.Instance.GlobalData.DisableBtn();
                GameManager.self.sucSkillNums++;
            }
            // A true result means the cast has already finished, so the skill is ended straight
            // away and canFire is left as it was.
            if(logic.CastSkill())
            {
                SkillEndLogic(nSkillID);
                return;
            }
        }
        else
        {
            return;
        } 
        // The skill keeps running, and firing stays blocked until CanFire or EndofSkill1/2 sets
        // canFire again.
        canFire = false;
    }
    public bool  HasSkill(int nSkillID)
    {
        if (SkillsConfig.dic.ContainsKey(nSkillID))
            return true;
        else return false;
    }
    SkillLogicBase GetSkillLogic(int nSkillID)
    {
        if (SkillsConfig.dic.ContainsKey(nSkillID))
            return SkillLogicManager.Instance().GetLogicByID((SkillLogicType)SkillsConfig.dic[nSkillID].skillLogicId);
        else return null;
    }
    /// <summary>
    /// Ungated cast used by ClickSkill1 and the dash methods. It replaces _curSkillLogic with no
    /// subskill or CanCast check and no button or canFire change. A true CastSkill result ends the
    /// skill at once and leaves _curSkillLogic null.
    /// </summary>
    void NormalSkillLogic( int _skillID)
    {
        if (SkillsConfig.dic.ContainsKey(_skillID))
        {

            _curSkillLogic = GetSkillLogic((int)_skillID);
            
            if (_curSkillLogic != null)
            {
                _curSkillLogic.Init(gameObject,_skillID,this);
                if(_curSkillLogic.CastSkill())
                    SkillEndLogic(_skillID);
            }

        }
    }
    /// <summary>
    /// Ends the slot 0 skill and re-opens firing. EndofSkill2 does the same for slot 1.
    /// </summary>
    public void EndofSkill1()
    {
        SkillEndLogic(nSkillIDs[0]);
        canFire = true;
    }

    public void EndofSkill2()
    {
        SkillEndLogic(nSkillIDs[1]);
        canFire = true;
    }

    /// <summary>
    /// Ends and clears the current logic if there is one. For the local player it then re-enables
    /// the buttons that CastSkill disabled, even when no skill was running.
    /// </summary>
    public void SkillEndLogic(int _skillID =0)
    {
        if (_curSkillLogic != null)
        {
            _curSkillLogic.EndSkill();
            _curSkillLogic = null;
        }
        if (isPVPAI)
        {

        }
        else
            PublicHolder.Instance.GlobalData.EnableBtn();
    }
    /// <summary>
    /// Forwards FireBullet only while firing is allowed. FireBullet2 forwards it even when canFire
    /// is false.
    /// </summary>
    void FireBullet1( int nParam)
    {
        if (!canFire || _curSkillLogic == null)
            return;
        
        _curSkillLogic.RunAnimEvent("FireBullet", nParam); 
    }
    /// <summary>
    /// For the local player, does nothing while GameManager reports isFireNow. Otherwise it turns
    /// firing off for the team's current player and zeroes AtkTime. The PvP bot skips both the
    /// isFireNow check and the animator reset.
    /// </summary>
    void StopFire()
    {
        if(!isPVPAI)
        {
            if (GameManager.Instance.isFireNow == true)
                return;
            GameManager.Instance.FireOff(GameManager.Instance.playerTeam.curPlayer);
            animator.SetFloat("AtkTime", 0);
        }
        else
        {
            GameManager.Instance.FireOff(PvPManager.Instance.PlayerTeam.curPlayer);
        }
    }
    void FireBullet2(int nParam)
    {
        if (_curSkillLogic != null)
        {
            _curSkillLogic.RunAnimEvent("FireBullet", nParam); 
        }
    }
    #region function called by anim event, should not be called manually---------------------
    /// <summary>
    /// 可射击状态的开启
    /// </summary>
    public void CanFire()
    {
        canFire = true;
    }

    /// <summary>
    /// 关闭射击状态时间
    /// </summary>
    public void CanNotFireTime(float _time)
    {
        // Invoke works by method name, so renaming CanNotFire breaks both this call and the
        // CancelInvoke in ClickSkill1.
        Invoke("CanNotFire", _time);
    }
    /// <summary>
    /// 可射击状态的关闭
    /// </summary>
    public void CanNotFire()
    {
        canFire = false;
    }
    public void AtkAnimOver(float num)
    {
        // StopFire and ResetAnim put AtkTime back to 0.
        animator.SetFloat("AtkTime", num);
    }
    /// <summary>
    /// 动作播放结束回调
    /// </summary>
    /// <param name="nIntData"></param>
    public void OnAnimEndAct(int nIntData)
    {
        Debug.Log("OnAnimEndAct: " + nIntData);

        // Listeners are told first, then the current skill is ended and the buttons restored.
        _event.OnAnimEvent(nIntData);
        SkillEndLogic();

    }
    void RunStart()
    {
        // RunStynchro is cleared only while fireInt is 1, and RunEnd sets it only while fireInt is
        // 0. Any other fireInt value leaves it unchanged.
        if(animator.GetInteger("fireInt")==1)
        animator.SetInteger("RunStynchro", 0);
    }
    void RunEnd()
    {
        if (animator.GetInteger("fireInt") == 0)
            animator.SetInteger("RunStynchro", 1);
    }

    void EndFireAnim()
    {
        animator.SetBool("CanFire", false);
    }
    void ReadyToFire()
    {
        animator.SetBool("CanFire", true);
    }
    void AddCurSkillDamage()
    {
        // The three calls run in this order on the same logic object, and nothing happens when no
        // skill is running.
        if (_curSkillLogic != null)
        {
            _curSkillLogic.GenerateRangeHitters();
            _curSkillLogic.ApplyDmg();
            _curSkillLogic.AddBuff();
        }
    }
    void RunSeq(int nIndex)
    {
        if (_curSkillLogic != null)
            _curSkillLogic.RunAnimEvent("RunSeq", nIndex);
    }
    void AddSelfBuff()
    {
        Debug.Log("AddSelfBuff");
        if (_curSkillLogic != null)
            _curSkillLogic.RunAnimEvent("AddSelfBuff", 0);
    }
    /// <summary>
    ///  抖动屏幕
    /// </summary>
    private void CameraShake(int nConfigID)
    {
        // An unknown config ID falls back to the default shake.
        if (!GameDefine.dic.ContainsKey(nConfigID))
        {
            Debug.LogWarning("Gamedefine not contain: " + nConfigID + " will Use Default");
            MainCameraMgr.Instance.cameraShake.DoShake();
            return;
        }
        float[] fParam = GameDefine.dic[nConfigID].defineNum;
        // Reads indices 0 through 10, so 11 values are needed.
        if (fParam.Length < 11)
        {
            Debug.LogWarning("CameraShake Need Params count not Enough, Will Use Default");
            MainCameraMgr.Instance.cameraShake.DoShake();
            return;
        }
        // defineNum layout: [0] is the loop count, truncated to int so 2.9 gives 2. [1..3] and
        // [4..6] are the two rotation vectors, [7] the speed ratio, [8] the volume, [9] the volume
        // decay time, and [10] the unscaled-time flag, on when above 0.
        int loop = (int)fParam[0];
        Vector3 rotationA = new Vector3(fParam[1], fParam[2], fParam[3]);
        Vector3 rotationB = new Vector3(fParam[4], fParam[5], fParam[6]);
        float speedRadio = fParam[7];
        float volume = fParam[8];
        float volumeDecayTime = fParam[9];
        bool bIsUnScaleTime = fParam[10] > 0 ? true : false;
        MainCameraMgr.Instance.cameraShake.DoShake(loop, rotationA, rotationB, speedRadio, volume, volumeDecayTime, bIsUnScaleTime);
    }
    private void ActionSound(int nSoundId)
    {
        // During a skill the sound ID goes to the skill logic; otherwise AudioManager plays it
        // directly.
        if (_curSkillLogic != null)
            _curSkillLogic.RunAnimEvent("ActionSound", nSoundId);
        else
            AudioManager.instance.Playsound(nSoundId);
    }
    private void ActionEffect(int nEffectId)
    {
        // Spawns a one-shot effect from Particle/Bullet at this transform's current position and
        // ignores unknown IDs. ActionEffectFollow sends the same data plus this transform as
        // bindPoint.
        if (!SkillPrefabConfig.dic.ContainsKey(nEffectId))
            return;
        string sEftPath = SkillPrefabConfig.dic[nEffectId].effectName;
        Hashtable data = ToolsUseful.Hash("name", sEftPath, "folder", "Particle/Bullet", "position", transform.position);
        OneShotEffectMgr.Instance().OneShotParticleEffect(data, null, null);
    }
    private void ActionEffectFollow(int nEffectId)
    {
        if (!SkillPrefabConfig.dic.ContainsKey(nEffectId))
            return;
        string sEftPath = SkillPrefabConfig.dic[nEffectId].effectName;
        Hashtable data = ToolsUseful.Hash("name", sEftPath, "folder", "Particle/Bullet", "position", transform.position, "bindPoint", transform);
        OneShotEffectMgr.Instance().OneShotParticleEffect(data, null, null);
    }
    private void SkillSoundId1()
    {
        if (_curSkillLogic != null)
            _curSkillLogic.RunAnimEvent("SkillSoundId1", 0);
    }
    private void SkillSoundId2()
    {
        if (_curSkillLogic != null)
            _curSkillLogic.RunAnimEvent("SkillSoundId2", 0);
    }
    private void MidEvade()
    {
        // MidEvade stops the team's current player, ChangeSpeed2 sets an explicit speed, and
        // ChangeRunSpeed restores its base moveSpeed.
        GetTeamMgr().curPlayer.curMoveSpeed = 0;
    }
    private void ChangeSpeed2(float speed)
    {
        GetTeamMgr().curPlayer.curMoveSpeed = speed ;
    }
    private void ChangeRunSpeed()
    {
        GetTeamMgr().curPlayer.curMoveSpeed = GetTeamMgr().curPlayer.moveSpeed;
    }
    void EndEvade()
    {
        // Returns the animator to running, restores base speed and turns camera following back on.
        // It needs an object named Cameras with a CameraFollow, looked up by name on each call.
        Debug.LogWarning("<color=orange>[Warning]</color>---endEvade");
        animator.SetInteger("fireInt", 0);
        animator.SetTrigger("isRun");
        GetTeamMgr().curPlayer.curMoveSpeed = GetTeamMgr().curPlayer.moveSpeed;
        GameObject.Find("Cameras").GetComponent<CameraFollow>().canFollow = true;
    }
    private void EndlessDash()
    {
        // Casts the hero's skill at index 4 through the gated CastSkill. It then starts the dash
        // on GameManager.self.curPlayer with fixed values 5 and 2, not the config parameters
        // StartDash uses, and the dash starts even if CastSkill rejected the skill.
        CastSkill(GetHeroInfo().heroProperDic[heroID].skillIDs[4]);
        GameManager.self.curPlayer.EndlessStartDash(5f,2f);
    }

    void EndCurSkill()
    {
        // Same animator reset as ResetAnim, except that AtkTime is kept.
        Debug.LogWarning("<color=orange>[Warning]</color>---EndCurSkill");
        animator.SetInteger("fireInt", 0);
        animator.SetTrigger("isRun");
        if (animator.GetInteger("floatInt") == 1)
            animator.SetTrigger("isFloat");
    }
    void LoadAnimEffect(UnityEngine.Object assert, System.Object arg)
    {
        // arg is the three-item array built by Jump1Effect or Jump2Effect. [1] names the bind
        // point and [2] is the follow flag, which must be a boxed int for the cast to succeed.
        System.Object[] myarg = (System.Object[])arg;
        GameObject clone = assert as GameObject;
        // Each descendant whose name matches moves the clone to its position, so with several
        // matches the last one visited wins. With no match the clone keeps its loaded position.
        ToolsUseful.ProcessChildren(transform.root, (root) => {
            if (root.name == (string)myarg[1])
            {
                clone.transform.position = root.position;
                // A follow flag of 1 parents the clone to the bind point and resets its local
                // position, rotation and scale, so it moves with the hero.
                if ((int)myarg[2] == 1)
                {
                    clone.transform.parent = root;
                    clone.transform.localPosition = Vector3.zero;
                    clone.transform.localEulerAngles = Vector3.zero;
                    clone.transform.localScale = Vector3.one;
                }
            }
        }, true);
        // Activated whether or not a bind point was found.
        clone.SetActive(true);
    }
    void Jump1Effect()
    {
        // A stateInt of 1 gives the first-jump effect and Jump2Effect handles any value above 1,
        // so 0 shows neither.
        if (animator.GetInteger("stateInt") == 1)
        {
            System.Object[] arg = new System.Object[]{
            Hero.dic[heroID].heroJump1EffectId,
            Hero.dic[heroID].heroJump1EffectBindPoint,
            Hero.dic[heroID].isFollowHeroJump1};
            ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[Hero.dic[heroID].heroJump1EffectId].effectName, "Particle/Bullet", LoadAnimEffect, arg);
        }
    }
    void Jump2Effect()
    {
        if (animator.GetInteger("stateInt") > 1)
        {
            System.Object[] arg = new System.Object[]{
            Hero.dic[heroID].heroJump2EffectId,
            Hero.dic[heroID].heroJump2EffectBindPoint,
            Hero.dic[heroID].isFollowHeroJump2};
            ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[Hero.dic[heroID].heroJump2EffectId].effectName, "Particle/Bullet", LoadAnimEffect, arg);
        }
    }
    #endregion
    /// <summary>
    /// 设置角色基础攻击力
    /// </summary>
    public void SetAttackPower(int nNewPower)
    {
        attackPower = nNewPower;
        // A negative value is still stored; only an error is logged.
        if (attackPower < 0)
            Debug.LogError("<color=red>[Error]</color>---AttackPower<0");
    }

    public void ClickSkill2()
    {
        // Goes through the gated CastSkill, unlike ClickSkill1.
        CastSkill(nSkillIDs[1]);
    }
    public HeroInfoBase GetHeroInfo()
    {
        // The PvP bot reads hero data from PvPManager and the local player from the HeroInfo
        // singleton. GetActionManager chooses the same way.
        if (isPVPAI)
            return PvPManager.Instance.HeroInfo;
        return HeroInfo.Instance();
    }

    public override void PlayAnim(int nAnimID)
    {
        animator.SetInteger("fireInt", nAnimID);
    }
    public override void ResetAnim()
    {
        animator.SetInteger("fireInt", 0);
        animator.SetFloat("AtkTime", 0);
        animator.SetTrigger("isRun");
        if (animator.GetInteger("floatInt") == 1)
            animator.SetTrigger("isFloat");
    }
    public override void CostEnergy(int nSkillId)
    {
        // Deducts skillConsume by adding its negative to MP. Without a player controller nothing
        // is charged.
        if (_playerCtrler != null)
            _playerCtrler.AddMP(-SkillsConfig.dic[nSkillId].skillConsume);
    }
    public override bool CheckCanRunSkill(int nSkillId)
    {
        // Passes when MP is at least the cost: with cost 30, MP 30 passes and MP 29 fails. A
        // missing player controller also fails, and every failure raises the energy event.
        if (_playerCtrler != null)
        {
            if (_playerCtrler.PlayerMP >= SkillsConfig.dic[nSkillId].skillConsume)
                return true;
        }
        Debug.Log("ToDo: 能量不足！！！");
        this._event.OnEnergyNotEnoughEvent();
        return false;
    }
    public override Transform GetBindPoint(string strBindName,int nIndex = 0)
    {
        // Hands the bind point manager both the player controller's transform and this transform.
        return _bindPoints.GetBindPointEx(strBindName, _playerCtrler.transform, nIndex, this.transform);
    }

    #region 父类SkillCasterMono参数Getter,Setter--------------------------------
    public override float _attackPower
    {
        get
        {
            return attackPower;
        }
        set
        {
            // Truncates toward zero: 12.7 stores 12, and -0.5 stores 0, which logs no error.
            attackPower = (int)value;
            if (attackPower < 0)
                Debug.LogError("<color=red>[Error]</color>---AttackPower<0");
        }
    }
    public override int _myType
    {
        get
        {
            return myType;
        }
        set
        {
            myType = value;
        }
    }
    public override int _myLevel
    {
        get
        {
            return myLevel;
        }
        set
        {
            myLevel = value;
        }
    }
    public override int _myHitRate
    {
        get
        {
            return myHitRate;
        }
        set
        {
            myHitRate = value;
        }
    }
    public override int _myRestrainAdd
    {
        get
        {
            return myRestrainAdd;
        }
        set
        {
            myRestrainAdd = value;
        }
    }
    public override int _myRestrainReduce
    {
        get
        {
            return myRestrainReduce;
        }
        set
        {
            myRestrainReduce = value;
        }
    }
    public override int _myHitRateHurt
    {
        get
        {
            return myHitRateHurt;
        }
        set
        {
            myHitRateHurt = value;
        }
    }
    public override int _fireId
    {
        get
        {
            return fireId;
        }
        set
        {
            fireId = value;
        }
    }
    public override int _CasterId
    {
        get
        {
            return heroID;
        }
        set
        {
            heroID = value;
        }
    }

    #endregion

    #region 获得组件函数组--------------------------------------
    /// <summary>
    /// 得到自己的Transform
    /// </summary>
    /// <returns></returns>
    public override Transform GetTransform()
    {
        return transform;
    }
    public override MonoBehaviour GetMono()
    {
        return this;
    }
    public override RunBuffManager GetBuffMgr()
    {
        return _playerCtrler.runBuffMgr;
    }
    public override GameObject GetGameObject()
    {
        return gameObject;
    }
    #endregion

    public override bool IsPVPRole()
    {
        return isPVPAI;
    }

    /// <summary>
    /// 引擎层读取人物技能ID
    /// </summary>
    public override int GetSkillId(int nIndex = 0)
    {
        // Indexes outside 0 to 5 return 0 instead of throwing.
        if (nIndex >= 0 && nIndex < nSkillIDs.Length)
            return nSkillIDs[nIndex];
        else return 0;
    }
    public override int GetCurSkillLev(int nSkillId)
    {
        // Skills absent from the hero's skillsInfo count as level 1.
        if (GetHeroInfo().heroProperDic[heroID].skillsInfo.ContainsKey(nSkillId))
            return GetHeroInfo().heroProperDic[heroID].skillsInfo[nSkillId]._nSkillLv;
        else return 1;
    }
    public override ActionManagerBase GetActionManager()
    {
        if (isPVPAI)
            return PvPManager.Instance.ActionManager;
        return ActionManager.Instance;
    }
    public override HeroTeamMgrBase GetTeamMgr()
    {
        return _playerCtrler.GetTeam();
    }
    public override WeaponConfig GetEquipedWeaponConfig()
    {
        // Returns null when the equipped weaponID has no WeaponConfig entry.
        if (WeaponConfig.dic.ContainsKey(_playerCtrler.myHeroProperty.weaponID))
            return WeaponConfig.dic[_playerCtrler.myHeroProperty.weaponID];
        else
            return null;
    }

    /// <summary>
    /// Wraps the two notifications. Each raise method checks for subscribers first, so it can be
    /// called with none attached.
    /// </summary>
    public class ShotCtrlerEvent
    {
        public delegate void OnAnimEnd(int nIntData);
        public event OnAnimEnd _eventOnAnimEnd;
        public void OnAnimEvent(int nIntData)
        {
            if (_eventOnAnimEnd != null)
                _eventOnAnimEnd(nIntData);
        }
        public delegate void OnEnergyNotEnough();
        public event OnEnergyNotEnough _eventOnEnergyNotEnough;
        public void OnEnergyNotEnoughEvent()
        {
            if (_eventOnEnergyNotEnough != null)
                _eventOnEnergyNotEnough();
        }
    }
  
}
