/*
 * Drives a boss through idle, alert, attack and dead states. Each frame it places the boss
 * relative to the main camera and then advances its state machine. MyStart loads stats and skill
 * lists from monster configuration into this component, RunHealth and RunSkill, and must run
 * before combat, because later checks read those arrays. Update calls BossMove, which places the
 * boss by the current skill phase, then CheckState, which runs entry actions once per state
 * through lastState. During attack, move states and skill phases cycle between holding home,
 * approaching the player, casting and returning. Death raises events, releases prepared drops and
 * pays gold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BossAI : MonoBehaviour
{
    /// <summary>
    /// Chooses how the dead state moves the boss: fall lets GravityAdd pull it down each frame, and
    /// stay leaves it where it is.
    /// </summary>
    public enum E_BossDeadType
    {
        fall,
        stay
    }
    /// <summary>
    /// Trigger kind of each special skill, decided in GetSpecialSkillType from the first three
    /// parameter arrays. An entry of none is never matched by the switch in CheckSpecialSkill, so
    /// that skill never fires.
    /// </summary>
    private enum E_SpecialSkillType
    {
        none,
        bossLifePer,
        playerLifePer,
        combatTime,
        distance,
    }
    /// <summary>
    /// Boss事件
    /// </summary>
    public class BossAIEvent
    {
        public delegate void OnStart();
        public delegate void OnAlertEnd();
        public delegate void OnDoSpecialSkill(int nSkillId);
        public delegate void OnDeadStartEvent();

        /// <summary>
        /// Subscribers attach here. The raising methods below check for null, so firing with no
        /// listeners does nothing.
        /// </summary>
        public event OnStart _eventOnStart;
        public event OnAlertEnd _eventOnAlertEnd;
        public event OnDoSpecialSkill _eventOnDoSpecialSkill;
        public event OnDeadStartEvent _eventOnDeadStartEvent;

        /// <summary>
        /// Raised at the end of MyStart, once the boss is configured.
        /// </summary>
        public void OnStartEvent()
        {
            if (null != _eventOnStart)
            {
                _eventOnStart();
            }
        }

        /// <summary>
        /// Raised from CheckBossStateAttack when the boss switches to attack.
        /// </summary>
        public void OnAlertEndEvent()
        {
            if (null != _eventOnAlertEnd)
            {
                _eventOnAlertEnd();
            }
        }

        /// <summary>
        /// Raised from DoSpecialSkill with the id of the special skill just cast.
        /// </summary>
        public void OnDoSpecialSkillEvent(int nSkillId)
        {
            if (null != _eventOnDoSpecialSkill)
            {
                _eventOnDoSpecialSkill(nSkillId);
            }
        }

        /// <summary>
        /// Raised once, on the first frame of the dead state, before the HP bar, drops and monsters
        /// are cleaned up.
        /// </summary>
        public void OnDoDeadStartEvent()
        {
            if (null != _eventOnDeadStartEvent)
            {
                _eventOnDeadStartEvent();
            }
        }

    }

    /// <summary>
    /// Created together with the component, so subscribers can attach before MyStart raises the
    /// start event.
    /// </summary>
    public BossAIEvent _event = new BossAIEvent();

    //this is all things that's in csv
    public int MonsterInfoId;  //the monster's id
    public DataFormat.MonsterInfo myMonsterInfo;  //monster's information
    public int type_Monster;  //monster's type like wind, fire, ect.
    public int level_Monster;  //monster's level
    public int hitRate_Monster;  //monster's hitRate
    public int maxHP_Monster;  //monster's HP
    public int attackPower_Monster = 5;  //monster's attackpower
    public int defense_Monster;  //monster's defense
    public float viewRange_Monster;  //monster's view Range
    public float standbyTime_Monster;  //monster's standby time
    public float randomStandby_Monster;  //monster's random standby time
    public float walkSpeed_Monster;  //monster's walk speed
    public float patrolRange_Monster;  //monster's patrol range
    public int gravity_Monster;  //gravity or not
    public int moveType_Monster;  //monster's move type
    public float runSpeed_Monster;  //monster's run speed
    public float jumpSpeed_Monster;  //monster's jump speed
    public int jumpRate_Monster;  //monster's jump rate
    public int jumpStopRate_Monster;  //monster's stop jump rate
    public int jumpPitRate_Monster;  //monster's jump pit rate
    public int isPursuit_Monster;  //monster is pursuit or not
    public int reverseMoveRate_Monster;  //monster's rate of reverse move
    public int baseAiType;  //monster's AI type
    /// <summary>
    /// Normal skill ids. They are handed to RunSkill in SetSkillInfo and cycled through by
    /// curSkillNum in EndCurSkills.
    /// </summary>
    public int[] skillID_Monster;  //monster's skill id
    /// <summary>
    /// The special skill arrays are parallel: entry i of each parameter array belongs to
    /// specialSkillID[i]. Every array must therefore be at least as long as the id array.
    /// </summary>
    public int[] specialSkillID;//monster's speical skill id
    public int[] specialSkillType;//monster's speical skill Type
    /// <summary>
    /// Param1 to param3 pick the trigger kind in GetSpecialSkillType. Param3 also holds the seconds
    /// for combatTime and the vertical gap for distance, while param4 holds the percent drop for
    /// the two life kinds.
    /// </summary>
    public int[] specialSkillParam1;
    public int[] specialSkillParam2;
    public int[] specialSkillParam3;
    public int[] specialSkillParam4;

    public float pursuitSpeed;  //monster's pursuit speed
    public int pursuitTimes;  //monster's pursuit times
    public int canBreak;  //no use
    public float pursuitAttackDis;
    /// <summary>
    /// Indexed by the position of the normal skill just used. EndCurSkills adds a random offset
    /// within plus or minus skillRandomT to form realSkillTimeInterval.
    /// </summary>
    public float[] skillTimeInterval;   // monster's skill time interval
    public float[] skillRandomT;  //monster's skill random time
    public int rotateSpeed;  //monster's rotating speed
    public float reverseSpeed;  //monster's reverse move speed
    /// <summary>
    /// Speed cap for the vertical SmoothDamp in GetYPostion. When it is zero, MyStart turns
    /// vertical following off entirely.
    /// </summary>
    public float maxYSpeed;
    public int monsterBombEffectId;  //monster's bomb effect
    public int monsterBombAudioId;  //monster's bomb sound
    public int monsterDropGoldNum;  //monster's gold drop num if monster dead
    public string dropName;

    /// <summary>
    /// Refreshed to the current player every Update, so a value set before MyStart only matters
    /// until the first frame.
    /// </summary>
    public Transform moveTarget;  //monster move target
    public Vector3 moveTargetP;  //targe position
    private List<Vector3> touchPoints = new List<Vector3>();  //touch points
    /// <summary>
    /// Home spot of the boss, recomputed every Update from the camera. The boss keeps its own y, so
    /// only x tracks the camera.
    /// </summary>
    public Vector3 normalPosition;

    public List<int> mySkills = new List<int>();  //monster's skills

    public EnemyState myEnemyState;  //monster's state
    public EnemyState lastState;  //monster's last state
    public EnemyMoveState myEnemyMoveState;  //monster's move state
    public EnemyMoveState lastMoveState;  //monster's last move state

    /// <summary>
    /// movement and velocity are used only by GravityAdd. velocity keeps accumulating between
    /// frames while the boss is airborne.
    /// </summary>
    private Vector3 movement = new Vector3();  //monster's move
    private Vector3 velocity = new Vector3();  //monster's velocity
    public float gravity = -10f;  //gravity

    /// <summary>
    /// False when maxYSpeed is zero or gravity_Monster is 1. In that case GetYPostion returns the
    /// current height unchanged.
    /// </summary>
    private bool _bEnableYMove = true;
    public bool EnableYMove
    {
        get { return _bEnableYMove; }
        set { _bEnableYMove = value; }
    }

    private CharacterController character;  //monster's player controller
    private RunAnimation myRunAnimation;  //monster's animation
    public RunSkill myRunSkill;  //monster;s skill
    public RunHealth runHealth;  //monster's health
    private float curMoveSpeed;  //monster current move speed
    public float playerZ;  //player Z

    /// <summary>
    /// Unless set in the inspector, lastSkillTime and realSkillTimeInterval start at zero, so the
    /// first normal skill is due as soon as the boss enters its move state.
    /// </summary>
    public float lastSkillTime;  //monster's last skill's time
    public float skillEndtime;  //monster's skill's end time
    public float realSkillTimeInterval;  //real time interval
    public float bossStartTime;  //boss's start time

    private int myCurSkillNum;  //monster's current skill number
    private Transform[] children;  //monster's children transform

    public enum E_SkillStates
    {
        Normal,
        MoveCloseToPlayer,
        RunSkill,
        MoveBack
    }
    /// <summary>
    /// _mySkillStates is chosen by ChangeSkillState and read by BattleMove for positioning.
    /// _mylastSkillState lets RunCurSkill run entry actions once per phase change.
    /// </summary>
    public E_SkillStates _mySkillStates;  //monsetr's skill state
    public E_SkillStates _mylastSkillState;  //monster's last skill state
    /// <summary>
    /// Horizontal offset left of normalPosition, captured when a skill starts. It lets the boss
    /// keep that distance while the camera scrolls during the cast.
    /// </summary>
    private float _curSkillDis_x;          //当前技能的距离
    private float curSkillAnimTime;  //current skill's time
    private string curSkillName;  //current skill's name
    private float curLifePercent;  //current life percent
    private float curPLifePercent;  //current player's life percent
    /// <summary>
    /// Time of the last combatTime special skill. It is reset in MyStart, so the first one waits
    /// the full interval.
    /// </summary>
    private float lastTimeSpecialT;
    private float lastDisYSpecialT;
    List<E_SpecialSkillType> _curSpecialSkillType = new List<E_SpecialSkillType>();  //current special skilltype

    /// <summary>
    /// Set by RunSpecialSkill and cleared by EndCurSkills. While it is true, ChangeSkillState and
    /// RunCurSkill use curSpecialSkillId instead of the normal rotation.
    /// </summary>
    public bool isSpecialSkill;  //is special skill or not
    private int curSpecialSkillId;  //current special skill's id
    public Transform myTop;  //monster's top position
    private Vector3 viewPositon;  //monster's view position
    /// <summary>
    /// Becomes true once 96 percent of the current skill clip has played. This switches
    /// ChangeSkillState from approaching or casting to returning home.
    /// </summary>
    private bool skillAdded;  //skill added or not
    private float skillDeltaTime;  //skill's time need

    /// <summary>
    /// Passed to Vector3.MoveTowards as the maximum distance per call. At 0.2 the boss moves up to
    /// 0.2 units each frame, regardless of frame time.
    /// </summary>
    public float _bossMoveToPlayerDuration = 0.2f;                //Boss移动到角色旁边的持续时间
    public float _bossMoveBackDuration = 0.2f;                    //Boss移回去的持续时间

    private E_BossDeadType _myBossDeadType;

    /// <summary>
    /// Baselines for the life-percent special skills. Each trigger moves the baseline down to the
    /// current percent, so the next trigger needs another full drop.
    /// </summary>
    private float lastLifePercent = 100f; //上一次血量百分比
    private float lastPLifePercent = 100f;//上一次玩家血量百分比

    private ObjeMatFadeAnim _comFade;

    /// <summary>
    /// Only its y component is used, as the velocity SmoothDamp carries from frame to frame in
    /// GetYPostion.
    /// </summary>
    private Vector3 _v3Vel = Vector3.zero;

    /// <summary>
    /// When true, the boss keeps following the player's height during a cast instead of holding its
    /// y.
    /// </summary>
    public bool AlwaysFollowY = false;

    /// <summary>
    /// is alert end or not
    /// </summary>
    private bool isAlertEnd;

    /// <summary>
    /// drop parent
    /// </summary>
    private Transform dropParent;

    /// <summary>
    /// all drops of monster dead
    /// </summary>
    private List<GameObject> myDrops = new List<GameObject>();

    /// <summary>
    /// Caches the direct children so SetBossActive can show or hide the model later. It also
    /// subscribes to hurt events for the red flash; OnDestroy removes the same handler.
    /// </summary>
    private void Awake()
    {
        children = new Transform[transform.childCount];  //get the child count
        for (int i = 0; i < children.Length; i++)  //each
        {
            children[i] = this.transform.GetChild(i);  //get child
        }

        character = GetComponent<CharacterController>();  //get character controller
        myRunSkill = this.GetComponent<RunSkill>();
        myRunAnimation = GetComponent<RunAnimation>();  //get animation
        runHealth = this.gameObject.GetComponentInChildren<RunHealth>(); //get health
        // Starting from dead makes the first idle frame count as a state change, so CheckState
        // hides the children right away.
        lastState = EnemyState.dead;  //default state is dead

        runHealth._event._eventOnHurt += _event__eventOnHurt;

        _comFade = ToolsUseful.DefaultGetComponent<ObjeMatFadeAnim>(gameObject);
    }

    void OnDestroy()
    {
        runHealth._event._eventOnHurt -= _event__eventOnHurt;
    }

    /// <summary>
    /// start immeditaly
    /// </summary>
    public void MyStart()
    {
        //reset skin
        SkinReset();

        // The hit collider stays off through idle and alert. CheckBossStateAttack turns it on when
        // combat starts.
        runHealth.EnableCollider(false);
        myMonsterInfo = new DataFormat.MonsterInfo(MonsterInfoId);
        // SetMonsterInfo must run first, because SetRunHealth, SetSkillInfo and
        // GetSpecialSkillType read the fields and arrays it fills.
        SetMonsterInfo();  //set monster's information
        SetRunHealth();   //set health
        SetSkillInfo();  //set skill
        myRunSkill.StartSet();  //start skill
        GetSpecialSkillType();  //get special skill type

        // Vertical following is turned off when there is no speed cap or when gravity_Monster is
        // 1. In BattleMove the same gravity flag also pins y during approach and return.
        if (maxYSpeed == 0 || gravity_Monster == 1)
        {
            _bEnableYMove = false;
        }

        if (moveTarget == null)
        {
            moveTarget = GameManager.self.curPlayer.transform;  //get player's transform
        }
        InitPropertStates();  //init property

        // Both special-skill timers and the start time count from this call, not from the moment
        // the boss becomes visible.
        lastTimeSpecialT = Time.time;
        lastDisYSpecialT = Time.time;
        bossStartTime = Time.time;  //set boss's start time
        _event.OnStartEvent();
    }
    /// <summary>
    /// init property
    /// </summary>
    private void InitPropertStates()
    {
        // Puts the boss back at the start of its cycle: idle, stopped, home phase, alert not
        // finished and both life baselines at full.
        myEnemyState = EnemyState.idle;   //monster idle
        myEnemyMoveState = EnemyMoveState.stop;  //monster move stop
        _mySkillStates = E_SkillStates.Normal;  //normal state
        isAlertEnd = false;
        lastLifePercent = 100f;
        lastPLifePercent = 100f;
    }
    /// <summary>
    /// get monster information
    /// </summary>
    private void SetMonsterInfo()
    {
        // Most stats come from the MonsterInfo built for MonsterInfoId. The special skills, bomb
        // effect, drops and y speed cap come from MonsterConfig.dic under the same key, so the id
        // must be present there, or the dictionary lookup throws.
        maxHP_Monster = myMonsterInfo.maxHP_Monster;  //HP
        attackPower_Monster = myMonsterInfo.attackPower_Monster; //AP
        type_Monster = myMonsterInfo.type_Monster;  //type
        level_Monster = myMonsterInfo.level_Monster;  //lvl
        hitRate_Monster = myMonsterInfo.hitRate_Monster;  //hitrate
        defense_Monster = myMonsterInfo.defense_Monster;  //def
        viewRange_Monster = myMonsterInfo.viewRange_Monster;  //viewrange
        standbyTime_Monster = myMonsterInfo.standbyTime_Monster;  //standbytime
        randomStandby_Monster = myMonsterInfo.randomStandby_Monster;  //random standby time
        walkSpeed_Monster = myMonsterInfo.walkSpeed_Monster;  //walk speed
        patrolRange_Monster = myMonsterInfo.patrolRange_Monster;  //patrolrange
        gravity_Monster = myMonsterInfo.gravity_Monster;  //gravity
        moveType_Monster = myMonsterInfo.moveType_Monster;  //move type
        runSpeed_Monster = myMonsterInfo.runSpeed_Monster;  //runspeed
        jumpSpeed_Monster = myMonsterInfo.jumpSpeed_Monster;  //jumpspeed 
        jumpRate_Monster = myMonsterInfo.jumpRate_Monster; //jumprate
        jumpStopRate_Monster = myMonsterInfo.jumpStopRate_Monster;  //jumpstoprate
        jumpPitRate_Monster = myMonsterInfo.jumpPitRate_Monster;  //jumppitrate
        isPursuit_Monster = myMonsterInfo.isPursuit_Monster;  //ispursuit
        reverseMoveRate_Monster = myMonsterInfo.reverseMoveRate_Monster;  //reverse move speed
        baseAiType = myMonsterInfo.baseAiType;  //base ai type
        skillID_Monster = myMonsterInfo.skillID_Monster;  //skill id

        specialSkillID = MonsterConfig.dic[MonsterInfoId].specialSkillId;
        specialSkillType = MonsterConfig.dic[MonsterInfoId].specialSkillType;
        specialSkillParam1 = MonsterConfig.dic[MonsterInfoId].specialSkillParam1;
        specialSkillParam2 = MonsterConfig.dic[MonsterInfoId].specialSkillParam2;
        specialSkillParam3 = MonsterConfig.dic[MonsterInfoId].specialSkillParam3;
        specialSkillParam4 = MonsterConfig.dic[MonsterInfoId].specialSkillParam4;

        pursuitSpeed = myMonsterInfo.pursuitSpeed_Monster;  //pursuit speed
        pursuitTimes = myMonsterInfo.pursuitTimes_Monster;  //pursuit times
        canBreak = myMonsterInfo.canBreak_Monster;  //can brreak
        skillTimeInterval = myMonsterInfo.attackInterval_Monster;  //skill time interval
        skillRandomT = myMonsterInfo.randomAttack_Monster;  //skill random interval
        reverseSpeed = myMonsterInfo.reverseMoveSpeed_Monster;  //reverse speed
        rotateSpeed = myMonsterInfo.turnSpeed_Monster;  //rotate speed
        pursuitAttackDis = myMonsterInfo.pursuitAtcDis_Monster;
        maxYSpeed = MonsterConfig.dic[MonsterInfoId].maxYspeed;

        monsterBombEffectId = MonsterConfig.dic[MonsterInfoId].monsterBombEffectId;  //monster bomb effect
        monsterBombAudioId = MonsterConfig.dic[MonsterInfoId].monsterBombAudioId;  //monster bomb sound
        monsterDropGoldNum = MonsterConfig.dic[MonsterInfoId].monsterDropGoldNum;  //monster drop gold num

        dropName = MonsterConfig.dic[MonsterInfoId].dropName;
    }
    /// <summary>
    /// set monster health
    /// </summary>
    private void SetRunHealth()
    {
        // Copies the loaded stats into RunHealth so damage and score use them. Current health
        // starts full.
        runHealth.myAIType = AIType.BossAI;
        runHealth.totalHealth = maxHP_Monster;  //HP max
        runHealth.curHealth = maxHP_Monster;
        runHealth.myRestrainAdd = myMonsterInfo.restrainPercentage_Monster;
        runHealth.myRestrainReduce = myMonsterInfo.restrainedPercentage_Monster;
        runHealth.attackPower = attackPower_Monster;  //AP
        runHealth.defense = defense_Monster;  //def
        runHealth.baseScore = MonsterConfig.dic[MonsterInfoId].baseScore;  //get base score 
        runHealth.myType = MonsterConfig.dic[MonsterInfoId].monsterType;
        runHealth.weakChangeBTime = MonsterConfig.dic[MonsterInfoId].weakTime;
        runHealth.weakChangeFloatT = MonsterConfig.dic[MonsterInfoId].weakRandomTime;

    }
    /// <summary>
    /// set skill
    /// </summary>
    private void SetSkillInfo()
    {
        // RunSkill receives the skill id array itself, along with the same attack, type, level,
        // restrain and hit values.
        myRunSkill.mySkills = skillID_Monster;  //give skill
        myRunSkill.attackPower = attackPower_Monster;  //give AP
        myRunSkill.myType = type_Monster;  //give type
        myRunSkill.myLevel = level_Monster;
        myRunSkill.myRestrainAdd = myMonsterInfo.restrainPercentage_Monster;
        myRunSkill.myRestrainReduce = myMonsterInfo.restrainedPercentage_Monster;
        myRunSkill.myHitRate = hitRate_Monster;  //hitrate
    }

    private void GetSpecialSkillType()
    {
        // Builds one entry per special skill, in the order of specialSkillID, testing the
        // parameter patterns in order. For example, params 1,1,1 give bossLifePer, 1,1,2 give
        // playerLifePer, 1,2,x give combatTime whatever param3 is, and 2,1,x give distance.
        // Entries are appended, so list index i stays aligned with the id array only when the list
        // starts empty.
        if (specialSkillID.Length > 0)
        {
            for (int i = 0; i < specialSkillID.Length; i++)
            {
                if (specialSkillParam1[i] == 1 && specialSkillParam2[i] == 1 && specialSkillParam3[i] == 1)
                {
                    _curSpecialSkillType.Add(E_SpecialSkillType.bossLifePer);
                }
                else if (specialSkillParam1[i] == 1 && specialSkillParam2[i] == 1 && specialSkillParam3[i] == 2)
                {
                    _curSpecialSkillType.Add(E_SpecialSkillType.playerLifePer);
                }
                else if (specialSkillParam1[i] == 1 && specialSkillParam2[i] == 2)
                {
                    _curSpecialSkillType.Add(E_SpecialSkillType.combatTime);
                }
                else if (specialSkillParam1[i] == 2 && specialSkillParam2[i] == 1)
                {
                    _curSpecialSkillType.Add(E_SpecialSkillType.distance);
                }
                else
                {
                    _curSpecialSkillType.Add(E_SpecialSkillType.none);
                }
            }
        }
    }

    void Update()
    {
        // Frames are skipped while paused. They are also skipped while dying or at game over,
        // unless the boss itself is already dead, so its death sequence still runs.
        if (GameManager.self.state == GameState.pause || (
            (GameManager.self.state == GameState.dying && myEnemyState != EnemyState.dead) ||
            (GameManager.self.state == GameState.gameover && myEnemyState != EnemyState.dead)))
        {
            return;
        }

        moveTarget = GameManager.self.curPlayer.transform;  //update move target

        // Example: a camera at x 10 gives a home spot at x 11.85, with the boss's current height
        // and z 0.
        normalPosition = new Vector3(Camera.main.transform.position.x + 1.85f, transform.position.y, 0);  //1.85 is right

        // Positioning runs before the state check, so a state change made in CheckState affects
        // positioning from the next frame.
        BossMove();
        CheckState();  //check state
    }


    /// <summary>
    /// boss revise according to state
    /// </summary>
    private void BossMove()
    {
        // Idle moves nothing. Alert positions the boss only once it is at or left of the home x.
        // Attack always positions it, and dead only falls for the fall type.
        switch (myEnemyState)
        {
            case EnemyState.alert:  //警戒状态
                {
                    if (transform.position.x <= normalPosition.x)  //到达指定位置并且地面检查为真
                    {
                        BattleMove();
                    }
                }
                break;
            case EnemyState.attack:  //攻击状态
                {
                    BattleMove();
                }
                break;
            case EnemyState.dead:  //死亡状态
                {
                    if (_myBossDeadType == E_BossDeadType.fall)
                    {
                        GravityAdd();
                    }
                }
                break;

        }
    }
    /// <summary>
    /// for gravity
    /// </summary>
    private void GravityAdd()
    {
        // When grounded, the velocity resets so the next fall starts from rest. Example: with
        // gravity -10 and a 0.02 s frame, velocity.y drops by 0.2 each airborne frame, and that
        // frame's move is velocity times 0.02.
        if (character.isGrounded)  //if player is grounded --> true
        {
            velocity = Vector3.zero;
            movement = velocity;
        }
        else
        {
            velocity.y += gravity * Time.deltaTime;

            // velocity is treated as local to the boss and converted to world space before it is
            // scaled by frame time.
            movement = transform.TransformDirection(velocity);
            movement *= Time.deltaTime;
        }
        character.Move(movement);
    }
    /// <summary>
    /// enter into battle
    /// </summary>
    private void BattleMove()
    {
        // Builds the target position from the skill phase and writes it straight to the transform,
        // without going through the CharacterController.
        Vector3 pos = transform.position;
        switch (_mySkillStates)
        {
            case E_SkillStates.Normal:
                {
                    // In the home phase, x is locked to the camera-relative spot every frame and y
                    // eases toward the player.
                    pos.x = normalPosition.x;
                    pos.y = GetYPostion();
                }
                break;
            case E_SkillStates.RunSkill:
                {
                    // Keeps the offset captured when the cast began, so the boss moves with the
                    // camera at that distance.
                    pos.x = normalPosition.x - _curSkillDis_x;
                    if (AlwaysFollowY)
                    {
                        pos.y = GetYPostion();
                    }
                }
                break;
            case E_SkillStates.MoveCloseToPlayer:
                {
                    // Steps toward the player's full position, including y unless gravity_Monster
                    // is 1.
                    pos = Vector3.MoveTowards(pos, moveTarget.position, _bossMoveToPlayerDuration);
                    if (1 == gravity_Monster)
                    {
                        pos.y = normalPosition.y;
                    }
                }
                break;
            case E_SkillStates.MoveBack:
                {
                    // Steps back toward the home spot. ChangeSkillState ends this phase once the
                    // boss is within 0.05 units of it.
                    pos = Vector3.MoveTowards(pos, normalPosition, _bossMoveBackDuration);

                    if (1 == gravity_Monster)
                    {
                        pos.y = normalPosition.y;
                    }
                }
                break;
        }

        transform.position = pos;
    }

    /// <summary>
    /// Get Y postion;
    /// </summary>
    /// <returns></returns>
    private float GetYPostion()
    {
        // Returns the current height unless it differs from the player's by more than 0.1. In that
        // case SmoothDamp moves it toward the player's y with a 0.6 second smoothing time, capped
        // at maxYSpeed.
        float yPostion = transform.position.y;
        if (!_bEnableYMove)
        {
            return yPostion;
        }
        // The boss's top point in screen pixels. Rising is allowed only while this point is below
        // the top edge of the screen, which keeps the boss in view.
        Vector3 topScreenPos = Camera.main.WorldToScreenPoint(myTop.transform.position);
        // This branch runs when the boss is more than 0.1 above the player, so SmoothDamp lowers
        // it, with no screen check.
        if (transform.position.y - moveTarget.position.y > 0.1f)
        {
            //try to follow Up driection
            yPostion = Mathf.SmoothDamp(transform.position.y, moveTarget.position.y, ref _v3Vel.y, 0.6f, maxYSpeed);
        }
        else if (transform.position.y - moveTarget.position.y < -0.1f && topScreenPos.y < Screen.height)
        {
            //try to follow Down driection
            yPostion = Mathf.SmoothDamp(transform.position.y, moveTarget.position.y, ref _v3Vel.y, 0.6f, maxYSpeed);
        }
        return yPostion;
    }
    /// <summary>
    /// check monsterr's state
    /// </summary>
    private void CheckState()
    {
        // Each case runs its entry actions once, when lastState differs, and then does its
        // per-frame checks.
        switch (myEnemyState)
        {
            case EnemyState.idle:
                {
                    if (lastState != EnemyState.idle)
                    {
                        lastState = EnemyState.idle;
                        // Idle hides all children, so the boss is invisible until
                        // CheckBossStateAlert switches it to alert.
                        SetBossActive(false);
                    }

                    CheckBossStateAlert();  //check boss alert
                }
                break;
            case EnemyState.alert:
                {
                    if (lastState != EnemyState.alert)  //if normal
                    {
                        lastState = EnemyState.alert;

                        SetBossActive(true);

                        // On entering alert, the drop items are prepared over several frames.
                        // AlertEnd is scheduled after the length of the clip at index 2 of
                        // myRAnimSets, and attack cannot start before it fires.
                        StartCoroutine("GetOneFrameOne");
                        Invoke("AlertEnd", myRunAnimation.myRAnimSets[2].m_szAniClip.length);
                    }

                    CheckBossStateAttack();  //check boss attack
                }
                break;
            case EnemyState.attack:  //attack
                {
                    if (lastState != EnemyState.attack)
                    {
                        lastState = EnemyState.attack;
                        // The boss HP bar is shown once each time the boss enters attack.
                        if (GlobalDelegate.Instacne().ShowBossHP_Event != null)
                        {
                            GlobalDelegate.Instacne().ShowBossHP_Event(MonsterInfoId);
                        }
                    }
                    if (lastState != EnemyState.dead)
                    {
                        // Move and skill phases, and the weakness timer, advance only during
                        // attack.
                        CheckMoveState();
                        runHealth.CheckChangeWeakness();  //检查水土风火怪硬直转换时间
                    }
                }
                break;
            case EnemyState.dead:
                {
                    if (lastState != EnemyState.dead)  //dead check
                    {
                        // The dead entry runs once. It stops bullets, raises the dead event, plays
                        // animation 2, stops movement, removes the HP bar, releases drops and
                        // clears monsters.
                        GameManager.self.bulletOn = false;

                        _event.OnDoDeadStartEvent();

                        lastState = EnemyState.dead;

                        myRunAnimation.StartAnim(2);  //2 is dead

                        myEnemyMoveState = EnemyMoveState.stop;

                        BattleFrame frame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME) as BattleFrame;

                        frame.DestroyBossHpBar();

                        if (GameManager.self.isEndlessMode == 1)
                        {
                            UnlimitedModeMgr.Instance.HideBattleButton();
                        }
                        CheckDrop();
                        GameManager.self.ClearMonster();
                    }
                    // In endless mode the boss is removed once, guarded by
                    // GameManager.self.bossDead. This happens either when the player is dashing,
                    // which also ends the dash in the way that matches isEndash, or when the
                    // grounded player has passed to the right of the boss. In both cases the
                    // object returns to the pool after 5 seconds.
                    if (1 == GameManager.self.isEndlessMode)
                    {
                        //通过冲刺状态停止boss运动
                        if (GameManager.self.curPlayer.isDash && !GameManager.self.bossDead)
                        {
                            GameManager.self.bossDead = true;
                            ObjectPool.Instance().DestroyObject(gameObject, 5f);
                            if (GameManager.self.curPlayer.isEndash)
                            {
                                GameManager.self.curPlayer.EndlessDeadDashEnd();
                            }
                            else
                            {
                                GameManager.self.curPlayer.EndlessStartDashEnd();
                            }
                        }
                        if (1 == GameManager.self.isEndlessMode)
                        {
                            if (GameManager.self.curPlayer.transform.position.x > this.transform.position.x && !GameManager.self.bossDead
                                && GameManager.self.curPlayer.character.isGrounded)
                            {
                                GameManager.self.bossDead = true;
                                ObjectPool.Instance().DestroyObject(gameObject, 5f);
                            }
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// set boss active
    /// </summary>
    /// <param name="p"></param>
    private void SetBossActive(bool p)
    {
        // Toggles only the children cached in Awake. The boss object and this component stay
        // active, so Update keeps running.
        for (int i = 0; i < children.Length; i++)
        {
            children[i].gameObject.SetActive(p);
        }
    }

    /// <summary>
    /// check boss state alert
    /// </summary>
    private void CheckBossStateAlert()
    {
        // Alert starts once the boss is no more than 2 units right of the home spot. Example: a
        // home x of 11.85 means alert at boss x 13.85 or less.
        if (transform.position.x > normalPosition.x + 2f)  //if boss big than 
        {
            return;
        }

        myEnemyState = EnemyState.alert;
        myEnemyMoveState = EnemyMoveState.move;

        // Starts animation 4 and the move state, so CheckMoveState will begin skills once attack
        // starts.
        myRunAnimation.StartAnim(4);
    }

    /// <summary>
    /// check boss state attack
    /// </summary>
    private void CheckBossStateAttack()
    {
        // Attack needs the boss at or left of the home x, and also needs AlertEnd to have fired.
        if (transform.position.x > normalPosition.x || !isAlertEnd)  //if big than , return
        {
            return;
        }
        myEnemyState = EnemyState.attack;
        runHealth.EnableCollider(true);

        _event.OnAlertEndEvent();
        if (GlobalDelegate.Instacne().Boss_Alert_End_Event != null)  //boss alert end
        {
            GlobalDelegate.Instacne().Boss_Alert_End_Event(MonsterInfoId);
        }
    }
    /// <summary>
    /// alert end
    /// </summary>
    private void AlertEnd()
    {
        // Called through Invoke by its name from CheckState, so renaming the method breaks the
        // alert timer.
        isAlertEnd = true;
    }
    /// <summary>
    /// check move state
    /// </summary>
    private void CheckMoveState()
    {
        // In move, the boss looks for a special skill first, then for a due normal skill. Either
        // one only switches the move state to skill; from then on, ChangeSkillState and
        // RunCurSkill run every frame.
        switch (myEnemyMoveState)
        {
            case EnemyMoveState.stop:  //each state do
                {
                    if (lastMoveState != EnemyMoveState.stop)
                    {
                        lastMoveState = EnemyMoveState.stop;
                    }
                }
                break;
            case EnemyMoveState.move:
                {
                    if (lastMoveState != EnemyMoveState.move)
                    {
                        lastMoveState = EnemyMoveState.move;
                        myRunAnimation.StartAnim(3);
                        // Entering move resets the phase to home.
                        _mySkillStates = E_SkillStates.Normal;
                    }
                    CheckSpecialSkill();  //check skill

                    CheckNormalSkill();
                }
                break;
            case EnemyMoveState.skill:
                {
                    if (lastMoveState != EnemyMoveState.skill)
                    {
                        lastMoveState = EnemyMoveState.skill;
                    }
                    ChangeSkillState();
                    RunCurSkill();
                }
                break;

        }
    }
    /// <summary>
    /// check all skills --> if specialskill life :10 ---> doskill;
    /// </summary>
    private void CheckSpecialSkill()
    {
        // Several special skills can match in one pass. Each match overwrites curSpecialSkillId,
        // so the last match wins for this frame, while each matched trigger still updates its own
        // baseline or timer.
        if (specialSkillID.Length == 0)
        {
            return;
        }
        for (int i = 0; i < specialSkillID.Length; i++)
        {
            switch (_curSpecialSkillType[i])
            {
                case E_SpecialSkillType.bossLifePer:
                    curLifePercent = GetLifePercent(runHealth);
                    // Example: with a baseline of 100 and param4 of 10, at 89 percent the drop of
                    // 11 exceeds 10, the skill fires and the baseline becomes 89. At exactly 90 it
                    // does not fire.
                    if (lastLifePercent - curLifePercent > specialSkillParam4[i])
                    {
                        lastLifePercent = curLifePercent;
                        RunSpecialSkill(specialSkillID[i]);
                    }
                    break;
                case E_SpecialSkillType.playerLifePer:
                    curPLifePercent = GetLifePercent(GameManager.self.curPlayer.myRunhealth);
                    if (lastPLifePercent - curPLifePercent > specialSkillParam4[i])
                    {
                        lastPLifePercent = curPLifePercent;
                        RunSpecialSkill(specialSkillID[i]);
                    }
                    break;
                case E_SpecialSkillType.combatTime:
                    // Fires every param3 seconds, counted from the last fire or from MyStart.
                    if (Time.time > lastTimeSpecialT + (float)specialSkillParam3[i])
                    {
                        lastTimeSpecialT = Time.time;
                        RunSpecialSkill(specialSkillID[i]);
                    }
                    break;
                case E_SpecialSkillType.distance:
                    Vector3 pos = transform.position;
                    // Fires while the vertical gap to the player exceeds param3. This is checked
                    // on every frame the boss spends in its move state.
                    if (Mathf.Abs(pos.y - GameManager.self.curPlayer.transform.position.y) > specialSkillParam3[i])
                    {
                        lastDisYSpecialT = Time.time;
                        RunSpecialSkill(specialSkillID[i]);
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Get critic's life percent
    /// </summary>
    /// <param name="heal"></param>
    /// <returns></returns>
    private float GetLifePercent(RunHealth heal)
    {
        // Multiplying by 100f first makes the division floating point, so 450 of 600 gives 75.
        return 100f * heal.curHealth / heal.totalHealth;
    }
    /// <summary>
    /// start run the special skill
    /// </summary>
    /// <param name="skillId"></param>
    private void RunSpecialSkill(int skillId)
    {
        // Only marks the skill and switches to the skill state. The cast happens when
        // ChangeSkillState finds the boss in range.
        myEnemyMoveState = EnemyMoveState.skill;
        isSpecialSkill = true;
        curSpecialSkillId = skillId;
    }

    /// <summary>
    /// check skill state
    /// </summary>
    /// <returns></returns>
    private void CheckNormalSkill()
    {
        // Example: a last skill at 20 s with an interval of 3.4 s means a normal skill is due from
        // 23.4 s.
        bool moveToSkill = (Time.time - lastSkillTime >= (realSkillTimeInterval)) ? true : false; //if current time - lastskill > time interval==> do skill
        //go to attack and do skill
        if (moveToSkill && myEnemyMoveState != EnemyMoveState.skill)
        {
            myEnemyMoveState = EnemyMoveState.skill;
        }
    }
    /// <summary>
    /// change skill state
    /// </summary>
    private void ChangeSkillState()
    {
        // dis is the signed horizontal gap, positive while the boss is right of the player.
        // Example: a boss at 11.85, a player at 6 and a skill distance of 4 give 5.85, so the boss
        // approaches until the gap is 4 or less, then casts.
        float dis = transform.position.x - moveTarget.position.x;
        float skillDis = 0;
        if (isSpecialSkill)
        {
            skillDis = SkillsConfig.dic[curSpecialSkillId].skillDistance;
        }
        else
        {
            // The normal skill distance comes from the skill at curSkillNum, the same one
            // DoNormalSkill will cast.
            skillDis = SkillsConfig.dic[myRunSkill.mySkills[myRunSkill.curSkillNum]].skillDistance;
        }
        if (dis <= skillDis && !skillAdded)  //if touchpos距离 <= skilldistance
        {
            _mySkillStates = E_SkillStates.RunSkill;
        }
        else if (!skillAdded)
        {
            _mySkillStates = E_SkillStates.MoveCloseToPlayer;
        }
        else if (Vector3.Distance(transform.position, normalPosition) < 0.05f)
        {
            // After the cast finishes, the boss returns home and enters the home phase once it is
            // within 0.05 units of the home spot.
            _mySkillStates = E_SkillStates.Normal;
        }
        else
        {
            _mySkillStates = E_SkillStates.MoveBack;
        }
    }

    /// <summary>
    /// run current skill
    /// </summary>
    private void RunCurSkill()
    {

        // Entry actions for each phase run once through _mylastSkillState. Only the cast phase
        // also has per-frame work.
        switch (_mySkillStates)
        {
            case E_SkillStates.Normal:  //normal state
                {
                    if (_mylastSkillState != E_SkillStates.Normal)  //change all state 
                    {
                        _mylastSkillState = E_SkillStates.Normal;
                        // Reaching home ends the skill cycle: the move state resumes and
                        // EndCurSkills schedules the next normal skill.
                        myEnemyMoveState = EnemyMoveState.move;
                        myRunAnimation.StartAnim(3);

                        EndCurSkills();  //end current skill
                    }
                }
                break;
            case E_SkillStates.MoveCloseToPlayer:  //move close player state
                {
                    if (_mylastSkillState != E_SkillStates.MoveCloseToPlayer)
                    {
                        _mylastSkillState = E_SkillStates.MoveCloseToPlayer;
                        myRunAnimation.StartAnim(1);
                    }
                }
                break;
            case E_SkillStates.RunSkill:  //skill state
                {
                    if (_mylastSkillState != E_SkillStates.RunSkill)
                    {
                        if (isSpecialSkill)
                        {
                            DoSpecialSkill();
                        }
                        else
                        {
                            DoNormalSkill();
                        }

                        // Offset recorded after the cast starts. BattleMove uses it to hold the
                        // boss at this distance left of home.
                        _curSkillDis_x = normalPosition.x - transform.position.x;
                        _mylastSkillState = E_SkillStates.RunSkill;
                        // Reset here so the 96 percent check measures from the start of this cast.
                        skillDeltaTime = 0;
                    }
                    CheckCurSkillAnimTime();
                }
                break;
            case E_SkillStates.MoveBack:  //move back state
                {
                    if (_mylastSkillState != E_SkillStates.MoveBack)
                    {
                        _mylastSkillState = E_SkillStates.MoveBack;
                        myRunAnimation.StartAnim(3);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// end current skill and reset skill number;
    /// </summary>
    private void EndCurSkills()
    {
        // Example: an interval of 3 and a random value of 0.5 give a next interval between 2.5 and
        // 3.5 seconds. Both values come from the skill just used, before curSkillNum advances and
        // wraps to 0 past the last skill. A special skill leaves the normal timer and rotation
        // untouched.
        if (!isSpecialSkill)
        {
            float r = Random.Range(-skillRandomT[myRunSkill.curSkillNum], skillRandomT[myRunSkill.curSkillNum]);
            realSkillTimeInterval = skillTimeInterval[myRunSkill.curSkillNum] + r;
            lastSkillTime = Time.time;


            myRunSkill.curSkillNum++;

            if (myRunSkill.curSkillNum >= myRunSkill.mySkills.Length)
            {
                myRunSkill.curSkillNum = 0;
            }
        }
        else
        {
            isSpecialSkill = false;
        }
        // Clearing skillAdded lets ChangeSkillState begin the next cast from the approach.
        skillAdded = false;
    }

    /// <summary>
    /// check current skill time
    /// </summary>
    private void CheckCurSkillAnimTime()
    {
        // Example: a 1.25 s clip marks the skill done after 1.2 s, so the return starts just
        // before the clip ends.
        skillDeltaTime += Time.deltaTime;
        if (skillDeltaTime / curSkillAnimTime >= 0.96f)
        {
            skillAdded = true;
        }
    }
    /// <summary>
    /// Discharges the special skill by id, then looks up its clip in myRAnimSets at the configured
    /// skillAnimationId minus one. The clip length sets how long the cast phase lasts.
    /// </summary>
    private void DoSpecialSkill()
    {
        myRunSkill.DischargeSkill(curSpecialSkillId);

        curSkillName = myRunAnimation.myRAnimSets[SkillsConfig.dic[curSpecialSkillId].skillAnimationId - 1].m_szAniClip.name;
        curSkillAnimTime = myRunAnimation.myRAnimSets[SkillsConfig.dic[curSpecialSkillId].skillAnimationId - 1].m_szAniClip.length;

        _event.OnDoSpecialSkillEvent(curSpecialSkillId);

        if (GlobalDelegate.Instacne().Boss_Cast_Skill_Event != null)  //boss cast skill
        {
            GlobalDelegate.Instacne().Boss_Cast_Skill_Event(MonsterInfoId, curSpecialSkillId);
        }
    }

    /// <summary>
    /// Reads the clip for the skill at curSkillNum before discharging. curSkillNum only advances
    /// later, in EndCurSkills.
    /// </summary>
    private void DoNormalSkill()
    {
        int curSkillId = myRunSkill.mySkills[myRunSkill.curSkillNum];

        curSkillName = myRunAnimation.myRAnimSets[SkillsConfig.dic[curSkillId].skillAnimationId - 1].m_szAniClip.name;
        curSkillAnimTime = myRunAnimation.myRAnimSets[SkillsConfig.dic[curSkillId].skillAnimationId - 1].m_szAniClip.length;
        myRunSkill.DischargeSkill();
        if (GlobalDelegate.Instacne().Boss_Cast_Skill_Event != null)  //boss cast skill
        {
            GlobalDelegate.Instacne().Boss_Cast_Skill_Event(MonsterInfoId, curSkillId);
        }
    }
    /// <summary>
    /// boss dead
    /// </summary>
    private void DeadEffect()
    {
        // A zero id means no bomb effect is loaded.
        if (monsterBombEffectId == 0)
        {
            return;
        }
        GetDeadEffect();  //get dead effect
    }

    private void DeadSound()
    {
        // A zero id means no sound is played.
        if (monsterBombAudioId == 0)
        {
            return;
        }
        PublicHolder.Instance.AudioManager.Playsound(monsterBombAudioId);  //play audio
    }


    private void GetDeadEffect()
    {
        // The load is requested through ResourceManager with OnLoadParticle as the callback, so
        // the effect appears when loading completes, not necessarily on this frame.
        ResourceManager.MyResMgr.AddRequest(SkillPrefabConfig.dic[monsterBombEffectId].effectName, "Particle/Bullet", OnLoadParticle, null);
    }

    private void FlashScreen()
    {
        // Without a battle frame it only logs a warning. Otherwise it activates the endless scene
        // transition and runs it.
        IFrame Bframe = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
        if (Bframe == null)
        {
            Debug.LogWarning("<color=orange>[Warning]</color>---没有在战斗中~~~");
            return;
        }
        BattleFrame battleFrame = Bframe as BattleFrame;

        battleFrame._endlessChangeScene.gameObject.SetActive(true);
        battleFrame._endlessChangeScene.Run(0.6f, 0.6f, 0.2f);
    }

    private void OnLoadParticle(Object asset, object arg)
    {
        // The effect is placed at the boss's position at load time. Each particle system is
        // cleared before playing so it starts from empty.
        GameObject m = (GameObject)GameObject.Instantiate(asset);
        m.SetActive(true);
        m.transform.position = transform.position;
        ParticleSystem[] particles = m.GetComponentsInChildren<ParticleSystem>();
        if (null != particles)
        {
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].Clear();
                particles[i].Play();
            }
        }
    }

    /// <summary>
    /// check drop
    /// </summary>
    private void CheckDrop()
    {
        // Outside endless mode, the gold is added after a one-second delay passed to
        // DelayToInvoke.DelayToInvokeDo and run as a coroutine on this boss.
        if (1 != GameManager.self.isEndlessMode)
        {
            StartCoroutine(DelayToInvoke.DelayToInvokeDo(() =>
            {
                GameManager.self.curCoinNum += monsterDropGoldNum;
            }, 1f));
        }
        // Releases the drops prepared at alert start.
        ShowDrops();
        /************************************随机生成宝箱*************************************/
        // The box list is the endless run's (it stays after that run ends), so only an endless boss reads it.
        if (1 == GameManager.self.isEndlessMode && CopyInfo.Instance().endLessBoxList.Count > 0 && CopyInfo.Instance().endLessBoxList[UnlimitedModeMgr.Instance.sceneLevel + UnlimitedModeMgr.Instance.maxSceneLevel * (UnlimitedModeMgr.Instance.endlessLoopNum - 1)] == 1)
        {
            // Box flag index example: sceneLevel 2, maxSceneLevel 5 and endlessLoopNum 3 give 2 +
            // 5 × 2 = 12. A value of 1 at that index spawns a box at the boss.
            string main_path = "Particle/icon/ItemBox";
            GameObject clone = Resources.Load(main_path, typeof(GameObject)) as GameObject;
            clone = (GameObject)Instantiate(clone, transform.position, Quaternion.identity);

            // The box and its children are put on the Item layer through
            // ToolsUseful.ProcessChildren. The box gets myType 1, while the prepared drops use 2.
            clone.layer = LayerMask.NameToLayer("Item");
            ToolsUseful.ProcessChildren(clone.transform, (Transform root) =>
            {
                root.gameObject.layer = LayerMask.NameToLayer("Item");
            }, false);

            TreasureContainer myScript = clone.AddComponent<TreasureContainer>();
            myScript.myType = 1;
        }
        /************************************随机生成宝箱*************************************/
    }
    private IEnumerator GetOneFrameOne()
    {
        // Runs at alert start and needs a child named DropPoint. With a dropName that is neither
        // empty nor "0", it instantiates that prefab under DropPoint; otherwise the first child of
        // DropPoint is the drop layout. Each child of the layout must carry MonsterPoint, whose
        // monsterId picks the icon prefab from SkillPrefabConfig.
        if (transform.FindChild("DropPoint"))
        {
            if (!string.IsNullOrEmpty(dropName) && dropName != "0")
            {
                GameObject cloneParent = Resources.Load("Prefabs/Drop/" + dropName, typeof(GameObject)) as GameObject;
                cloneParent = (GameObject)Instantiate(cloneParent, transform.FindChild("DropPoint").position, cloneParent.transform.rotation);
                cloneParent.transform.parent = transform.FindChild("DropPoint");
                dropParent = cloneParent.transform;
            }
            else
            {
                dropParent = transform.FindChild("DropPoint").GetChild(0);
            }
            for (int i = 0; i < dropParent.childCount; i++)
            {
                MonsterPoint mMP = dropParent.GetChild(i).GetComponent<MonsterPoint>();
                string main_path = "Particle/icon/" + SkillPrefabConfig.dic[mMP.monsterId].effectName;
                GameObject clone = Resources.Load(main_path, typeof(GameObject)) as GameObject;
                clone = (GameObject)Instantiate(clone, dropParent.position, Quaternion.identity);
                // Created inactive and parented beside the layout, so nothing shows until
                // ShowDrops runs on death. One item is made per frame.
                clone.SetActive(false);
                clone.transform.parent = dropParent.parent;

                clone.layer = LayerMask.NameToLayer("Item");
                ToolsUseful.ProcessChildren(clone.transform, (Transform root) =>
                {
                    root.gameObject.layer = LayerMask.NameToLayer("Item");
                }, false);

                TreasureContainer myScript = clone.AddComponent<TreasureContainer>();
                // Each drop records its layout point as its target and the point's monsterRange,
                // cast to int, as collidEffect.
                myScript.targetPTrans = dropParent.GetChild(i);
                myScript.myType = 2;
                myScript.collidEffect = (int)mMP.monsterRange;

                myDrops.Add(clone);
                yield return new WaitForEndOfFrame();
            }
        }
        else
        {
            yield return null;
        }
    }

    private void ShowDrops()
    {
        // Detaches each prepared item from the boss so it is not destroyed along with the boss,
        // activates it, and then destroys the layout.
        if (transform.FindChild("DropPoint"))
        {
            for (int i = 0; i < myDrops.Count; i++)
            {
                myDrops[i].transform.parent = null;
                myDrops[i].SetActive(true);
            }
            myDrops.Clear();
            Destroy(dropParent.gameObject);
        }
    }

    private void FadeBlood()
    {
        // Stopping by name first means repeated hits restart the flash instead of overlapping two
        // flashes.
        StopCoroutine("BloodCoruscate");
        StartCoroutine("BloodCoruscate");
    }

    private IEnumerator BloodCoruscate()
    {
        // Tints red for 0.1 s, then turns back to white.
        _comFade.PlayFadeWithColor(0.1f, 1f, 1f, Color.red);
        yield return new WaitForSeconds(0.1f);
        _comFade.PlayFadeWithColor(0.1f, 1f, 1f, Color.white);
        yield return new WaitForSeconds(0.1f);
    }

    private void FadeIn()
    {
        _comFade.PlayFade(0.1f, 1f, 0f);
    }

    private void _event__eventOnHurt(float fHurtOff, float fLeft, float fTotal, int nSkillID)
    {
        // Only positive damage triggers the red flash.
        if (fHurtOff > 0.0f)
        {
            FadeBlood();
        }
    }

    /// <summary>
    /// 恢复皮肤（用于Boss双开时恢复状态）
    /// </summary>
    private void SkinReset()
    {
        // Sets _Color back to white on every child renderer that has it, clearing any tint the red
        // flash may have left. Reading material gives each renderer its own material instance.
        Renderer[] items = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < items.Length; ++i)
        {
            if (items[i].material.HasProperty("_Color"))
            {
                Color mycolor = Color.white;
                items[i].material.SetColor("_Color", mycolor);
            }
        }
    }
}
