/*
 * Drives one hero of a side-scrolling runner. It keeps an eleven-state machine, wires health and
 * buff events, and each frame moves the hero through a CharacterController using run speed,
 * gravity, a two-step jump and a float that costs MP. Awake builds the state machine and finds
 * components. Start then copies myHeroProperty into the shooter, health, MP, weapon, widget,
 * foot-smoke and pet setup, so that property, skillController and a RunBuffManager must be in
 * place first. JumpPress and JumpRelease only set flags, and Move acts on them on the next frame.
 * Update moves the hero only while it is on stage or dashing, then regenerates MP.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataFormat;

/// <summary>
/// The generic arguments tie the base class's state machine and state IDs to this controller and
/// its nested States enum.
/// </summary>
public class RunPlayerController : FSMMono<RunPlayerController, RunPlayerController.States>
{
    //状态们：这里必须要和enum RunPlayer.States 对应才有效，myenum2class（myEnum）
    public RunPlayerState_EnterStage stateEnterStage = new RunPlayerState_EnterStage();
    /// <summary>
    /// Each state object here is given to RegisterState in FSMInit, so a new state also needs a
    /// matching registration there.
    /// </summary>
    public RunPlayerState_ExitStage stateExitStage = new RunPlayerState_ExitStage();
    public RunPlayerState_Death stateDeath = new RunPlayerState_Death();
    public RunPlayerState_Called stateCalled = new RunPlayerState_Called();
    public RunPlayerState_CalledEnd stateCalledEnd = new RunPlayerState_CalledEnd();
    public RunPlayerState_CombineSkill stateCombineSkill = new RunPlayerState_CombineSkill();
    public RunPlayerState_None stateNone = new RunPlayerState_None();
    public RunPlayerState_DropHole stateDropHole = new RunPlayerState_DropHole();
    /// <summary>
    /// This object runs as the global state set in Awake, alongside whichever state ChangeState
    /// selects; ResetPosition forwards to it.
    /// </summary>
    public RunPlayerState_GSCheckPos stateGSCheckPos = new RunPlayerState_GSCheckPos();
    public RunPlayerState_EndlessEnter stateEndlessEnter = new RunPlayerState_EndlessEnter();
    public RunPlayerState_EndlessExit stateEndlessExit = new RunPlayerState_EndlessExit();
    //***********角色属性***********
    public HeroProperty myHeroProperty;
    /// <summary>
    /// Copied from myHeroProperty.heroId in Start before the shooter, skill controller and
    /// embellishment manager read it.
    /// </summary>
    public int heroID;
    /// <summary>
    /// 属性界面使用的值
    /// </summary>
    public Transform playerTop;
    /// <summary>
    /// Looked up by name in Start; the dash and reward-scene clamp in Move uses its viewport
    /// position to keep the feet on screen.
    /// </summary>
    public Transform playerFoot;
    /// <summary>
    /// Cached in Start; Move, Move(Vector3) and the screen clamps read it, so they rely on Start
    /// having run.
    /// </summary>
    private Transform _Transform;
    public float playerZ;
    /// <summary>
    /// 角色运动变量
    /// </summary>
    public CharacterController character;
    /// <summary>
    /// Only the y component is changed by jumps and gravity. Each Move adds it to the horizontal
    /// run vector before scaling by deltaTime, so it is in units per second.
    /// </summary>
    public Vector3 velocity = new Vector3(0f, 0f, 0f);
    private Vector3 cameraVelocity;
    /// <summary>
    /// Set by JumpPress and consumed by the next Move: the grounded branch or InAir applies the
    /// jump speed and clears the flag in the same frame.
    /// </summary>
    private bool jump = false;
    /// <summary>
    /// Checked together with jump before any jump speed is applied, and set back to true on every
    /// grounded frame.
    /// </summary>
    private bool canJump = true;
    /// <summary>
    /// Set true by a controller hit on layer 8 and false when a ground jump starts; Move itself
    /// reads character.isGrounded instead.
    /// </summary>
    public bool isGrounded = false;
    /// <summary>
    /// Animator value set in Move: 1 while rising, -1 while falling, 2 when the frame has no
    /// vertical movement, and 0 when grounded and not floating.
    /// </summary>
    public int isUp;
    /// <summary>
    /// Jumps used since landing, raised by JumpPress up to 2. Move resets it to 0 on landing and on
    /// each floating frame, after CanFloat has set it to 2.
    /// </summary>
    public int jumpNum;
    /// <summary>
    /// jumpSpeed is the upward speed of a jump from the ground; jumpSpeed2 is used by InAir for a
    /// jump that starts in the air.
    /// </summary>
    public float jumpSpeed;
    public float jumpSpeed2;
    /// <summary>
    /// 移动速度
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// Awake sets this to 5, replacing any inspector value.
    /// </summary>
    public float dashSpeed = 3f;//配置表内增加改属性在调整
    public float dodgeSpeed;
    /// <summary>
    /// 角色的运动矢量
    /// </summary>
    private Vector3 movement;
    /// <summary>
    /// 角色上一次的运动状态
    /// </summary>
    public PlayerMoveState lastState;
    /// <summary>
    /// 主角头部碰撞
    /// </summary>
    private bool headCollider = false;

    public float flySpeed = 3f;
    public float rewardSceneSpeed = 3f;
    /// <summary>
    /// Units per second squared, negative. Move adds gravity * deltaTime to velocity.y while the
    /// hero is not floating and canDrop is true.
    /// </summary>
    public float gravity = -10f;

    /// <summary>
    /// Kept as a float so the small per-frame regeneration and float drain add up; AddMP clamps it
    /// to the range 0..maxMP.
    /// </summary>
    private float playerMP = 200f;
    public int maxMP = 200;
    /// <summary>
    /// Filled from mpCost_Jump in Start.
    /// </summary>
    private int jumpMp = 10;
    /// <summary>
    /// MP gained per second. Update adds mpRecoverSpeed * deltaTime, so 5 per second at 50 fps adds
    /// 0.1 per frame.
    /// </summary>
    private int mpRecoverSpeed = 5;
    /// <summary>
    /// MP spent per second of floating. It is also the floor for floating: CanFloat needs playerMP
    /// &gt;= floatMp * deltaTime, so 10 at a 0.02 s frame needs 0.2 MP.
    /// </summary>
    private int floatMp = 10;
    /// <summary>
    /// 是否允许角色下落
    /// </summary>
    public bool canDrop = true;
    /// <summary>
    /// Found in Awake. SetUnStage turns it off after a delay and SetOnStage turns it back on.
    /// </summary>
    public Animator animator;
    /// <summary>
    /// 当前角色跑动速度，动画机使用的值
    /// </summary>
    public float curMoveSpeed;
    /// <summary>
    /// Base animation fire speed taken from attackSpeed in Start. _fExtraFireSpeed holds the last
    /// requested speed minus this base, so CalledEndRebind can restore the sum after a rebind.
    /// </summary>
    private float _fFireSpeed;
    private float _fExtraFireSpeed = 0;
    private Vector3 viewPositon;//主角在视口的位置
    /// <summary>
    /// 1 while floating and 0 otherwise. The change from 0 to 1 is counted once per float in
    /// GameManager.floatNums, outside reward scenes, dashes and PvP AI.
    /// </summary>
    public int floatInt;
    /// <summary>
    /// Time of the last landing, taken when a grounded frame follows an airborne one without a
    /// jump.
    /// </summary>
    private float onGroundTime;
    /// <summary>
    /// Seconds spent falling with jumpNum at 0, such as after walking off a ledge. Above 0.15 s it
    /// fires the fall triggers, and a grounded non-floating frame resets it.
    /// </summary>
    public float fallTime;
    private ShotController _shootCtrler;
    private EmbellishCtrlMgr _weaponCtrlMgr = new EmbellishCtrlMgr();
    public PlayerSkillController skillController;
    public RunBuffManager runBuffMgr;
    private RunHealth _comHealth = null;
    private AnimatorStateInfo myinfo;
    /// <summary>
    /// 副体脚下烟雾
    /// </summary>
    public GameObject underFootSmoke;
    /// <summary>
    /// Holds the particle systems found under the foot-smoke object in AddFootSmoke; StartFootSmoke
    /// and StopFootSmoke switch their emission together.
    /// </summary>
    private List<ParticleSystem> _lstUnderFootSmoke = new List<ParticleSystem>();

    //登场动画3.7修改，用于判断上一次是否登场完毕！！
    public bool isOnStage = false;

    public float fTime_RunToWalk = 0.5f;
    public float fTime_WalkToRun = 1f;

    //时间道具：记录主角进入道具门的坐标
    public Vector3 timeDoorPos;

    /************************* New PVP Manger ***********************/
    public bool bIsPausedMoveH;
    /// <summary>
    /// With the H flag set and V clear, Move still runs but zeroes the x step, and the reverse for
    /// V. When both are set Move returns before touching anything. JumpPress is ignored while V is
    /// set, and dashing clears both each frame.
    /// </summary>
    public bool bIsPausedMoveV;
    /// <summary>
    /// When true, buffs are refused, floating is refused and the ground branch skips the foot
    /// smoke; a dead PvP AI also skips Move and MP regeneration in Update.
    /// </summary>
    private bool isDeath = false;
    public Transform _headtop;


    /// <summary>
    /// Assigned by SetTeam; GetTeam falls back to GameManager's player team when it is still null.
    /// </summary>
    private HeroTeamMgrBase _teamMgr = null;

    /// <summary>
    /// Chooses the PvP data sources for hero and pet info and the AI health type. It also keeps
    /// this hero out of the jump and float statistics and the global fire-button flag.
    /// </summary>
    public bool isPVPAI;
    /// <summary>
    /// Set on every grounded frame and cleared the first time a rising frame fires isNotRun, so
    /// that trigger fires once per take-off and not on every rising frame.
    /// </summary>
    private bool runJumpSwitch;

    #region 大厅部分
    /// <summary>
    /// The aiming pivot. Its rest rotation is captured in Awake, and RotateYao and AimReset do
    /// nothing when it is null.
    /// </summary>
    public Transform myYao;
    /// <summary>
    /// 奖励场景的特效
    /// </summary>
    public GameObject rewardEffect;
    #endregion

    /// <summary>
    /// Time of the last JumpPress; CanFloat starts a float only after the button has been held for
    /// jpDownTime past this moment.
    /// </summary>
    private float jumpPTime;
    /// <summary>
    /// Cleared on landing, together with jumpNum.
    /// </summary>
    private int jpNum2;
    /// <summary>
    /// True from JumpPress until JumpRelease, or until Move finds the MP can no longer pay for the
    /// next floating frame.
    /// </summary>
    private bool jpPressDown;
    /// <summary>
    /// A second jump is accepted only when more than jumpInterval seconds have passed since this
    /// time.
    /// </summary>
    private float lastJumpTime;
    public float jumpInterval;
    /// <summary>
    /// How long the jump button must stay down before a float can begin; at 0.05 s, a tap shorter
    /// than that jumps without floating.
    /// </summary>
    public float jpDownTime = 0.05f;
    private float floatStartTime;
    private float lastHitTime;
    /// <summary>
    /// The rest rotation of myYao. RotateYao limits the aim to ±45 degrees around its z angle, and
    /// AimReset restores it.
    /// </summary>
    public Vector3 yaoEulerAngles = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// The widget controller from SwitchWidget; Move shows its effect on floating frames and hides
    /// it otherwise.
    /// </summary>
    private WidgetCtrler _widgetCtrler;

    /// <summary>
    /// Event hub for MP changes and stage, hole and PvP-wait moments. Each raise method checks for
    /// subscribers first, so raising an event with none attached does nothing.
    /// </summary>
    public class RunPlayerEvent
    {
        /// <summary>
        /// fChangeOff is the change that was asked for, not the clamped amount; fLeft is MP after
        /// clamping and fTotal is maxMP.
        /// </summary>
        public delegate void OnChangedMP(float fChangeOff, float fLeft, float fTotal);
        public delegate void OnPlayerDropHole();
        public delegate void OnPlayerEnterStage();
        public delegate void OnPlayerExitStage();
        public delegate void OnEnterPVPPlayerWait();

        public event OnChangedMP _eventOnChangedMP = null;
        public event OnPlayerDropHole _eventOnPlayerDropHole = null;
        public event OnPlayerEnterStage _eventOnPlayerEnterStage = null;
        public event OnPlayerExitStage _eventOnPlayerExitStage = null;
        public event OnEnterPVPPlayerWait _eventOnEnterPVPPlayerWait = null;

        public void OnChangedMPEvent(float fChangeOff, float fLeft, float fTotal)
        {
            if (_eventOnChangedMP != null)
                _eventOnChangedMP(fChangeOff, fLeft, fTotal);
        }

        public void OnPlayerDropHoleEvent()
        {
            if (_eventOnPlayerDropHole != null)
                _eventOnPlayerDropHole();
        }

        public void OnPlayerEnterStageEvent()
        {
            if (_eventOnPlayerEnterStage != null)
                _eventOnPlayerEnterStage();
        }

        public void OnPlayerExitStageEvent()
        {
            if (_eventOnPlayerExitStage != null)
                _eventOnPlayerExitStage();
        }

        public void OnEnterPVPPlayerWaitEvent()
        {
            if (_eventOnEnterPVPPlayerWait != null)
                _eventOnEnterPVPPlayerWait();
        }
    }
    /// <summary>
    /// Listeners subscribe to this instance; AddMP, SetOnStage and SetUnStage raise through it.
    /// </summary>
    public RunPlayerEvent _event = new RunPlayerEvent();

    //音效id
    public int _audioIdJump = 129;
    /// <summary>
    /// Audio ids passed to AudioManager; _audioIdJump plays on each jump that JumpPress accepts.
    /// </summary>
    public int _audioIdEnterStage = 130;

    /// <summary>
    /// Replaces any machine the base created with a new one bound to this controller and registers
    /// every state object. Awake calls it before ChangeState so the target state is already known.
    /// </summary>
    public override void FSMInit()
    {
        base.FSMInit();
        FSM = new FiniteStateMachine<RunPlayerController, RunPlayerController.States>(this);
        FSM.RegisterState(stateEnterStage);
        FSM.RegisterState(stateExitStage);
        FSM.RegisterState(stateDeath);
        FSM.RegisterState(stateCalled);
        FSM.RegisterState(stateCalledEnd);
        FSM.RegisterState(stateCombineSkill);
        FSM.RegisterState(stateNone);
        FSM.RegisterState(stateDropHole);
        FSM.RegisterState(stateEndlessEnter);
        FSM.RegisterState(stateEndlessExit);
        FSM.RegisterState(stateGSCheckPos);
    }

    /// <summary>
    /// Read-only view of MP; every change goes through AddMP so the clamp and the change event
    /// always run.
    /// </summary>
    public float PlayerMP
    {
        get { return playerMP; }
    }

    public int RecoverSpeed
    {
        get
        {
            return mpRecoverSpeed;
        }
    }

    public float _fFadeInDuration = 0.5f;

    /// <summary>
    /// 角色挂载的发射器管理脚本
    /// </summary>
    public ShotController shootController
    {
        // Looked up among children on first use and cached; it is searched again while the result
        // is still null.
        get
        {
            if (_shootCtrler == null)
            {
                _shootCtrler = GetComponentInChildren<ShotController>();
            }
            return _shootCtrler;
        }
    }
    /// <summary>
    /// 角色挂载的生命管理脚本
    /// </summary>
    public RunHealth myRunhealth
    {
        // Searched lazily in the same way as the shooter; Awake also assigns it directly through
        // the setter.
        get
        {
            if (_comHealth == null)
            {
                _comHealth = GetComponentInChildren<RunHealth>();
            }
            return _comHealth;
        }
        set
        {
            _comHealth = value;
        }
    }
    public bool IsDeath
    {
        get { return isDeath; }
        set { isDeath = value; }
    }

    /// <summary>
    /// The state machine must exist before ChangeState and ChangeGlobalState run. If no child is
    /// named headtop, the hero's own transform becomes the anchor for healing numbers.
    /// </summary>
    void Awake()
    {

        FSMInit();
        ChangeState(States.None);
        ChangeGlobalState(stateGSCheckPos);
        dashSpeed = 5;
        if (_headtop == null)
        {
            _headtop = transform.FindChild("headtop");
            if (_headtop == null)
            {
                _headtop = transform;
            }
        }
        if (myYao != null)
        {
            yaoEulerAngles = myYao.localEulerAngles;
        }
        myRunhealth = GetComponentInChildren<RunHealth>();
        character = gameObject.GetComponent<CharacterController>();
        animator = GetComponentInChildren<Animator>();
    }

    /// <summary>
    /// Clears used jumps whenever the hero is enabled again, so it always starts with both jumps
    /// available.
    /// </summary>
    void OnEnable() {
        jumpNum = 0;
    }

    /// <summary>
    /// The order matters. Buff hooks and the shooter and health setup come before the health events
    /// are subscribed, maxMP is worked out before MP is filled, and the base fire speed is stored
    /// before ChangeFireSpeed so the extra part starts at 0.
    /// </summary>
    void Start()
    {
        runBuffMgr = GetComponent<RunBuffManager>();
        //PVP的AI增加初始化buff的管理器，因为玩家控制的主角后续还要使用
        if (GameManager.Instance.playerTeam.curPlayer != this && isPVPAI && PvPManager.Instance.PlayerTeam.curPlayer != this)
        {
            //游戏开始时，这个角色初始化会调用Update导致多计算了一次护盾的CD
            //那么需要停止其update，等到开始再执行。
            runBuffMgr.PausedUpdate = true;
        }
        // Buffs are refused while the hero is dead; the three handlers below are removed again in
        // OnDestroy.
        runBuffMgr._funcCheckCanAddBuff = CheckCanAddBuff;
        runBuffMgr._event._eventOnAddBuff += _event__eventOnAddBuff;
        runBuffMgr._event._eventOnCoverBuff += _event__eventOnCoverBuff;
        runBuffMgr._event._eventOnRemoveBuff += _event__eventOnRemoveBuff;
        
        heroID = myHeroProperty.heroId;
        SetShootControllerInfo();
        SetRunHealth();
        myRunhealth._event._eventOnDeath += _event__eventOnDeath;
        myRunhealth._event._eventOnHurt += _event__eventOnHurt;
        skillController.SetHeroInfo(heroID);
        floatMp = myHeroProperty.mpCost_Float;

        //如果是无尽模式检查是否增加了血量buff
        if (CheckAddHealthItem() && GameManager.self.isEndlessMode == 1)
        {
            // In endless mode, with item 4 owned, stocked and set to auto-use, the MP cap rises by
            // 10% and is cut to an int. For example, mp 195 gives 214.5, which becomes 214.
            maxMP = (int)(myHeroProperty.mp * 1.1f);
        }
        else
        {
            maxMP = myHeroProperty.mp;
        }

        CheckAddUseItemBuff();
        // MP starts full at whatever cap was chosen above.
        playerMP = maxMP;
        mpRecoverSpeed = myHeroProperty.mpRecovery;
        jumpMp = myHeroProperty.mpCost_Jump;
        this._Transform = base.gameObject.transform;
        playerZ = _Transform.position.z;
        _fFireSpeed = myHeroProperty.attackSpeed;
        ChangeFireSpeed(myHeroProperty.attackSpeed);
        character.detectCollisions = true;
        curMoveSpeed = moveSpeed;

        // The embellishment manager has to be set up with the shooter's bind points before
        // SwitchWeapon and SwitchWidget use it.
        _weaponCtrlMgr.Init_Embellish(heroID, GetHeroInfo(), shootController.BindPoints, shootController.transform, null);
        SwitchWeapon(myHeroProperty.weaponID);
        SwitchWidget(myHeroProperty.widgetID);
        // Must exist before the first dash or reward-scene Move, which reads its position.
        playerFoot = transform.FindChild("underfootpoint");

        AddFootSmoke();

        EquipedPet();
        // Adds these two components on every Start.
        gameObject.AddComponent<TestSpeed>();
        gameObject.AddComponent<TestFireNum>();
    }

    /// <summary>
    /// True if any owned item has id 4, is set to auto-use and has a count above 0; an empty item
    /// list gives false.
    /// </summary>
    bool CheckAddHealthItem()
    {
        foreach (playerItemInfo info in PlayerInfo.Instance().playerItemsDic.Values)
        {
            if (info.itemID == 4 && info.isAutoUse && info.itemCount > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only in endless mode: each owned, stocked, auto-use item of type 1 adds every listed buff id
    /// that BuffConfig knows; unknown ids are skipped. UseItemConfig.dic is read without a key
    /// check, so each owned item id is expected there.
    /// </summary>
    void CheckAddUseItemBuff()
    {
        if (GameManager.Instance.isEndlessMode != 1) return;
        foreach (playerItemInfo info in PlayerInfo.Instance().playerItemsDic.Values)
        {
            UseItemConfig config = UseItemConfig.dic[info.itemID];
            if (config.itemType == 1 && info.isAutoUse && info.itemCount > 0)
            {
                for (int i = 0; i < config.propertyType.Length; i++)
                {
                    if (BuffConfig.dic.ContainsKey(config.propertyType[i]))
                    {
                        runBuffMgr.AddBuff(config.propertyType[i], null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Forwards to the global position-check state.
    /// </summary>
    public void ResetPosition()
    {
        stateGSCheckPos.Reset();
    }

    /// <summary>
    /// Removes exactly the handlers added in Start and then clears all buffs.
    /// </summary>
    void OnDestroy()
    {
        myRunhealth._event._eventOnDeath -= _event__eventOnDeath;
        myRunhealth._event._eventOnHurt -= _event__eventOnHurt;
        runBuffMgr._event._eventOnAddBuff -= _event__eventOnAddBuff;
        runBuffMgr._event._eventOnCoverBuff -= _event__eventOnCoverBuff;
        runBuffMgr._event._eventOnRemoveBuff -= _event__eventOnRemoveBuff;
        runBuffMgr.ClearBuff();
    }

    /// <summary>
    /// 设置脚下特效
    /// </summary>
    void AddFootSmoke()
    {
        // Requests the pooled run effect with [effect id, bind-point name, follow flag], which
        // LoadAnimEffect unpacks. The child walk then takes the first child of every transform
        // named after the bind point; if several match, the last one visited wins.
        ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[myHeroProperty.heroRunEffectId].effectName, "Particle/Bullet", LoadAnimEffect, new object[] { myHeroProperty.heroRunEffectId, myHeroProperty.heroRunEffectBindPoint, myHeroProperty.isFollowHeroRun});
        ToolsUseful.ProcessChildren(transform, (root) =>
        {
            if (root.name == myHeroProperty.heroRunEffectBindPoint)
            {
                underFootSmoke = root.GetChild(0).gameObject;
            }
        }, true);

        //获取脚下烟雾脚本，便于动作与烟雾结合
        for (int i = 0; i < underFootSmoke.transform.childCount; i++)
        {
            // Only direct children of the smoke object are checked, and those without a
            // ParticleSystem are skipped.
            ParticleSystem clone = underFootSmoke.transform.GetChild(i).GetComponent<ParticleSystem>();
            if (clone != null)
            {
                _lstUnderFootSmoke.Add(clone);
            }
        }
    }

    /// <summary>
    /// 设置发射器信息
    /// </summary>
    void SetShootControllerInfo()
    {
        // Copies the hero's combat stats onto the shooter; attack and critical rate are cut to
        // ints on the way.
        shootController.heroID = myHeroProperty.heroId;
        shootController._playerCtrler = this;
        shootController.attackPower = (int)myHeroProperty.attack;
        shootController.myType = myHeroProperty.heroType;
        shootController.myLevel = myHeroProperty.level;
        shootController.myHitRate = (int)myHeroProperty.criticalRate;
        shootController.myRestrainAdd = myHeroProperty.heroRestraintPercentage;
        shootController.myRestrainReduce = myHeroProperty.heroRestrainedPercentage;
        shootController.myHitRateHurt = myHeroProperty.critDam;

        shootController.isPVPAI = isPVPAI;
    }

    /// <summary>
    /// Health starts full at the hero's hp, and the AI type tells PvP AI from the player.
    /// </summary>
    void SetRunHealth()
    {
        if (isPVPAI)
        {
            myRunhealth.myAIType = AIType.PVPAI;
        }
        else
        {
            myRunhealth.myAIType = AIType.PLayer;
        }
        myRunhealth.totalHealth = (int)myHeroProperty.hp;
        myRunhealth.curHealth = (int)myHeroProperty.hp;
        myRunhealth.defense = (int)myHeroProperty.defense;
        myRunhealth.myType = myHeroProperty.heroType;
        myRunhealth.myLevel = myHeroProperty.level;
    }

    /// <summary>
    /// A paused game stops everything, including state updates. State updates run even off stage,
    /// but moving needs the run or gameover state and either stage presence or a dash. The early
    /// returns also skip MP regeneration for that frame.
    /// </summary>
    void Update()
    {
        if (GameManager.self.state == GameState.pause)
        {
            return;
        }
        this.FSMUpdate();

        if (isOnStage || isDash)
        {
            if (GameManager.self.state != GameState.run && GameManager.self.state != GameState.gameover)
            {
                return;
            }
            if (isDash)
            {
                bIsPausedMoveH = false;
                bIsPausedMoveV = false;
            }
            if (IsDeath && isPVPAI)
            {
                return;
            }
            Move();
            animator.SetFloat("CurMoveSpeed", curMoveSpeed);
        }
        AddMP(mpRecoverSpeed * Time.deltaTime);
    }

    private bool CheckCanAddBuff()
    {
        if (isDeath)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    /// <summary>
    /// 新的无尽开始检测点
    /// </summary>
    public void EndlessEnterEnd()
    {
        // Stops the entry walk first. It then starts the endless run, sets the game state to run
        // and re-enables move, fire, damage and buttons. The reward effect is loaded only once,
        // while none exists.
        stateEndlessEnter.canMove = false;
        Debug.LogWarning("<color=orange>[Warning]</color>---CurDistance:"+GameManager.Instance.curDistance);
        

        GameManager.self.EndlessStart();
        GameManager.self.state = GameState.run;
        EnableMove(true, true);
        EnableFire(true);
        EnableHurted(true);
        PublicHolder.Instance.GlobalData.EnableBtn();
        if (GameManager.self.isRewardScene == true && rewardEffect == null)
        {
            ResourceManager.MyResMgr.AddRequest("Rush_002", "Particle/Bullet", LoadRewardEffect);
        }
    }

    /// <summary>
    /// Attaches the loaded effect at the hero's origin so it follows the hero.
    /// </summary>
    void LoadRewardEffect(Object assert, object arg)
    {
        rewardEffect = Instantiate(assert) as GameObject;
        rewardEffect.transform.parent = transform;
        rewardEffect.transform.localPosition = Vector3.zero;
        rewardEffect.SetActive(true);

    }

    /// <summary>
    /// Destroys the reward effect object; rewardEffect is not reset here.
    /// </summary>
    public void DestroyRewardEffect()
    {
        Destroy(rewardEffect);
    }

    /// <summary>
    /// Clears the exit walk flags, then lets the endless manager raise its scene-change event,
    /// switch the scene and hide the portal, in that order.
    /// </summary>
    public void EndlessExitEnd()
    {   //无尽离场的走路条件
        stateEndlessExit.canMove = false;
        stateEndlessExit.getedExitDoor = false;
        UnlimitedModeMgr.Instance._event.OnChangeSceneEndEvent();
        UnlimitedModeMgr.Instance.ChangeEnlessScene_Change();
        UnlimitedModeMgr.Instance.HidePortal();
    }

    /// <summary>
    /// 获取时间道具出现的坐标
    /// </summary>
    public void GetTimeDoor(int dp)
    {
        // vPos.z is the hero's depth from the camera, so the viewport-to-world calls below land at
        // the hero's depth.
        Vector3 vPos = Camera.main.WorldToViewportPoint(gameObject.transform.position);
      
        // With dp 1 the door is the hero's current position and entry finishes at once. Otherwise
        // the door is placed at 90% of the screen width, at the hero's height, or at 40% of the
        // screen height in reward scenes.
        if (dp == 1)
        {
            timeDoorPos = gameObject.transform.position;
          
            EndlessEnterEnd();
           
        }
        else
        {
            //bug处理，锁住摄像机左边缘
            if (GameManager.self.isRewardScene)
            {
                timeDoorPos = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.9f, 0.4f, vPos.z)).x, Camera.main.ViewportToWorldPoint(new Vector3(0.9f, 0.4f, vPos.z)).y, gameObject.transform.position.z);
            }
            else
            {
                timeDoorPos = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(0.9f, vPos.y, vPos.z)).x, gameObject.transform.position.y, gameObject.transform.position.z);
            }
        }
    }

    /// <summary>
    /// 切换无尽模式场景
    /// </summary>
    public void ChangeScene()
    {
        // Forwards to the endless-mode manager.
        UnlimitedModeMgr.Instance.ChangeEndlessScene();
    }

    #region PlayerController接口出引擎设置

    /// <summary>
    /// Switches emission on every cached foot-smoke system; StopFootSmoke below switches it off.
    /// </summary>
    public void StartFootSmoke()
    {
        for (int i = 0; i < _lstUnderFootSmoke.Count; i++)
        {
            _lstUnderFootSmoke[i].enableEmission = true;
        }

    }

    public void StopFootSmoke()
    {
        for (int i = 0; i < _lstUnderFootSmoke.Count; i++)
        {
            _lstUnderFootSmoke[i].enableEmission = false;
        }
    }
    #endregion

    /// <summary>
    /// 实现主角的运动控制
    /// </summary>
    void Move()
    {
        // Both axes paused means no movement, and velocity and the animator keep their values for
        // this frame.
        if (bIsPausedMoveH && bIsPausedMoveV)
        {
            return;
        }
        // Starts each frame from the run speed in units per second; the vertical part is added
        // later and the sum is scaled by deltaTime once.
        movement = new Vector3(curMoveSpeed, 0, 0);
        if (character.isGrounded) //地面状态(有悬空下落动作）这里避免了重力积累
        {
            #region 浮空计算
            // Floating while the controller still touches ground. InAir switches to the airborne
            // animation and vertical motion is cancelled; the shared float handling after this
            // branch then drains the MP.
            if (CanFloat())
            {

                jumpNum = 0;
                InAir();
                velocity.y = 0;
                movement.y = 0;
                // If the MP cannot pay for the next frame's float, the hold is dropped so the
                // float ends; for example at 10 per second and 0.02 s, anything at or below 0.2 MP
                // ends it.
                if (playerMP <= floatMp * Time.deltaTime)
                {
                    jpPressDown = false;
                }
                if (floatInt != 1)
                {
                    floatInt = 1;
                    if (!GameManager.self.isRewardScene && !isDash && !isPVPAI)
                    {
                        Debug.Log("<color=cyan>floatStart</color>" + GameManager.self.floatTime);
                        GameManager.self.floatNums = GameManager.self.floatNums + 1;
                    }

                }
                if (!GameManager.self.isRewardScene && !isDash && !isPVPAI)
                {
                    GameManager.self.floatTime += Time.deltaTime;
                    Debug.Log("<color=magenta>floatTime</color>" + GameManager.self.floatTime);
                }
                animator.SetInteger("floatInt", floatInt);
            #endregion
            }
            else
            {
                #region 地面点击
                // The normal grounded path: foot smoke runs unless the hero is dead, and jumpNum
                // is sent to the animator as its state.
                if (!isDeath)
                {
                    StartFootSmoke();
                }

                animator.SetTrigger("isJump");
                myinfo = animator.GetCurrentAnimatorStateInfo(0);
                isUp = 0;
                velocity = Vector3.zero;
                // A grounded frame after an airborne one, with no jump pending, counts as a
                // landing and frees both jumps.
                if (!jump && lastState == PlayerMoveState.inAir) //角色跳到地上
                {
                    jumpNum = 0;
                    jpNum2 = 0;
                    onGroundTime = Time.time;
                }
                // A jump pressed on the ground uses jumpSpeed; velocity was just zeroed, so this
                // is the only vertical speed left.
                if (jump && canJump) //角色在地上跳起来
                {
                    GenerateJump1Effect();
                    velocity.y = jumpSpeed;
                    isGrounded = false;
                }
                if (!canJump)
                {
                    canJump = true;
                }

                if (jump)
                {
                    jump = false;
                }
                animator.SetInteger("stateInt", jumpNum);
                lastState = PlayerMoveState.walk;
                #endregion
            }

        }
        else //空中(角色跳在空中）
        {
            // InAir handles air jumps, the airborne animation and the walk-to-air change.
            InAir();
        }

        // Float handling for both grounded and airborne frames. CanFloat sets jumpNum to 2 as a
        // side effect, and this branch then resets it to 0.
        if (CanFloat())
        {
            jumpNum = 0;
            if (!GameManager.self.isRewardScene && !isDash)
            {
                // Drains floatMp per second, so 10 at a 0.02 s frame costs 0.2 MP; reward scenes
                // and dashes float for free.
                AddMP(-floatMp * Time.deltaTime);
            }
            if (GameManager.self.isRewardScene )
            {
                animator.SetInteger("fireInt", 202);
            }
            // No vertical motion while floating, so the hero holds its height.
            velocity.y = 0;
            movement.y = 0;
            if (playerMP <= floatMp * Time.deltaTime)
            {
                jpPressDown = false;
            }
            if (floatInt != 1)
            {
                floatInt = 1;
                if (!GameManager.self.isRewardScene && !isDash && !isPVPAI)
                {
                    Debug.Log("<color=cyan>floatStart</color>" + GameManager.self.floatTime);
                    GameManager.self.floatNums = GameManager.self.floatNums + 1;
                }

            }
            if (!GameManager.self.isRewardScene && !isDash && !isPVPAI)
            {
                GameManager.self.floatTime += Time.deltaTime;
                Debug.Log("<color=magenta>floatTime</color>" + GameManager.self.floatTime);
            }
            //添加无尽浮空表现
            animator.SetInteger("floatInt", floatInt);
            // The widget effect shows only while floating.
            if (_widgetCtrler != null)
            {
                _widgetCtrler.ShowEffect(true);
            }
        }
        else
        {
            // With canDrop false, velocity.y keeps its value and the hero neither falls nor slows
            // down.
            if (canDrop)
            {
                // A small upward speed that one frame of gravity would turn negative is set to 0
                // instead. With gravity -10 and a 0.02 s frame the limit is 0.2, so 0.15 becomes
                // 0, not -0.05.
                if (velocity.y > 0 && velocity.y < -gravity * Time.deltaTime)
                {
                    velocity.y = 0;
                }
                else
                {
                    velocity.y += gravity * Time.deltaTime;
                }
            }
            if (floatInt != 0)
            {
                floatInt = 0;
            }
            animator.SetInteger("floatInt", floatInt);
            animator.SetTrigger("isFloat");
            if (_widgetCtrler != null)
            {
                _widgetCtrler.ShowEffect(false);
            }
        }

        // Direction is judged before scaling by deltaTime; a move that is exactly 0 stays 0 after
        // scaling, which the next check relies on.
        movement += velocity;
        isUp = movement.y > 0f ? isUp = 1 : isUp = -1;
        movement *= Time.deltaTime;
        // No vertical motion at all, for example while floating or at the zeroed apex, reports
        // state 2 and fires the fall triggers.
        if (movement.y == 0)
        {
            isUp = 2;
            animator.SetTrigger("isFall");
            animator.SetTrigger("isFall_Hair");
            animator.SetTrigger("isNotRun");
        }
        // Grounded and not floating overrides the direction: state 0, the fall timer is cleared
        // and the take-off switch is re-armed.
        if (character.isGrounded && !CanFloat())
        {
            isUp = 0;
            fallTime = 0;
            runJumpSwitch = true;
            
        }

        animator.SetInteger("isUp", isUp);
        // Time counts only for falls with no jump used, so a normal jump arc never reaches the
        // 0.15 s fall animation by this path.
        if (isUp == -1 && jumpNum == 0)
        {
            fallTime += Time.deltaTime;
        }
        if (fallTime > 0.15f)
        {
            animator.SetTrigger("isFall");
            animator.SetTrigger("isFall_Hair");
            animator.SetTrigger("isNotRun");
        }

        // Pausing is applied after isUp is worked out, so the animator still sees the direction
        // the hero would have moved.
        if (bIsPausedMoveH)
        {
            movement.x = 0;
        }
        if (bIsPausedMoveV)
        {
            movement.y = 0;
        }

        //加bool量限制一下，否则isNotRun等动画会从头播放，从而导致跳跃时不能播放，去掉后会在跳跃时播放每次跳跃的第一个动画。
        if (isUp == 1)
        {
            // isNotRun fires once per rise; without the switch it would restart every rising frame
            // and hide the jump animation.
            if (runJumpSwitch)
            {
                animator.SetTrigger("isNotRun");
                runJumpSwitch = false;
            }
            // While rising, the Player layer passes through Floor so the hero can jump up through
            // platforms; collision is restored on any frame that is not rising, so it lands on
            // them. The setting is global for each layer pair, and PvP AI also sets the Enemy
            // layer.
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Floor"), true);
            if (isPVPAI)
            {
                Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Enemy"), LayerMask.NameToLayer("Floor"), true);
            }    
        }
        else
        {
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Floor"), false);
            if (isPVPAI)
            {
                Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Enemy"), LayerMask.NameToLayer("Floor"), false);
            }
        }
        // CharacterController.Move applies the frame's step with collision, apart from the layers
        // ignored above.
        character.Move(movement);

        // Pins the hero to z = 0 after each move by translating back by its current z.
        if (this._Transform.position.z != 0)
        {
            _Transform.Translate(0, 0, -_Transform.position.z);
        }
        //下面代码块的作用是让玩家在视野内(玩家不出画面）
        if (GameManager.self.isRewardScene || isDash)
        {
            // In reward scenes and dashes, the top point is kept at or below the screen's top edge
            // and the feet at or above its bottom edge. The hero is shifted by the gap between the
            // edge's world y and that point's current y.
            viewPositon = Camera.main.WorldToViewportPoint(playerTop.position);
            Vector3 staW=Camera.main.WorldToViewportPoint(playerFoot.position);
            if (viewPositon.y > 1)
            {
                Vector3 moveRightP = Camera.main.ViewportToWorldPoint(new Vector3(viewPositon.x, 1, viewPositon.z));
                _Transform.position = new Vector3(_Transform.position.x, moveRightP.y - playerTop.position.y + _Transform.position.y, playerZ);
            }
            else if (staW.y < 0)
            {
                Vector3 moveRightPr = Camera.main.ViewportToWorldPoint(new Vector3(staW.x, 0, staW.z));
                _Transform.position = new Vector3(_Transform.position.x, moveRightPr.y - playerFoot.position.y + _Transform.position.y, playerZ);
            }
        }
        else {
            // Otherwise the top is clamped only when the hero is near the camera-follow y limits,
            // and only against the top edge.
            if (_Transform.position.y >= MainCameraMgr.Instance.cameraFollow.yMax - MainCameraMgr.Instance.cameraFollow.yOffset || _Transform.position.y <= MainCameraMgr.Instance.cameraFollow.yMin - MainCameraMgr.Instance.cameraFollow.yOffset)
            {
                viewPositon = Camera.main.WorldToViewportPoint(playerTop.position);
                if (viewPositon.y > 1)
                {
                    Vector3 moveRightP = Camera.main.ViewportToWorldPoint(new Vector3(viewPositon.x, 1, viewPositon.z));
                    _Transform.position = new Vector3(_Transform.position.x, moveRightP.y - playerTop.position.y + _Transform.position.y, playerZ);
                }
            }
        }

    }

    /// <summary>
    /// Called on airborne frames and on grounded floating frames. It stops the foot smoke and,
    /// straight after a walk-to-air change, sends the jump state to the animator, using 1 during a
    /// dash.
    /// </summary>
    void InAir() //角色在空中
    {
        StopFootSmoke();
        animator.SetTrigger("isRun");
        if (lastState == PlayerMoveState.walk)
        {
            if (isDash)
            {
                animator.SetInteger("stateInt", 1);
            }
            else
            {
                animator.SetInteger("stateInt", jumpNum);
            }
        }

        // A pending jump while airborne uses jumpSpeed2. The second-jump effect plays only when
        // jumpNum is 1 here, which is a first press made after leaving the ground without jumping.
        if (jump && canJump)
        {
            velocity.y = jumpSpeed2;
            if (jumpNum == 1)
            {
                GenerateJump2Effect();
            }
            animator.SetInteger("stateInt", jumpNum);
        }

        if (jump)
        {
            jump = false;
        }
        // Recording the airborne state lets the next grounded frame in Move detect the landing.
        lastState = PlayerMoveState.inAir;

    }

    /// <summary>
    /// Applies a ready-made displacement with no deltaTime scaling. While the top point is at or
    /// above the screen's top edge, only the upward part is dropped, and z is then pinned to
    /// playerZ.
    /// </summary>
    public void Move(Vector3 targetP) {
        viewPositon = Camera.main.WorldToViewportPoint(playerTop.position);
        //不可视时可以向右移动，但不可以向上移动
        if (viewPositon.y >= 1)
        {
            targetP.y = targetP.y > 0 ? 0 : targetP.y;
        }

        character.Move(targetP);
        _Transform.position = new Vector3(_Transform.position.x, _Transform.position.y, playerZ);
    }

    /// <summary>
    /// Snaps onto the target and runs the callback once it is closer than one frame's step. At
    /// speed 5 and a 0.02 s frame that step is 0.1 units; otherwise the hero moves one step toward
    /// the target. Multiplying by 10 before normalising leaves the direction unchanged.
    /// </summary>
    public void MoveTo(Transform targetT, System.Action myEndAction = null)
    {
        if (Vector3.Distance(targetT.position, this.transform.position) < curMoveSpeed * Time.deltaTime)
        {
            transform.position = targetT.position;
            if (myEndAction != null)
            {
                myEndAction();
            }
        }
        else
        {
            character.Move(((targetT.position - this.transform.position) * 10f).normalized * curMoveSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// 主角移动
    /// </summary>
    /// <param name="targetT"></param>
    public void MoveTo(Vector3 targetT, System.Action myEndAction = null)
    {
        // Same as the Transform version, but a distance exactly equal to one step also snaps here,
        // because the test is <= and not <.
        if (Vector3.Distance(targetT, this.transform.position) <= curMoveSpeed * Time.deltaTime)
        {
            transform.position = targetT;
            if (myEndAction != null)
            {
                myEndAction();
            }
        }
        else
        {
            character.Move(((targetT - this.transform.position) * 10f).normalized * curMoveSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// 跳跃按下
    /// </summary>
    public void JumpPress()
    {

        // Vertical pause ignores the press completely, including the float hold below.
        if (bIsPausedMoveV)
        {
            return;
        }
        // The first jump is always accepted. The second needs jumpNum below 2 and more than
        // jumpInterval seconds since the last jump; only accepted jumps play the sound and count
        // in the player's jump statistics.
        if (jumpNum == 0)
        {
            jump = true;
            lastJumpTime = Time.time;
            jumpNum++;
            AudioManager.instance.Playsound(_audioIdJump);
            if (!isPVPAI)
            {
                GameManager.self.jumpNums =    GameManager.self.jumpNums+1;
            }
        }
        else if (jumpNum < 2 && (Time.time - lastJumpTime) > jumpInterval)
        {
            // Triggers the second-jump body and hair animations; the jump itself is applied by
            // InAir on the next Move.
            animator.SetTrigger("isJump1");
            animator.SetTrigger("isJump1_Hair");
            jump = true;
            lastJumpTime = Time.time;
            jumpNum++;
            AudioManager.instance.Playsound(_audioIdJump);
            if (!isPVPAI)
            {
                GameManager.self.jumpNums = GameManager.self.jumpNums + 1;
            }
        }
        // The hold is recorded even when no jump was accepted, so holding after both jumps can
        // still start a float.
        jpPressDown = true;
        jumpPTime = Time.time;
    }

    /// <summary>
    /// Both jump effects send the same [id, bind point, follow flag] layout as the run effect to
    /// LoadAnimEffect.
    /// </summary>
    void GenerateJump1Effect()
    {
        ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[myHeroProperty.heroJump1EffectId].effectName, "Particle/Bullet", LoadAnimEffect, new object[] { myHeroProperty.heroJump1EffectId, myHeroProperty.heroJump1EffectBindPoint, myHeroProperty.isFollowHeroJump1 });
    }

    void GenerateJump2Effect()
    {
        ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[myHeroProperty.heroJump2EffectId].effectName, "Particle/Bullet", LoadAnimEffect, new object[] { myHeroProperty.heroJump2EffectId, myHeroProperty.heroJump2EffectBindPoint, myHeroProperty.isFollowHeroJump2 });
    }

    /// <summary>
    /// Moves the loaded effect to the matching bind point, and with a follow flag of 1 parents it
    /// there with an identity local transform. The flag must be boxed as an int, because the cast
    /// unboxes it. With no matching bind point, the effect is still activated wherever it already
    /// is.
    /// </summary>
    void LoadAnimEffect(Object assert, object arg)
    {
        object[] myarg = (object[])arg;
        GameObject clone = (GameObject) assert;
        ToolsUseful.ProcessChildren(transform, (root) =>
        {
            if (root.name == (string) myarg[1])
            {
                clone.transform.position = root.position;
                if (((int) myarg[2]) == 1)
                {
                    clone.transform.parent = root;
                    clone.transform.localPosition = Vector3.zero;
                    clone.transform.localEulerAngles = Vector3.zero;
                    clone.transform.localScale = Vector3.one;
                }
            }
        }, true);
        clone.SetActive(true);
    }

    /// <summary>
    /// 跳跃释放
    /// </summary>
    public void JumpRelease()
    {
        // Releasing ends any float from the next CanFloat check onward.
        jpPressDown = false;


    }

    /// <summary>
    /// 角色是否可以浮空
    /// </summary>
    /// <returns></returns>
    bool CanFloat()
    {
        //道具或者是浮空配置表中添加是否可以浮空
        if (!GameManager.self.isRewardScene && !isDash)
        {
            // In normal play, floating needs an equipped widget and is off in PvP mode.
            if (myHeroProperty.widgetID == 0 || GameManager.Instance.isPVPMode == 1)
            {
                return false;
            }
        }
        else
        {
            // Reward scenes and dashes float on every frame with no input or MP check, which also
            // switches gravity off for them.
            return true;
        }

        // Otherwise the button must be held for at least jpDownTime, the MP must cover one frame's
        // cost and the hero must be alive. The call sets jumpNum to 2, which Move then resets to
        // 0.
        if (jpPressDown && Time.time - jumpPTime >= jpDownTime && playerMP >= floatMp * Time.deltaTime && !isDeath)
        {
            jumpNum = 2;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Hits on layer 8 mark the hero as grounded; no other layer changes the flag.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.layer == 8)
        {
            isGrounded = true;
        }
    }

    /// <summary>
    /// Cancels a pending animator shutdown from SetUnStage, so a hero that comes back within 0.5 s
    /// keeps animating. With bIsInit the pet is not equipped, since Start already did that.
    /// </summary>
    public void SetOnStage(bool bIsInit = false)
    {
        isOnStage = true;
        skillController.isOnStage = true;
        EnableHurted(true);
        CancelInvoke("DisableAnimator");
        animator.enabled = true;

        if (!bIsInit)
        {
            EquipedPet();
        }

        _event.OnPlayerEnterStageEvent();
    }

    /// <summary>
    /// The animator is switched off 0.5 s later, the fade lock is released and the pet is hidden
    /// before the exit event is raised.
    /// </summary>
    public void SetUnStage()
    {
        isOnStage = false;
        skillController.isOnStage = false;
        //不加这行会导致下坠过程中bound 持续奔跑，在起飞的瞬间会滑动，极其难看
        animator.SetInteger("fireInt", 0);
        Invoke("DisableAnimator", 0.5f);
        _bLockFade = false;
        UnEquipedPet();

        _event.OnPlayerExitStageEvent();
    }




    /// <summary>
    /// Zeroes velocity only on the first frame of a head contact; the flag stays set until the
    /// contact ends.
    /// </summary>
    void CheckCollision()
    {
        if ((character.collisionFlags & CollisionFlags.Above) != 0)
        {
            if (!headCollider)
            {
                velocity = Vector3.zero;
                headCollider = true;
            }
        }
        else
            headCollider = false;
    }

    /// <summary>
    /// Fires the readyToFire animator trigger.
    /// </summary>
    void CanPlayFireAction()
    {
        animator.SetTrigger("readyToFire");
        Debug.Log("setTrigger!!!!!!!!!!");
    }

    /// <summary>
    /// Run by name through Invoke from SetUnStage, and cancelled by SetOnStage.
    /// </summary>
    void DisableAnimator()
    {
        animator.enabled = false;
    }

    /// <summary>
    /// 开启关闭PlayerController
    /// </summary>
    /// <param name="bEnable"></param>
    public void EnableCtrler(bool bEnable)
    {
        // Nothing is switched while no health component exists, not even movement or firing.
        if (this.myRunhealth == null)
        {
            return;
        }
        EnableHurted(bEnable);
        EnableMove(bEnable, bEnable);
        EnableFire(bEnable);
    }

    /// <summary>
    /// Switches the health component's collider and the CharacterController together.
    /// </summary>
    public void EnableCollider(bool bEnable)
    {
        myRunhealth.EnableCollider(bEnable);
        character.enabled = bEnable;
    }

    /// <summary>
    /// Damage taken and damage dealt are switched together.
    /// </summary>
    public void EnableHurted(bool bEnable)
    {
        myRunhealth.EnableHurted(bEnable);
        myRunhealth.EnableDamage(bEnable);
    }

    /// <summary>
    /// Stores the pause flags inverted, so true means movement is allowed.
    /// </summary>
    public void EnableMove(bool bEnableH, bool bEnableV)
    {
        bIsPausedMoveH = !bEnableH;
        bIsPausedMoveV = !bEnableV;
    }

    /// <summary>
    /// Only a player hero sets the global fire-button flag. Turning firing off clears the attack
    /// animator values for any hero.
    /// </summary>
    public void EnableFire(bool bEnable)
    {
        if (isPVPAI)
        {
        }
        else
        {
            PublicHolder.Instance.GlobalData.isBtnNotWork = !bEnable;
        }

        
        if (bEnable == false)
        {
            animator.SetFloat("AtkTime", 0);
            animator.SetInteger("fireInt", 0);
        }
    }

    public void EnableAnimitor(bool bEnable)
    {
        animator.enabled = bEnable;
    }

    /// <summary>
    /// 设置是否可以进入场景
    /// </summary>
    public bool CanEnterStage(bool bCheckIsDeath = true)
    {
        // A dead hero cannot enter unless bCheckIsDeath is false, and a hero in the Called or
        // CombineSkill state cannot enter at all.
        if (bCheckIsDeath && IsDeath)
        {
            return false;
        }
        if (GetCurStateID() == States.Called || GetCurStateID() == States.CombineSkill)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检查是否可以退场，比如正在进行必杀技
    /// </summary>
    /// <returns></returns>
    public bool CanExitStage()
    {
        // Exit is refused during the CombineSkill and DropHole states.
        if (GetCurStateID() == States.CombineSkill || GetCurStateID() == States.DropHole)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 角色死亡
    /// </summary>
    private void _event__eventOnDeath()
    {
        // Raised by the health component; moves the state machine to Death.
        ChangeState(States.Death);
    }

    /// <summary>
    /// 角色受到了伤害
    /// </summary>
    /// <param name="fHurtOff"></param>
    /// <param name="fLeft"></param>
    /// <param name="fTotal"></param>
    private void _event__eventOnHurt(float fHurtOff, float fLeft, float fTotal, int nSkillID)
    {
        // A positive change is damage and flashes red unless the fade is locked. A negative change
        // is healing and shows the healed amount at the head anchor; a locked hero with positive
        // damage, or a change of 0, shows nothing.
        if (!IsLockFade && fHurtOff > 0)
        {
            StopCoroutine("BloodCoruscate");
            StartCoroutine(BloodCoruscate());
        }
        else if (fHurtOff < 0)
        {
            #region 玩家伤口添加角标
            ShowAddLifeNum((int)-fHurtOff, _headtop);
            #endregion
        }
    }

    /// <summary>
    /// The pooled label is loaded with [amount, anchor transform], which OnLoadAddLifeNum unpacks.
    /// </summary>
    void ShowAddLifeNum(int nNum, Transform positionX)
    {
        ResourceManager.MyResMgr.AddRequestObjPool("normalcure", "Prefabs/UI", OnLoadAddLifeNum, new object[] { nNum, positionX });
    }

    /// <summary>
    /// Puts the label under the UI camera and converts the anchor's world position into NGUI space,
    /// then writes the amount into the Label child.
    /// </summary>
    void OnLoadAddLifeNum(Object asset, object arg)
    {
        GameObject clone = (GameObject)asset;
        clone.transform.parent = UICamera.mainCamera.transform;
        clone.transform.localPosition = Vector3.zero;
        clone.transform.localRotation = Quaternion.identity;
        clone.transform.localScale = Vector3.one;
        object[] myarg = (object[])arg;
        Transform positionX = (Transform)myarg[1];
        clone.transform.position = PublicHolder.Instance.GlobalData.World2NGUI(positionX.position);
        clone.transform.localEulerAngles = Vector3.zero;
        clone.GetComponent<DestroySelf>().startPosition = positionX;
        clone.transform.FindChild("Label").GetComponent<UILabel>().text = myarg[0].ToString();
        clone.SetActive(true);
    }

    //是否锁定玩家血迹渐变
    private bool _bLockFade = false;
    /// <summary>
    /// True while a buff with logic id 10 is active, and false again on its removal or SetUnStage.
    /// While set, PlayerFade and the damage flash do nothing.
    /// </summary>
    public bool IsLockFade
    {
        get { return _bLockFade; }
    }

    /// <summary>
    /// Logic id 10 stops the flash and locks fading. Any buff whose description key is longer than
    /// two characters is shown localised.
    /// </summary>
    private void _event__eventOnAddBuff(BuffBase buff)
    {
        if (buff.config.buffLogicId == 10)
        {
            StopCoroutine("BloodCoruscate");
            _bLockFade = true;
        }
        if (buff.config.buffDesc.Length > 2)
        {
            MessageBox.instance.PushBuffDescMessage(Localization.Get(buff.config.buffDesc));
        }
    }

    /// <summary>
    /// A buff that replaces another shows its description under the same length rule.
    /// </summary>
    private void _event__eventOnCoverBuff(BuffBase buff)
    {
        if (buff.config.buffDesc.Length > 2)
        {
            MessageBox.instance.PushBuffDescMessage(Localization.Get(buff.config.buffDesc));
        }
    }

    /// <summary>
    /// Removing a logic-10 buff unlocks fading again.
    /// </summary>
    private void _event__eventOnRemoveBuff(BuffBase buff)
    {
        if (buff.config.buffLogicId == 10)
        {
            _bLockFade = false;
        }
    }

    /// <summary>
    /// Fades red from alpha 1 to 0.8 over 0.2 s, then back to white over 0.1 s, unless a lock
    /// arrived in between.
    /// </summary>
    IEnumerator BloodCoruscate()
    {
        matFadeCom.PlayFadeWithColor(0.2f, 1f, 0.8f, Color.red);
        yield return new WaitForSeconds(0.2f);
        if (IsLockFade)
        {
            yield break;
        }
        matFadeCom.PlayFadeWithColor(0.1f, 0.8f, 1f, Color.white);
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// 关联ObjeMatFadeAnim的一组接口函数
    /// </summary>
    public void FadeIn(float fDuration, float fDelay = 0)
    {
        // FadeIn goes from alpha 0 to 1 and FadeOut from 1 to 0, both in white.
        PlayerFade(fDuration, 0, 1, ColorName.White, fDelay);
    }

    public void FadeOut(float fDuration, float fDelay = 0)
    {
        PlayerFade(fDuration, 1, 0, ColorName.White, fDelay);
    }


    /// <summary>
    /// The fade component is obtained through the matFadeCom property below, via
    /// DefaultGetComponent on this object.
    /// </summary>
    private ObjeMatFadeAnim _matFadeCom;

    private ObjeMatFadeAnim matFadeCom
    {
        get
        {
            if (_matFadeCom == null)
            {
                _matFadeCom = ToolsUseful.DefaultGetComponent<ObjeMatFadeAnim>(gameObject);
            }
            return _matFadeCom;
        }
    }

    /// <summary>
    /// Does nothing while locked; ColorName.None gives a plain alpha fade with no colour.
    /// </summary>
    public void PlayerFade(float fDuration, float fStartAlpha, float fEndAlpha, ColorName colorNameInFade = ColorName.None, float fDelay = 0)
    {
        if (IsLockFade)
        {
            return;
        }
        if (colorNameInFade != ColorName.None)
        {
            Color col = ColorFactory.GetColor(colorNameInFade);
            matFadeCom.PlayFadeWithColor(fDuration, fStartAlpha, fEndAlpha, col, fDelay);
        }
        else
        {
            matFadeCom.PlayFade(fDuration, fStartAlpha, fEndAlpha, fDelay);
        }
    }

    /// <summary>
    /// 按序寻找下一位角色
    /// type:
    /// 0--没有可登场角色了（含没有输入的）
    /// 1--找到下一位可登场角色
    /// 2--下一位角色在退场状态
    /// 3--游戏结束
    /// </summary>
    /// <param name="onAllDie"></param>
    /// <param name="onGainSuccess"></param>
    /// <param name="onNextIsBusy"></param>
    /// <param name="onYouAreFool"></param>
    /// <returns></returns>
    public IEnumerator OnGainNextPlayerProcess(System.Action onAllDie = null, System.Action<int> onGainSuccess = null, System.Action onNextIsBusy = null, System.Action onYouAreFool = null)
    {
        // The pre-switch wait starts at 1.5 s and loses 0.1 s per busy retry, so the total delay
        // stays near 1.5 s. For example, three busy answers wait 0.3 s and then 1.2 s.
        float fDeadAnimDur = 1.5f;
        bool bBreak = false;
        // At most 1000 attempts. The break statements inside the switch only leave the switch, so
        // bBreak is what ends the loop.
        for (int i = 0; i < 1000; ++i)
        {
            if (bBreak)
            {
                break;
            }
            RunPlayerController nextPlayer = null;
            // The team's answer codes are described in the summary above; nextPlayer is used only
            // when the answer is 1.
            int nRes = GetTeam().GetNextEnterStagePlayer(this, out nextPlayer);
            switch (nRes)
            {
                // No hero left: the callback runs, then the team's all-dead event is raised.
                case 0:
                    {
                        Debug.Log("ToDo: 全部死翘翘，你翘翘了！！");
                        if (onAllDie != null)
                        {
                            onAllDie();
                        }
                        GetTeam()._event.OnAllDieEvent();
                        bBreak = true;
                        break;
                    }
                // A given onGainSuccess replaces the built-in switch and receives the next hero's
                // id.
                case 1:
                    {
                        yield return new WaitForSeconds(fDeadAnimDur);
                        if (onGainSuccess != null)
                        {
                            onGainSuccess(nextPlayer.heroID);
                        }
                        else
                        {
                            bool bDeafultPos = true;
                            // A hero that died below the height in define 29 has fallen off the
                            // course, so the replacement appears 1 unit above the nearest reset
                            // point to the right.
                            if (transform.position.y < GameDefine.dic[29].defineNum[0])
                            {
                                bDeafultPos = false;
                                Transform appearPos = FindRightFirstRoad();
                                if (appearPos != null)
                                {
                                    Vector3 pos = appearPos.position;
                                    pos.y += 1;
                                    GameManager.self.playerTeam.ReplacePosition = pos;
                                }
                            }
                            // A replacement for the dead is no switch of the player's (bIsInitiative false): the
                            // entering hero's switch cooldown does not hold it back.
                            GetTeam().SwitchPlayer(nextPlayer.heroID, bDeafultPos, false);
                        }
                        bBreak = true;
                        break;
                    }
                // Next hero busy: wait 0.1 s and ask again.
                case 2:
                    {
                        if (onNextIsBusy != null)
                        {
                            onNextIsBusy();
                        }
                        bBreak = false;
                        fDeadAnimDur -= 0.1f;
                        yield return new WaitForSeconds(0.1f);
                        break;
                    }
                // Game over: only the callback runs.
                case 3:
                    if (onYouAreFool != null)
                    {
                        onYouAreFool();
                    }
                    Debug.Log("ToDo: 游戏结束了");
                    bBreak = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Returns where a replacement hero should appear: the first reset point to the right of this
    /// hero on the course.
    /// </summary>
    public Transform FindRightFirstRoad()
    {
        // Without a Road1 object the pool is cleared, the scene named game is reloaded and null is
        // returned.
        GameObject firstRoad = GameObject.Find("Road1");
        if (firstRoad == null)
        {
            Debug.LogError("Cant Find Road1");      //保证每一局都会有ROAD1
            ObjectPool.Instance().Clear();
            Application.LoadLevel("game");  
            return null;
        }
        // This first result is kept only when Road1 has no children, because the loop below
        // overwrites it.
        Transform appearPos = ToolsUseful.GetFirstRightTrs(firstRoad.transform, transform);
        // Each child road is searched for a point named resetpoint to the right of the hero, and
        // the first hit ends the search.
        foreach (Transform onceRoad in firstRoad.transform)
        {
            appearPos = ToolsUseful.GetFirstRightTrs(onceRoad, transform, (subRoad) =>
            {
                if (subRoad.name == "resetpoint")
                {
                    return true;
                }
                return false;
            });
            if (appearPos != null)
            {
                break;
            }
        }
        // With nothing to the right, the last road's reset point is used, and failing that Road1
        // itself.
        if (appearPos == null)
        {
            Transform recordNode = firstRoad.transform.GetChild(firstRoad.transform.childCount - 1);
            appearPos = recordNode.FindChild("resetpoint");
            if (appearPos == null)
            {
                appearPos = firstRoad.transform;
            }
        }
        return appearPos;
    }

    private float _fAngleRotateYao = 0;
    /// <summary>
    /// The aim angle last written by RotateYao, in local degrees from 0 to 360.
    /// </summary>
    public float AngleRotateYao
    {
        get { return _fAngleRotateYao; }
    }

    /// <summary>
    /// 重设角色瞄准
    /// </summary>
    public void RotateYao(Vector2 inputPoint)
    {
        // Without a pivot the aim input is ignored.
        if (myYao==null)
        {
            return;
        }
        Vector3 pos = Camera.main.WorldToScreenPoint(myYao.position);
        // Normalises the rest angle to -180..180, so a rest z of 350 becomes -10 and the clamp
        // range is -55 to 35.
        float bound = yaoEulerAngles.z;
        if (bound > 180)
        {
            bound -= 360;
        }
        // Atan gives only -90 to 90 degrees, so a touch to the left of the pivot aims like its
        // mirror on the right.
        float angle = Mathf.Atan((inputPoint.y - pos.y) / (inputPoint.x - pos.x));
        angle = angle * 180 / 3.1415926f;
        // Keeps the aim within 45 degrees of the rest angle.
        angle = Mathf.Clamp(angle, bound - 45, bound + 45);
        myYao.localEulerAngles = new Vector3(yaoEulerAngles.x, yaoEulerAngles.y, angle);
        _fAngleRotateYao = myYao.localEulerAngles.z;
    }

    public void AimReset()
    {
        if (myYao==null) {
            return;
        }
        myYao.localEulerAngles = yaoEulerAngles;
    }

    /// <summary>
    /// Bind points are cleared after the weapon changes.
    /// </summary>
    public void SwitchWeapon(int nWeaponID)
    {
        _weaponCtrlMgr.SwitchEmbellish(EmbellishType.Weapon, nWeaponID);
        shootController.BindPoints.ClearAll();
    }

    /// <summary>
    /// Caches the widget in slot 0 so Move can switch its float effect.
    /// </summary>
    public void SwitchWidget( int nWidgetID)
    {
        _weaponCtrlMgr.SwitchEmbellish(EmbellishType.Widget, nWidgetID);
        _widgetCtrler = (WidgetCtrler)_weaponCtrlMgr.GetEmbellish(EmbellishType.Widget, 0);
    }

    /// <summary>
    /// 无尽地震冲刺
    /// </summary>

    public bool isDash = false;
    /// <summary>
    /// isEndash marks the dash that starts on death; EndlessDeadDash sets it and EndlessDeadDashEnd
    /// clears it.
    /// </summary>
    public bool isEndash = false;

    /// <summary>
    /// Centres the hero on screen vertically, lets the Player layer pass road blocks and bullets,
    /// hides the skill buttons and sets the dash speed. EndlessStartDashEnd undoes this after time
    /// seconds, and while isDash is set, Update moves the hero in free float.
    /// </summary>
    public void EndlessStartDash(float speed = 5, float time = 2)
    {
        isDash = true;
        Vector3 playerp = Camera.main.WorldToViewportPoint(gameObject.transform.position);
        Vector3 movep = Camera.main.ViewportToWorldPoint(new Vector3(playerp.x, 0.5f, playerp.z));
        gameObject.transform.position = movep;
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("RoadBlock"), true);
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Bullet"), true);
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
        if (frame != null)
        {
            BattleFrame battleFrame = frame as BattleFrame;
            battleFrame.HideSkillButton();
        }
        curMoveSpeed = speed;
        Invoke("EndlessStartDashEnd", time);
    }

    /// <summary>
    /// Restores collisions, run speed and buttons, then ends the shooter's type-4 skill.
    /// </summary>
    public void EndlessStartDashEnd()
    {
        isDash = false;
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("RoadBlock"), false);
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Bullet"), false);
        animator.SetInteger("fireInt", 0);
        curMoveSpeed = moveSpeed;
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
        if (frame != null)
        {
            BattleFrame battleFrame = frame as BattleFrame;
            battleFrame.ShowBattleButton();
        }
        shootController.SkillEndLogic(shootController.nSkillIDs[(int)SkillLogicType.LogicType_4]);
    }

    /// <summary>
    /// Like the start dash, but it switches the animator back on and takes the PlayerCollider layer
    /// out of bullet hits. The hero's death is finished in EndlessDeadDashEnd.
    /// </summary>
    public void EndlessDeadDash(float speed = 5, float time = 2)
    {
        animator.enabled = true;
        isDash = true;
        isEndash = true;
        Vector3 playerp = Camera.main.WorldToViewportPoint(gameObject.transform.position);
        Vector3 movep = Camera.main.ViewportToWorldPoint(new Vector3(playerp.x, 0.5f, playerp.z));
        gameObject.transform.position = movep;
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("RoadBlock"), true);
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("PlayerCollider"), LayerMask.NameToLayer("Bullet"), true);
        curMoveSpeed = speed;
        IFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
        if (frame != null)
        {
            BattleFrame battleFrame = frame as BattleFrame;
            battleFrame.HideSkillButton();
        }
        Invoke("EndlessDeadDashEnd", time);
    }

    public void EndlessDeadDashEnd()
    {
        // Does nothing once isDash is already false.
        if (isDash)
        {
            isDash = false;
            isEndash = false;
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("RoadBlock"), false);
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("PlayerCollider"), LayerMask.NameToLayer("Bullet"), false);
            animator.SetInteger("fireInt", 0);
            curMoveSpeed = moveSpeed;
            // Only now does the hero enter Death. It then ends the type-5 skill, removes the
            // Rush_001 object under the shooter and reports the team as all dead.
            ChangeState(States.Death);
            shootController.SkillEndLogic(shootController.nSkillIDs[(int)SkillLogicType.LogicType_5]);
            if (shootController.transform.FindChild("Rush_001"))
            {
                Destroy(shootController.transform.FindChild("Rush_001").gameObject);
            }
            GameManager.self.AllDaad();
        }
        
    }

    //动作加速
    public void ChangeFireSpeed(float fSpeed)
    {
        // Stores the offset from the base speed; for example a base of 1.0 set to 1.5 stores 0.5
        // and plays at 1.5.
        _fExtraFireSpeed = fSpeed - _fFireSpeed;
        animator.SetFloat("FireSpeed", fSpeed);
    }

    //将当前的这些状态去掉
    public void CalledEndRebind()
    {
        // Rebind resets the animator values, so the fire speed is written back as base plus
        // offset.
        animator.Rebind();
        animator.SetFloat("FireSpeed", _fFireSpeed + _fExtraFireSpeed);
    }


    //宠物部分
    private Pet _pet;

    /// <summary>
    /// On the first call the pet's prefab is requested and set up in OnLoadPet; later calls only
    /// reactivate it and restart its skills. With pet info present, current health is set to the
    /// pet-boosted hp.
    /// </summary>
    public void EquipedPet()
    {
        int petId = 0;
        if (_pet == null)
        {
            SinglePetInfo petInfoByCookie = null;
            if (isPVPAI)
            {
                petId = PvPManager.Instance.HeroInfo.heroProperDic[heroID].petID;
                if (PvPManager.Instance.PetInfo.petInfoDic.ContainsKey(petId))
                {
                    petInfoByCookie = PvPManager.Instance.PetInfo.petInfoDic[petId];
                }
            }
            else
            {
                petId = PetInfo.Instance().GetEquipedPetId(shootController.heroID);
                if (PetInfo.Instance().petInfoDic.ContainsKey(petId))
                {
                    petInfoByCookie = PetInfo.Instance().petInfoDic[petId];
                }
            }
            if (petInfoByCookie != null)
            {
                myRunhealth.curHealth = petInfoByCookie.GetSpecialSkillAddAttr(BuffLogic_AttrChangeType.LifeMax, myHeroProperty.hp);
            }
            if (petId != 0 && PetConfig.dic.ContainsKey(petId))
            {
                PetConfig pc = PetConfig.dic[petId];
                ResourceManager.MyResMgr.AddRequest(pc.petPrefabName, "Prefabs/Pet", OnLoadPet, petId);
            }
        }
        else
        {
            _pet.gameObject.SetActive(true);
            _pet.petSkillCom.InitSkill();
        }
    }

    /// <summary>
    /// Clears the old reference first, so a failed or empty load leaves no pet. arg is the pet id,
    /// boxed as an int.
    /// </summary>
    void OnLoadPet(Object assert, object arg)
    {
        _pet = null;
        if (assert == null || arg == null)
        {
            return;
        }
        GameObject petClone = Instantiate(assert) as GameObject;
        _pet = petClone.GetComponent<Pet>();
        if (_pet == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---资源没有pet组件！！！");
            return;
        }
        _pet.MyStart((int)arg, this, isPVPAI);
    }

    /// <summary>
    /// Hides the pet; EquipedPet shows it again.
    /// </summary>
    public void UnEquipedPet()
    {
        if (_pet != null)
        {
            Debug.Log("<color=yellow>[ToDo]</color>---卸下宠物", this);
            _pet.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Moves the pet to its own petPoint.
    /// </summary>
    public void ResetPetPos()
    {
        if (_pet != null)
        {
            _pet.transform.position = _pet.petPoint.position;
        }
    }
    /// <summary>
    /// Shows or hides the pet, if one is loaded.
    /// </summary>
    public void PetEnable(bool bEnable)
    {
        if (_pet != null)
        {
            _pet.gameObject.SetActive(bEnable);
        }
    }

    /// <summary>
    /// The event reports the requested change, not the clamped one. For example, 195 MP with a cap
    /// of 200 and +10 ends at 200 but reports +10.
    /// </summary>
    public void AddMP(float fMPValue)
    {
        playerMP = Mathf.Clamp(playerMP + fMPValue, 0f, maxMP);
        _event.OnChangedMPEvent(fMPValue, playerMP, maxMP);
    }

    /// <summary>
    /// MP per second added by Update from now on.
    /// </summary>
    public void SetMpRecoverSpeed(int nCoverSpeed)
    {
        mpRecoverSpeed = nCoverSpeed;
    }

    //当前角色使用的character info,可能是player也可能是pvp的hero
    public HeroInfoBase GetHeroInfo()
    {
        // PvP AI reads hero data from PvPManager, the player from HeroInfo.
        if (isPVPAI)
        {
            return PvPManager.Instance.HeroInfo;
        }
        else
        {
            return HeroInfo.Instance();
        }
    }

    /// <summary>
    /// If the Called state's appear animation has not finished after fDur seconds, its end handler
    /// is fired with 1 so the state can move on.
    /// </summary>
    public IEnumerator ForceCallEnd(float fDur)
    {
        yield return new WaitForSeconds(fDur);
        if (!stateCalled._bAppearAnimEnd)
        {
            stateCalled._event__eventOnAnimEnd(1);
        }
    }

    /// <summary>
    /// Overrides the team the fallback in GetTeam would otherwise pick.
    /// </summary>
    public void SetTeam(HeroTeamMgrBase team)
    {
        _teamMgr = team;
    }

    /// <summary>
    /// Falls back to the player team and caches it.
    /// </summary>
    public HeroTeamMgrBase GetTeam()
    {
        if (_teamMgr == null)
        {
            _teamMgr = GameManager.Instance.playerTeam;
        }
        return _teamMgr;
    }

    /// <summary>
    /// 角色状态
    /// </summary>
    public enum States
    {
        /// <summary>
        /// 初始状态
        /// </summary>
        None,
        /// <summary>
        /// 进场状态
        /// </summary>
        EnterStage,
        /// <summary>
        /// 离场状态
        /// </summary>
        ExitStage,
        /// <summary>
        /// 呼叫状态
        /// </summary>
        Called,
        /// <summary>
        /// 呼叫完毕状态
        /// </summary>
        CalledEnd,
        /// <summary>
        /// 组合技状态
        /// </summary>
        CombineSkill,

        /// <summary>
        /// 主角死亡
        /// </summary>
        Death,
        /// <summary>
        /// 掉坑
        /// </summary>
        DropHole,

        /// <summary>
        /// EndlessEnter and EndlessExit, like every value here, have matching state objects
        /// registered in FSMInit.
        /// </summary>
        EndlessEnter,
        EndlessExit,

        /// <summary>
        /// Used through ChangeGlobalState in Awake, not as a current state.
        /// </summary>
        GSCheckPos
    }
}
