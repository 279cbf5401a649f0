/*
 * Drives one monster in a side-scrolling level. MyStart loads stats from DataFormat.MonsterInfo
 * and MonsterConfig, copies them into RunHealth and RunSkill, and hides the child objects until
 * the monster is activated. After activation, each Update runs CheckSpecialSkill, then CheckState
 * for the high-level AI (idle, patrol, alert, attack, hurt, dead), then CheckMoveState for the
 * body state (stop, move, jump, turn, skill), and finally Move, which pushes the
 * CharacterController. Each state machine detects the first frame of a state by comparing with
 * lastState or lastMoveState. CheckState writes myEnemyMoveState, moveTarget and patrolLeft, and
 * the later calls read them in the same frame.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
	/// <summary>
	/// The default of 5 only lasts until SetMonsterInfo overwrites it from myMonsterInfo.
	/// </summary>
	public int attackPower_Monster=5;			//怪物攻擊力
	//private varibles************
	public int MonsterInfoId;					//怪物基礎ID
	/// <summary>
	/// Built in MyStart from MonsterInfoId, so it is null until MyStart has run.
	/// </summary>
	public DataFormat.MonsterInfo myMonsterInfo;//怪物資訊
	public int type_Monster;					//怪物屬性
	public int level_Monster;					//怪物等級
	public int hitRate_Monster;					//怪物命中率
	public int maxHP_Monster;					//怪物生命
	public int defense_Monster;					//怪物防禦
	public float viewRange_Monster;				//警戒範圍
	public float standbyTime_Monster;			//怪物待機時間
	public float randomStandby_Monster;			//怪物待機時間偏移量
	public float walkSpeed_Monster;				//怪物巡邏速度
	public float patrolRange_Monster;			//巡邏範圍
	public int gravity_Monster;					//重力影響
	public int moveType_Monster;				//怪物類型
	public float runSpeed_Monster;				//怪物追逐速度
	public float jumpSpeed_Monster;				//怪物跳躍速度
	public int jumpRate_Monster;				//怪物跳躍機率
	public int jumpStopRate_Monster;			//怪物跳躍機率
	public int jumpPitRate_Monster;				//怪物跳躍機率
	public int isPursuit_Monster;					//怪物是否追擊
	public int reverseMoveRate_Monster;			//怪物後退機率
	public int baseAiType;						//怪物AI類型
	/// <summary>
	/// The same array reference is handed to myRunSkill.mySkills in SetSkillInfo, and the attack
	/// logic indexes it through myRunSkill.curSkillNum.
	/// </summary>
	public int[] skillID_Monster;				//怪物技能ID
	public int[] specialSkillID;				//特殊技能ID
	/// <summary>
	/// The specialSkill arrays are parallel: CheckSpecialSkill reads index i of each one for
	/// specialSkillID[i], so every array must be at least as long as specialSkillID.
	/// </summary>
	public int[] specialSkillType;				//特殊技能類型(HP>、HP<、TIME延遲、TIME經過、TIME PLAYERhp狀態進行釋放)
	public int[] specialSkillParam1;			//特殊技能參數1(1.時間 2.距離)
	public int[] specialSkillParam2;			//特殊技能參數2(1.比例 2.延遲 3.回合 4.血量差異 5.常駐 6.PLAYER血量比例)
	public int[] specialSkillParam3;			//特殊技能參數3(1.己方 2.對方)
	/// <summary>
	/// CheckSpecialSkill uses this as the threshold: a percentage-point drop in life, or a vertical
	/// distance.
	/// </summary>
	public int[] specialSkillParam4;			//特殊技能參數4
	public float pursuitSpeed;					//怪物追擊速度
	public int pursuitTimes;						//追擊打人次數
	public int canBreak;						//怪物受擊打斷攻擊
	public float pursuitAttackDis;				//追擊要打的距離
	//怪物技能參數
	public float[] skillTimeInterval;			//怪物攻擊間隔
	public float[] skillRandomT;				//怪物發動技能時間偏移量
	public int rotateSpeed;						//怪物轉身速度
	public float reverseSpeed;					//怪物後退速度
	/// <summary>
	/// Within this class, SetActive is reached for activeType 0 from MyStart and for activeType 1
	/// from CheckActive.
	/// </summary>
	public int activeType;						//怪物活化類型 0->直接活化 1->依靠距離活化 2->放表演動畫
	public int monsterBombEffectId;				//死亡特效
	public int monsterBombAudioId;				//死亡聲音
	/// <summary>
	/// Compared against a roll of 1 to 100 with a strict less-than, so a rate of 50 drops on rolls
	/// 1 to 49 only.
	/// </summary>
	public int monsterDropGoldRate;				//死亡掉落獎勵機率 資源掉落機率
	public int monsterDropGoldEffectId;			//死亡掉落獎勵特效Id 資源類型
	public int monsterDropGoldNum;				//怪物掉落數量
	public int monsterPickupGoldEffectId;		//怪物掉落道具收集特效
	
	
	public RunAnimation			myRunAnimation;		//怪物動畫腳本
	public RunSkill				myRunSkill;			//怪物技能腳本
	public RunHealth			runHealth;			//怪物health腳本
	/// <summary>
	/// Every movement of this monster, including knockback and climbing nudges, goes through this
	/// controller.
	/// </summary>
	private CharacterController character;			//UCC角色控制器
	private Animation 			myAnimation;		//Mecanim Animation
	public Transform animRoot;						//動畫根節點
	public GameObject boneRoot;						//骨架根節點
	public GameObject skin;							//皮膚
	
	//Enemy State *******************
	//中間變數
	public Vector3 movement = new Vector3();		//中間變數
	/// <summary>
	/// World-space target for MoveTo and Move. Patrol sets only its x; chasing copies the whole
	/// player position.
	/// </summary>
	public Vector3 moveTarget = new Vector3();		//中間變數
	
	
	//Enemy AI
	public EnemyState 					myEnemyState;		//怪物狀態 ------> AI
	/// <summary>
	/// MyStart sets this to patrol so that it differs from idle, which makes the idle entry branch
	/// run on the first active frame.
	/// </summary>
	public EnemyState 					lastState = EnemyState.idle; //怪物最近一次的狀態 (用以判斷state是否切換)
	public EnemyMoveState 				myEnemyMoveState;	//怪物行動狀態
	public EnemyMoveState 				lastMoveState = EnemyMoveState.stop; //怪物最近行動的狀態 (用以判斷state是否切換)
	
	//Enemy Move
	public float curMoveSpeed = 0;					//目前移動的速度
	private Vector3 velocity = new Vector3(0,0,0);	//速度
	
	/// <summary>
	/// Captured at spawn. Move writes it back into the position every frame, which keeps the
	/// monster on one depth plane.
	/// </summary>
	private float playerZ;							//同步玩家的移動平面
	//************************
	// 特殊用途中間變數
	private Vector3 _vec3MoveType5Use = Vector3.zero;
	
	//jump
	private bool canJump = true;					//是否可跳狀態 當player身上套用Grounded或Buff的時候 可使可跳判斷為真
	/// <summary>
	/// One-shot request. Move consumes it on the next grounded frame by setting an upward velocity.
	/// </summary>
	private bool isJump = false;					//是否執行跳躍
	/// <summary>
	/// Holds the grounded result of the previous Move, so that Move can detect the frame of
	/// landing.
	/// </summary>
	public  bool isGrounded = true;					//身體used. 身體是否著地
	/// <summary>
	/// Set by Move to 1 while rising, -1 while falling and 0 on the ground.
	/// </summary>
	public  int  isUp = 0;							//身體是否在上升中
	private int  jumpNum;							//跳躍次數
	private bool headCollider;						//頭部是否已經碰撞
	/// <summary>
	/// Added each second to velocity.y while gravity_Monster is 1.
	/// </summary>
	public  float gravity = -10.0f;					//重力
	
	//Tern
	public float targetAngle;						//人物targetAngle
	
	//Idle
	private float idleStartTime;					//待機時間 開始計算
	/// <summary>
	/// Randomised idle length in seconds, rolled on entry to idle.
	/// </summary>
	private float curIdleTime;						//待機時間 完全等待
	
	//patrol
	public int 		patrolNum;						//巡邏次數
	/// <summary>
	/// Anchor of the patrol. MyStart sets it to the spawn x, and patrol targets are offsets from
	/// it.
	/// </summary>
	private float 	patrolStartX= 0;				//玩家巡邏出發時的位置
	/// <summary>
	/// Used by MoveTo as moveTarget.x while patrolling.
	/// </summary>
	public float 	patrolTargetX = 0;				//目標X座標
	/// <summary>
	/// Besides the patrol direction, this is the wanted facing that NeedTurn and the turn entry
	/// read: true means 270, false means 90.
	/// </summary>
	public bool 	patrolLeft = false;				//目標方向是否為左
	
	//Enemy Node
	public Transform frontPoint;					//前線管控點
	/// <summary>
	/// CheckRoad line-casts from the body to this point to detect ground ahead. A miss on both
	/// casts is treated as a pit.
	/// </summary>
	public Transform bottomPoint;					//後線管控點

	
	[HideInInspector]
	public GameObject AlertAnim;					//驚恐圖示
	/// <summary>
	/// When assigned, death shows and plays this object and hides boneRoot and skin in its place.
	/// </summary>
	public GameObject DieAnim;						//怪物走死亡叫或前後左右走的死亡
	
	public float attackDis;							//普通攻擊的範圍
	
	[HideInInspector]
	public float lastSkillTime = 0;					//最近一次使用技能的時間
	
	[HideInInspector]
	public float skillEndtime = 0;					//目前技能施放的結束的時間
	
	
	//reverse
	public bool isReverse = false;					//是否後退
	
	/// <summary>
	/// Viewport coordinates: x and y run from 0 to 1 across the visible screen.
	/// </summary>
	private Vector3 viewPositon = new Vector3();	//畫面座標
	/// <summary>
	/// The first attack skips the interval wait and fires as soon as the player is in range.
	/// </summary>
	private bool firstSkill = true;					//怪物第一次發動技能		
	/// <summary>
	/// Lets the startSkill fire only once, the first time x drops below the right screen edge.
	/// </summary>
	private bool firstStart = false;					//怪物第一次進入畫面		
	/// <summary>
	/// Makes the reverse roll happen only once per cast. DischargeSkill clears it.
	/// </summary>
	private bool checkedReverse = false;
	public EnemyAIEvent _event = new EnemyAIEvent();//腳本事件
	/// <summary>
	/// Counts pursuit casts against pursuitTimes. MyStart resets it.
	/// </summary>
	public float curPursuitNum = 0;					//怪物追擊次數	
	/// <summary>
	/// Set once the player has passed the monster by more than 1 unit. While it is set, move speed
	/// in the attack state uses pursuitSpeed.
	/// </summary>
	private bool firstPursuit = false;
	private bool skillAdded = false;
	/// <summary>
	/// Index of the skill most recently committed to in the regular attack path. It selects the
	/// interval entries.
	/// </summary>
	private int myCurSkillNum = 0;
	private float fallTime = 0;
	
	/// <summary>
	/// Guards the off-screen removal in Update so that it runs only once.
	/// </summary>
	private bool canCheckView = false;
	/// <summary>
	/// Stays false until activation. Update returns early while it is false.
	/// </summary>
	private bool actived = false;


	/// <summary>
	/// Direct children captured in MyStart. They stay deactivated until SetActive.
	/// </summary>
	private Transform[] children;					//children
	
	//計算特殊技能的參數
	private float curLifePercent = 100;
	/// <summary>
	/// Baseline for the self-life trigger. It moves down only when a trigger fires, so each firing
	/// needs a fresh drop of the threshold size.
	/// </summary>
	private float lastLifePercent = 100;
	private float curPLifePercent = 100;
	private float lastPLifePercent = 100;
	/// <summary>
	/// Start of the cooldown for time-based special skills. It starts at 0, so the first one fires
	/// once Time.time passes the interval.
	/// </summary>
	private float lastTimeSpecialT;
	private float lastDisYSpecialT;
	/// <summary>
	/// Set by a skill whose skillLogicId is 8. While set, HurtEnd does not return to attack.
	/// DashEnd clears it.
	/// </summary>
	public bool isDash = false;

	/// <summary>
	/// CheckRoad and CheckPlayer each run at most once per 0.2 s. SetActive seeds these stamps with
	/// the activation time.
	/// </summary>
	private float lastCheckRoadT;		//上次確認路面
	private float lastJumpTime;			//上次跳躍時間
	private float lastCheckPT;			//上次確認主角位置

	//初始化
	//Node components
	void Awake()
	{
		// Animation, skill and controller components are expected on this object. RunHealth may
		// sit on a child.
		myRunAnimation = GetComponent<RunAnimation>();
		myRunSkill = GetComponent<RunSkill>();
		character = gameObject.GetComponent<CharacterController>();
		myAnimation = GetComponent<Animation>();
		runHealth = gameObject.GetComponentInChildren<RunHealth>();
	}
	
	void OnDisable() {
		
	}
	/// <summary>
	/// 怪物的初始化
	/// </summary>
	public void MyStart()
	{
		// Resets the pursuit counters and life-percent baselines before the stats are loaded.
		firstPursuit = false;
		curPursuitNum = 0;
		lastLifePercent = 100;
		lastPLifePercent = 100;
		
		//讀取怪物資訊
		myMonsterInfo = new DataFormat.MonsterInfo(MonsterInfoId);
		// SetMonsterInfo must come first, because SetRunHealth and SetSkillInfo copy fields that
		// it fills. StartSet runs after mySkills has been assigned.
		SetMonsterInfo();
		SetRunHealth();
		SetSkillInfo();
		myRunSkill.StartSet();
		
		//設定附屬
		if(transform.FindChild("Exclamation")) {
			AlertAnim=transform.FindChild("Exclamation").gameObject;
		}
		//解除怪物狀態
		character.detectCollisions=true;
		myEnemyState=EnemyState.idle;
		lastState=EnemyState.patrol;
		myEnemyMoveState=EnemyMoveState.stop;
		lastMoveState=EnemyMoveState.stop;
		// The patrol anchor is the position at the time MyStart is called.
		patrolStartX=transform.position.x;
		
		velocity = Vector3.zero;
		playerZ = transform.position.z;
		moveTarget = transform.position;
		//訂閱受傷事件
		runHealth._event._eventOnHurt += _event__eventOnHurt;


		// Every direct child is hidden here and shown again in SetActive.
		children = new Transform[transform.childCount];
		for(int i=0;i<children.Length;i++) {
			children[i] = transform.GetChild(i);
			children[i].gameObject.SetActive(false);
		}


		canCheckView=false;
		actived = false;
		// The hit collider stays off until activation, so the monster cannot be damaged before
		// then.
		runHealth.EnableCollider(false);
		if(activeType == 0) {
			SetActive();
		}
	}
	/// <summary>
	/// 怪物資訊的初始化 - 取得資料庫怪物數據資訊
	/// </summary>
	void SetMonsterInfo()
	{
		maxHP_Monster=myMonsterInfo.maxHP_Monster;
		attackPower_Monster=myMonsterInfo.attackPower_Monster;
		type_Monster=myMonsterInfo.type_Monster;
		level_Monster=myMonsterInfo.level_Monster;
		hitRate_Monster=myMonsterInfo.hitRate_Monster;
		defense_Monster=myMonsterInfo.defense_Monster;
		viewRange_Monster=myMonsterInfo.viewRange_Monster;
		standbyTime_Monster=myMonsterInfo.standbyTime_Monster;
		randomStandby_Monster=myMonsterInfo.randomStandby_Monster;
		walkSpeed_Monster=myMonsterInfo.walkSpeed_Monster;
		patrolRange_Monster=myMonsterInfo.patrolRange_Monster;
		gravity_Monster=myMonsterInfo.gravity_Monster;
		moveType_Monster=myMonsterInfo.moveType_Monster;
		runSpeed_Monster=myMonsterInfo.runSpeed_Monster;
		jumpSpeed_Monster=myMonsterInfo.jumpSpeed_Monster;
		jumpRate_Monster=myMonsterInfo.jumpRate_Monster;
		jumpStopRate_Monster=myMonsterInfo.jumpStopRate_Monster;
		jumpPitRate_Monster=myMonsterInfo.jumpPitRate_Monster;
		isPursuit_Monster=myMonsterInfo.isPursuit_Monster;
		
		reverseMoveRate_Monster=myMonsterInfo.reverseMoveRate_Monster;
		baseAiType=myMonsterInfo.baseAiType;
		
		skillID_Monster=myMonsterInfo.skillID_Monster;
		specialSkillID=MonsterConfig.dic[MonsterInfoId].specialSkillId;
		specialSkillType=MonsterConfig.dic[MonsterInfoId].specialSkillType;
		specialSkillParam1=MonsterConfig.dic[MonsterInfoId].specialSkillParam1;
		specialSkillParam2=MonsterConfig.dic[MonsterInfoId].specialSkillParam2;
		specialSkillParam3=MonsterConfig.dic[MonsterInfoId].specialSkillParam3;
		specialSkillParam4=MonsterConfig.dic[MonsterInfoId].specialSkillParam4;
		
		pursuitSpeed=myMonsterInfo.pursuitSpeed_Monster;
		pursuitTimes=myMonsterInfo.pursuitTimes_Monster;
		canBreak=myMonsterInfo.canBreak_Monster;
		
		skillTimeInterval=myMonsterInfo.attackInterval_Monster;
		skillRandomT=myMonsterInfo.randomAttack_Monster;
		reverseSpeed = myMonsterInfo.reverseMoveSpeed_Monster;
		rotateSpeed = myMonsterInfo.turnSpeed_Monster;
		pursuitAttackDis = myMonsterInfo.pursuitAtcDis_Monster;
		activeType=MonsterConfig.dic[MonsterInfoId].activateType;
		
		monsterBombEffectId=MonsterConfig.dic[MonsterInfoId].monsterBombEffectId;
		monsterBombAudioId=MonsterConfig.dic[MonsterInfoId].monsterBombAudioId;
		
		monsterDropGoldRate=MonsterConfig.dic[MonsterInfoId].monsterDropGoldRate;
		monsterDropGoldEffectId=MonsterConfig.dic[MonsterInfoId].monsterDropGoldEffectId;
		monsterDropGoldNum=MonsterConfig.dic[MonsterInfoId].monsterDropGoldNum;
		
		monsterPickupGoldEffectId=MonsterConfig.dic[MonsterInfoId].monsterPickupGoldEffectId;
	}
	/// <summary>
	/// 怪物Health的基礎資訊
	/// </summary>
	void SetRunHealth()
	{
		//載入血量資訊
		runHealth.myAIType=AIType.Monster;
		runHealth.totalHealth=maxHP_Monster;
		runHealth.curHealth=maxHP_Monster;
		runHealth.myRestrainAdd = myMonsterInfo.restrainPercentage_Monster;
		runHealth.myRestrainReduce = myMonsterInfo.restrainedPercentage_Monster;
		runHealth.attackPower=attackPower_Monster;
		runHealth.defense=defense_Monster;
		runHealth.baseScore = MonsterConfig.dic[MonsterInfoId].baseScore;
		
		runHealth.myType=MonsterConfig.dic[MonsterInfoId].monsterType;
		
		
	}
	/// <summary>
	/// 怪物技能的基礎資訊
	/// </summary>
	void SetSkillInfo()
	{
		myRunSkill.mySkills=skillID_Monster;
		myRunSkill.attackPower=attackPower_Monster;
		myRunSkill.myType=type_Monster;
		myRunSkill.myLevel=level_Monster;
		myRunSkill.myRestrainAdd = myMonsterInfo.restrainPercentage_Monster;
		myRunSkill.myRestrainReduce = myMonsterInfo.restrainedPercentage_Monster;
		myRunSkill.myHitRate = hitRate_Monster; 
	}
	// Update is called once per frame
	void  Update (){
		// All AI and movement stop while the game is in MOVIE_START.
		if(GameManager.self.state == GameState.MOVIE_START) {
			return;
		}

		
		// Activation is checked and then tested again, so a monster that activates this frame also
		// runs its AI this frame.
		if(!actived) {
			CheckActive();
		}
		if(!actived) {
			return;
		}


		viewPositon = Camera.main.WorldToViewportPoint(transform.position);
		// The first frame the monster is left of the right screen edge, the configured start skill
		// is cast once, outside the normal attack cycle.
		if(viewPositon.x < 1 && !firstStart) {
			firstStart = true;
			if(myRunSkill.startSkill != 0) {
				myRunSkill.DischargeSkill(myRunSkill.startSkill, null);
				lastSkillTime = Time.time;
				if(SkillsConfig.dic[myRunSkill.startSkill].skillAnimationId!=0) {
					// skillAnimationId is 1-based into myRAnimSets: an id of 3 reads index 2, and
					// the cast lasts as long as that clip.
					skillEndtime=myRunAnimation.myRAnimSets[SkillsConfig.dic[myRunSkill.startSkill].skillAnimationId-1].m_szAniClip.length;
				}
				else {
					skillEndtime=5;
				}
			}
		}

		
		// Triggers once the monster is a full screen width past the left edge, or a full screen
		// height below the bottom. canCheckView makes the removal, release and unsubscription run
		// only once.
		if(viewPositon.x <=-1 || viewPositon.y <-1 ) {
			
			if(!canCheckView) {
				canCheckView = true;
				//離開畫面
				if(myEnemyState!=EnemyState.dead)
				{
					GameManager.self.monsterList.Remove(gameObject);
				}
				ObjectPool.Instance().DestroyObject(gameObject,0);
				runHealth._event._eventOnHurt -= _event__eventOnHurt;
				if(null != runHealth)
				{
					runHealth.DestroyHpBar(0);
				}
			}
			
		}
		//轉變新狀態
		if(lastState!=EnemyState.dead)
		{ 
			CheckSpecialSkill();
			//狀態改變
			CheckState();
			CheckMoveState();
		}
		Move();
		if(null != runHealth)
		{
			runHealth.SetHpBarPos();
		}
	}
	/// <summary>
	/// 檢查是否激活
	/// </summary>
	void CheckActive() {
		// Skipped while the debut animation's DebutEnd is pending. Activation happens when monster
		// x minus player x is below activateParam: with a parameter of 10, a monster at 30
		// activates once the player reaches x above 20. It also activates whenever the player is
		// to the right of the monster.
		if(activeType == 1 && !IsInvoking("DebutEnd")) {
			if ((transform.position.x - GameManager.self.curPlayer.transform.position.x) < MonsterConfig.dic[MonsterInfoId].activateParam)
			{
				SetActive();
			}
		}
	}
	/// <summary>
	/// 已激活
	/// </summary>
	void SetActive() {
		 lastCheckPT = Time.time;
		 lastCheckRoadT = Time.time;
		for(int i=0;i<children.Length;i++) {
			children[i].gameObject.SetActive(true);
		}

		// baseAiType 4 activates at once. For activeType 1, a debut clip in set index 9 (PlayAnim
		// takes the 1-based 10) delays activation until DebutEnd after the clip's length. Every
		// other case activates immediately.
		if(baseAiType==4) {
			actived = true;
			runHealth.EnableCollider(true);
		}
		else if(activeType==1) {
			if(myRunAnimation.myRAnimSets.Length>9) {
				if(myRunAnimation.myRAnimSets[9].m_szAniClip != null) {
					myRunAnimation.PlayAnim(10);
					Invoke("DebutEnd",myRunAnimation.myRAnimSets[9].m_szAniClip.length);
				}
				else {
					actived = true;
					runHealth.EnableCollider(true);
				}
			}
			else {
				actived = true;
				runHealth.EnableCollider(true);
			}
		}
		else {
			actived = true;
			runHealth.EnableCollider(true);
		}
		
		// Hides the alert and death visuals that were just reactivated with the children, unless
		// the monster is already alert.
		if(AlertAnim != null &&  myEnemyState != EnemyState.alert) {
			AlertAnim.SetActive(false);
		}
		if(DieAnim != null){
			DieAnim.SetActive(false);
		}
					
	}
	/// <summary>
	/// 登場演出結束
	/// </summary>
	void DebutEnd() {
		// After the debut the monster goes straight to attack, skipping idle, patrol and alert.
		if(myEnemyState!=EnemyState.dead) {
			actived = true;
			myEnemyState=EnemyState.attack;
		}
	}
	/// <summary>
	/// 可受到傷害
	/// </summary>
	void CanHurt() {
		runHealth.EnableCollider(true);
	}
	/// <summary>
	/// 狀態
	/// </summary>
	void CheckState()
	{
		// Each case runs its entry branch on the first frame, which is detected because lastState
		// differs, and sets lastState. Later frames run the ongoing branch.
		switch(myEnemyState)
		{
		//待機
		case EnemyState.idle:
			//狀態剛切換 - 依據狀態做phase
			if(lastState!=EnemyState.idle)
			{
				myEnemyMoveState=EnemyMoveState.stop;
				myRunAnimation.StartAnim(1);
				idleStartTime=Time.time;
				// With standbyTime 3 and randomStandby 1, the idle lasts between 2 and 4 seconds.
				curIdleTime=standbyTime_Monster+Random.Range(-randomStandby_Monster,randomStandby_Monster);
				lastState = EnemyState.idle;
			}
			//狀態持續中 - 依據情況切換狀態
			else
			{
				//進入偵查狀態
				if(moveType_Monster>1)
				{
					if(Time.time-idleStartTime >= curIdleTime)
					{
						myEnemyState = EnemyState.patrol;
					}
				}
			}
			CheckPlayer();
			break;
		//巡邏
		case EnemyState.patrol:
			//狀態剛切換
			if(lastState!=EnemyState.patrol)
			{
				// Random.Range with int arguments returns 0 or 1. For example, with 0, a start x
				// of 10 and a range of 4, the monster heads toward +x with a target of 14.
				int r=Random.Range(0,2);
				patrolLeft=r==0?false:true;
				patrolNum=0;
				patrolTargetX=r==0?patrolStartX+patrolRange_Monster:patrolStartX-patrolRange_Monster;
				lastState = EnemyState.patrol;
				myRunAnimation.StartAnim(2);
			}
			//狀態持續中
			else
			{
				//依據狀態階段做判斷
				if(patrolNum>=3)
				{
					myEnemyState=EnemyState.idle;
				}
				else
				{
					moveTarget.x=patrolTargetX;
					MoveTo();
				}
			}
			CheckPlayer();
			break;
		//警戒
		case EnemyState.alert:
			//狀態剛切換
			if(lastState!=EnemyState.alert)
			{
				if(AlertAnim != null)
				{
					AlertAnim.SetActive(true);
				}
				lastState=EnemyState.alert;
				// With no animation sets, the alert ends at once. Otherwise it lasts for the alert
				// clip (set index 2, PlayAnim 3), or 2 s when that clip is missing.
				if(myRunAnimation.myRAnimSets.Length==0)
				{
					AlertEnd();
				}
				else if(myRunAnimation.myRAnimSets[2].m_szAniClip!=null)
				{
					myRunAnimation.PlayAnim(3);
					Invoke("AlertEnd",myRunAnimation.myRAnimSets[2].m_szAniClip.length);
				}
				else
				{
					Invoke("AlertEnd",2);
				}
				
			}
			// The monster holds still every frame of the alert.
			myEnemyMoveState=EnemyMoveState.stop;
			break;
			
			//攻擊
		case EnemyState.attack:
			//狀態剛切換
			if(lastState!=EnemyState.attack)
			{
				lastState = EnemyState.attack;
			}
			//狀態持續中
			else
			{

				// baseAiType 2 keeps walking toward +x, one unit ahead, every frame, with no
				// targeting.
				if(baseAiType == 2)
				{
					moveTarget=new Vector3(transform.position.x+1,transform.position.y,transform.position.z);
					patrolLeft=false;
					MoveTo();
				}
				if(baseAiType == 1 || baseAiType == 3 || baseAiType == 4)
				{
					// These types run their attack logic only while the monster is right of the
					// player. The else branch handles a player who has passed it.
					if(transform.position.x>GameManager.self.curPlayer.transform.position.x)
					{
						if(isReverse==false)
						{
							// Decisions wait while a skill, jump or turn is still in progress.
							if(myEnemyMoveState==EnemyMoveState.skill)
							{
								return;
							}
							if(myEnemyMoveState==EnemyMoveState.jump)
							{
								return;
							}
							if(myEnemyMoveState==EnemyMoveState.turn)
							{
								return;
							}
							if(firstSkill==false) //
							{ 
								// The threshold is re-rolled every frame. With an interval of 3
								// and a random offset of 0.5, a frame passes when the elapsed time
								// exceeds a value between 2.5 and 3.5.
								if(Time.time-lastSkillTime >= skillTimeInterval[myCurSkillNum]+Random.Range(-skillRandomT[myCurSkillNum],skillRandomT[myCurSkillNum])) 
								{ 

									// The check above passes on every frame once the interval has
									// elapsed. skillAdded makes the skill index advance only once
									// per elapsed interval. It is cleared in DischargeSkill when
									// the skill is cast.
									if(skillAdded == false) {
										myRunSkill.curSkillNum++;
										if(myRunSkill.curSkillNum >= myRunSkill.mySkills.Length)
										{
											myRunSkill.curSkillNum = 0;
										}
										skillAdded = true;
									}



									// Compares the 3D distance to the player with the
									// skillDistance of the skill just selected by curSkillNum.
									if(Mathf.Abs(Vector3.Distance(GameManager.self.curPlayer.transform.position,transform.position)) <= SkillsConfig.dic[myRunSkill.mySkills[myRunSkill.curSkillNum]].skillDistance) //玩家在攻擊範圍內
									{

										// The monster must face the player at -x (270) before
										// casting. Otherwise it turns first and retries on a later
										// frame.
										patrolLeft = true;
										if(NeedTurn())
										{
											myEnemyMoveState=EnemyMoveState.turn;
										}
										else
										{
											myCurSkillNum = myRunSkill.curSkillNum;

											myEnemyMoveState=EnemyMoveState.skill;
										}
									}
									else
									{
										// Out of range, moveTypes 2, 3 and 5 chase the player's
										// position through MoveTo. Type 1 holds still, and type 4
										// moves in its fixed direction.
										if(moveType_Monster==2 || moveType_Monster==3 || moveType_Monster==5) //可移動怪
										{
											moveTarget=GameManager.self.curPlayer.transform.position; //往玩家位置移動一次
											patrolLeft = true;
											MoveTo();
										}
										if(moveType_Monster==1) //固定型怪
										{
											myEnemyMoveState=EnemyMoveState.stop;
										}
										if(moveType_Monster==4)//只會直線移動
										{
											myEnemyMoveState=EnemyMoveState.move;
										}
									}
								}
								else
								{
									// Between casts, once the last cast's animation time has
									// passed, the reverse roll happens once. For example, a
									// reverseMoveRate of 30 backs off on rolls 1 to 30 of 100.
									float t = Time.time-lastSkillTime;
									if(t > skillEndtime)
									{
										if(checkedReverse == false) {
											checkedReverse = true;

											if(Random.Range(1,101) <= reverseMoveRate_Monster) //後退機率
											{
												isReverse=true;
											}
											else
											{
												// baseAiType 3 keeps advancing between casts. The
												// other types stand still.
												if(baseAiType==3)
												
												{
													myEnemyMoveState=EnemyMoveState.move;
												}
												else {
													myEnemyMoveState=EnemyMoveState.stop;
												}
											}
										}
										else {
											if(baseAiType==3)
											{
												myEnemyMoveState=EnemyMoveState.move;
											}
											else {
												myEnemyMoveState=EnemyMoveState.stop;
											}
										}
									}

								}

							}
							else //第一招可以直接攻擊
							{
								// The first attack does the same range, turn and chase checks
								// without waiting for an interval.
								if(Mathf.Abs(Vector3.Distance(GameManager.self.curPlayer.transform.position,transform.position)) <= SkillsConfig.dic[myRunSkill.mySkills[myRunSkill.curSkillNum]].skillDistance) //玩家在攻擊範圍內
								{
									

									patrolLeft = true;
									if(NeedTurn())
									{
										myEnemyMoveState=EnemyMoveState.turn;
									}
									else
									{
										firstSkill=false;
										myCurSkillNum = myRunSkill.curSkillNum;
										myEnemyMoveState=EnemyMoveState.skill;
									}
								}
								else
								{
									if(moveType_Monster==2 || moveType_Monster==3 || moveType_Monster==5) //可移動怪
									{
										moveTarget=GameManager.self.curPlayer.transform.position; //往玩家位置移動一次
										patrolLeft = true;
										MoveTo();
									}
									if(moveType_Monster==1) //固定型怪
									{
										myEnemyMoveState=EnemyMoveState.stop;
									}
									if(moveType_Monster==4)//只會直線移動
									{
										myEnemyMoveState=EnemyMoveState.move;
									}
								}
							}
							
						}
						else 
						{
							// While reversing, the monster backs toward +x until the next interval
							// elapses. Then reversing ends and a move state drops to stop.
							if(Time.time-lastSkillTime >= skillTimeInterval[myCurSkillNum]+Random.Range(-skillRandomT[myCurSkillNum],skillRandomT[myCurSkillNum])) 
							{ 
								isReverse=false;
								if(myEnemyMoveState==EnemyMoveState.move) {
									myEnemyMoveState=EnemyMoveState.stop;
								}
							} 
							else
							{
								moveTarget=new Vector3(transform.position.x+1,transform.position.y,transform.position.z);
								patrolLeft=false;
								MoveTo();
							}
						}
					}
					else
					{

						// The player has passed to +x. Only isPursuit_Monster 1 follows; otherwise
						// baseAiType 3 just keeps moving.
						if(isPursuit_Monster==1)//追到天涯海角參數
						{
							if(firstPursuit==false) //第一次追擊
							{
								// Pursuit starts only after the player is more than 1 unit to the
								// right.
								if(GameManager.self.curPlayer.transform.position.x-transform.position.x>1) {
									firstPursuit=true;
								}
							}
							else //開始追打
							{
								if(curPursuitNum<pursuitTimes) //完成比數內追
								{
									// The monster casts when the player is less than
									// pursuitAttackDis ahead on x. With 3, a player 2 units ahead
									// is attacked, and one 5 units ahead is chased.
									if(GameManager.self.curPlayer.transform.position.x-transform.position.x<pursuitAttackDis) //玩家在攻擊範圍內
									{
										if(myEnemyMoveState!=EnemyMoveState.skill)
										{
											if(myEnemyMoveState!=EnemyMoveState.jump)
											{
												if(myEnemyMoveState!=EnemyMoveState.turn)
												{ 
													
													patrolLeft = false;
													if(NeedTurn())
													{
														myEnemyMoveState=EnemyMoveState.turn;
													}
													else
													{
														// Advances to the next skill and wraps to 0. Each
														// pursuit cast counts toward pursuitTimes.
														myRunSkill.curSkillNum++;
														if(myRunSkill.curSkillNum >= myRunSkill.mySkills.Length)
														{
															myRunSkill.curSkillNum = 0;
														}
														myEnemyMoveState=EnemyMoveState.skill;
														curPursuitNum+=1;
													}
												}
											}
										}
									}
									else
									{
										if(moveType_Monster==2 || moveType_Monster==3 || moveType_Monster==5) //可移動怪
										{
											moveTarget=new Vector3(transform.position.x+1,transform.position.y,transform.position.z);
											patrolLeft=false;
											MoveTo();
										}
									}
								}
								else 
								{
									// After pursuitTimes casts, the pursuit ends and any movement
									// stops.
									if(myEnemyMoveState==EnemyMoveState.move) {
										myEnemyMoveState=EnemyMoveState.stop;
									}
									
								}
							}
						}
						else {
							if(baseAiType==3){
								myEnemyMoveState=EnemyMoveState.move;
							}
						}
					}
					
				}
			}
			break;
			//如果受傷的話
		case EnemyState.hurt:
			//狀態剛切換
			if(lastState!=EnemyState.hurt)
			{
				lastState=EnemyState.hurt;
				// With canBreak 1, a hit interrupts the monster: a turn in progress snaps to the
				// nearest side, the hurt clip starts and movement stops. Otherwise the current
				// move state continues.
				if(canBreak==1)
				{
					if(myEnemyMoveState==EnemyMoveState.turn)
					{
						TurnToNear();
					}
					myRunAnimation.StartAnim(5);
					myEnemyMoveState=EnemyMoveState.stop;
				}
				
				// The hurt state lasts for the clip in set index 4, or ends at once when there are
				// no sets or that clip is missing.
				if(myRunAnimation.myRAnimSets.Length==0)
				{
					HurtEnd();
				}
				else if(myRunAnimation.myRAnimSets[4].m_szAniClip!=null)
				{
					Invoke("HurtEnd",myRunAnimation.myRAnimSets[4].m_szAniClip.length);
				}
				else
				{
					HurtEnd();
				}
			}
			break;
		case EnemyState.dead:
			//狀態剛切換
			if(lastState!=EnemyState.dead)
			{
				// Runs once on entering dead: it notifies subscribers, rolls the drop, plays the
				// death clip (set 6), stops movement and ends any dash.
				_event.OnDoDeadStartEvent();
				lastState=EnemyState.dead;
				//判斷掉寶
				CheckDrop();

				myRunAnimation.PlayAnim(6);
				myEnemyMoveState=EnemyMoveState.stop;

				if(isDash == true) {
					DashEnd();
				}
				if(DieAnim != null) { //地面上的怪物
					DieAnim.SetActive(true);
					DieAnim.animation.Play();
					boneRoot.SetActive(false);
					skin.SetActive(false);

				}
				// moveType 4 waits for the death clip (index 5) before calling Die. Other types
				// call Die at once, and Die itself delays the pooled release by the clip length.
				if(moveType_Monster==4)
				{
					if(myRunAnimation.myRAnimSets.Length==0)
					{
						Die();
					}
					else if(myRunAnimation.myRAnimSets[5].m_szAniClip!=null) {
						Invoke("Die",myRunAnimation.myRAnimSets[5].m_szAniClip.length);
					}
				}
				else
				{
					Die();
				}
			}
			break;
		}
	}
	
	//怪物狀態
	void CheckMoveState() {
		// Uses the same entry-and-ongoing pattern as CheckState, with lastMoveState as the memory.
		switch(myEnemyMoveState)
		{
			//停止不動
		case EnemyMoveState.stop:
			if(lastMoveState!=EnemyMoveState.stop)
			{
				lastMoveState=EnemyMoveState.stop;
				curMoveSpeed=0;
			}
			// Keeps the idle animation (state 1) playing while stopped, except during hurt or
			// death.
			if(myEnemyState!=EnemyState.dead && myEnemyState!=EnemyState.hurt)
			{
				if(myRunAnimation.curRAnimSet.nState!=1)
				{
					myRunAnimation.StartAnim(1);
				}
			}
			curMoveSpeed=0;
			break;
			//往前移動
		case EnemyMoveState.move:
			
			// Entering move plays walk (2) in patrol and run (4) otherwise. lastMoveState is not
			// updated once the monster is dead.
			if(lastMoveState!=EnemyMoveState.move)
			{
				if(lastState!=EnemyState.dead)
				{
					if(myEnemyState==EnemyState.patrol)
					{
						myRunAnimation.PlayAnim(2);
					}
					else
					{
						myRunAnimation.PlayAnim(4);
					}
					lastMoveState=EnemyMoveState.move;
				}
				
			}
			// Only patrol and attack set the speed here. In other states curMoveSpeed keeps its
			// previous value.
			if(myEnemyState==EnemyState.patrol)
			{
				curMoveSpeed=walkSpeed_Monster;
			
			}
			if(myEnemyState==EnemyState.attack)
			{ 
				if(isReverse==true)
				{
					curMoveSpeed=reverseSpeed;
				}
				else
				{
					if(firstPursuit == true) {
						curMoveSpeed = pursuitSpeed;
					}
					else {
						curMoveSpeed=runSpeed_Monster;
					}
				}
			}
		
			break;
		case EnemyMoveState.jump:
			if(lastMoveState!=EnemyMoveState.jump)
			{
				if(lastState!=EnemyState.dead)
				{
					
					lastMoveState=EnemyMoveState.jump;
					myRunAnimation.StartAnim(8);
				}
			}
			// Jumping uses the walk or run speed, but not pursuitSpeed.
			if(myEnemyState==EnemyState.patrol)
			{
				curMoveSpeed=walkSpeed_Monster;
			}
			if(myEnemyState==EnemyState.attack)
			{ 
				if(isReverse==true)
				{
					curMoveSpeed=reverseSpeed;
				}
				else
				{
					curMoveSpeed=runSpeed_Monster;
				}
			}
			break;
			//轉身中
		case EnemyMoveState.turn:
			if(lastMoveState!=EnemyMoveState.turn)
			{
				if(lastState!=EnemyState.dead)
				{
					// The sign of rotateSpeed encodes the turn direction for TurnAround: positive
					// turns toward 270, negative toward 90.
					if(patrolLeft==true)
					{
						targetAngle = 270;
						rotateSpeed = Mathf.Abs(rotateSpeed);
					}
					else 
					{
						targetAngle = 90;
						rotateSpeed = -Mathf.Abs(rotateSpeed);
					}
					lastMoveState=EnemyMoveState.turn;
					myRunAnimation.StartAnim(2);
				}
			}
			curMoveSpeed=0;
			TurnAround();
			break;
		case EnemyMoveState.skill:
			// The skill is cast once on entry. baseAiType 3 keeps running while casting; the
			// others stand.
			if(lastMoveState!=EnemyMoveState.skill)
			{
				if(lastState!=EnemyState.dead)
				{
					lastMoveState=EnemyMoveState.skill;
					if(baseAiType == 3)
						curMoveSpeed=runSpeed_Monster;
					else
					    curMoveSpeed=0; //施放技能中，停止移動
					DischargeSkill();
				}
			}
			//判斷技能施放時間是否完成
			if(Time.time-lastSkillTime >skillEndtime)
			{
				if(baseAiType == 3) {
					myEnemyMoveState=EnemyMoveState.move;
				}
				else
				    myEnemyMoveState=EnemyMoveState.stop;
			}
			break;
		}
	}
	
	//警戒結束
	void AlertEnd()
	{
		if(myEnemyState != EnemyState.dead)
		{
			myEnemyState=EnemyState.attack;
			if(AlertAnim != null)
			{
				AlertAnim.SetActive(false);
			}
		}
	}
	
	public void DischargeSkill()
	{
		// The timestamp is taken at cast time so that the interval check and the skill-end check
		// both count from here.
		lastSkillTime=Time.time;
		myRunSkill.DischargeSkill(); //施放技能
		// The animation lookup reads curSkillNum after RunSkill.DischargeSkill, with the same
		// 1-based animation index as the start skill.
		if(SkillsConfig.dic[myRunSkill.mySkills[myRunSkill.curSkillNum]].skillAnimationId!=0) //技能攻擊的動畫
		{
  			skillEndtime=myRunAnimation.myRAnimSets[SkillsConfig.dic[myRunSkill.mySkills[myRunSkill.curSkillNum]].skillAnimationId-1].m_szAniClip.length;
		}
		else
		{
			skillEndtime=5;
		}
		// skillLogicId 7 makes the monster kill itself with overwhelming damage. Logic 8 marks a
		// dash.
		if(SkillsConfig.dic[myRunSkill.mySkills[myRunSkill.curSkillNum]].skillLogicId == 7) { //該技能對自己產生影響
			//刪自己(自爆)
			runHealth.ApplyDamageCrude(1000000, true);
		}
		if(SkillsConfig.dic[myRunSkill.mySkills[myRunSkill.curSkillNum]].skillLogicId == 8) { //衝撞技能
			isDash = true;
		}
		// Clears the per-cast flags, so the next interval may advance the skill index once and
		// roll reverse once.
		checkedReverse = false;
		skillAdded = false;
	}
	/// <summary>
	/// 檢查特殊技能
	/// </summary>
	void CheckSpecialSkill() {
		// No special skill can interrupt a regular cast in progress.
		if(myEnemyMoveState==EnemyMoveState.skill) {
			return;
		}
		if(specialSkillID.Length >0) {
			for(int i=0;i<specialSkillID.Length;i++) {
				if(specialSkillParam1[i]==1) {
					if(specialSkillParam2[i]==1) {
						//怪物血量參數
						if(specialSkillParam3[i]==1) {
							// With a baseline of 100 and a threshold of 20, a drop to 75% fires
							// (25 > 20) and moves the baseline to 75. The next firing needs life
							// below 55%.
							curLifePercent=100*runHealth.curHealth/runHealth.totalHealth;
							if(lastLifePercent-curLifePercent>specialSkillParam4[i]) {
								lastLifePercent = curLifePercent;
								DoSpecialSkill(specialSkillID[i]);

							}
						}
						//player血量參數
						else if(specialSkillParam3[i]==2) {
							curPLifePercent=100*GameManager.self.curPlayer.myRunhealth.curHealth/GameManager.self.curPlayer.myRunhealth.totalHealth;
							if(lastPLifePercent-curPLifePercent>specialSkillParam4[i]) {
								lastPLifePercent = curPLifePercent;
								DoSpecialSkill(specialSkillID[i]);
							}
						}
					}
					//時間參數
					else if(specialSkillParam2[i]==2) {
						// The time trigger fires every specialSkillParam3 seconds.
						if(Time.time > lastTimeSpecialT + specialSkillParam3[i]) {
							lastTimeSpecialT = Time.time;
							DoSpecialSkill(specialSkillID[i]);
						}
					}
				}
				else if(specialSkillParam1[i]==2) {
					if(specialSkillParam2[i]==1) {
						// The distance trigger fires when the vertical gap to the player exceeds
						// param4, at most once every param3 seconds.
						if(Mathf.Abs(transform.position.y - GameManager.self.curPlayer.transform.position.y) > specialSkillParam4[i]) {
							if(Time.time > lastDisYSpecialT + specialSkillParam3[i]) {
								lastDisYSpecialT = Time.time;
								DoSpecialSkill(specialSkillID[i]);
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// 釋放特殊技能
	/// </summary>
	void DoSpecialSkill(int skillId) {
		// Uses the same timing as DischargeSkill, so it also delays the next regular attack. It
		// leaves the skill index and per-cast flags alone.
		lastSkillTime=Time.time;
		myRunSkill.DischargeSkill(skillId, null); //施放技能
		if(SkillsConfig.dic[skillId].skillAnimationId!=0) //技能攻擊的動畫
		{
			skillEndtime=myRunAnimation.myRAnimSets[SkillsConfig.dic[skillId].skillAnimationId-1].m_szAniClip.length;
		}
		else
		{
			skillEndtime=5;
		}
	}
	/// <summary>
	/// 受傷結束
	/// </summary>
	void HurtEnd() { 
		// While dashing, the monster stays in hurt. Otherwise it resumes attacking.
		if(myEnemyState!=EnemyState.dead && isDash==false)
		{
			myEnemyState=EnemyState.attack;
		}
	}
	/// <summary>
	/// 怪物巡邏改變目標 - 左右交換
	/// </summary>
	void PatrolChangeTarget()
	{
		// Each call flips direction. Start 10 and range 4: the first leg targets 14. The first
		// call then targets 6 with patrolNum 1. Later calls target 10, so patrolNum reaches 3
		// after returning to the anchor.
		patrolLeft=!patrolLeft;
		if(patrolNum < 1)
		{
			patrolTargetX=!patrolLeft?patrolStartX+patrolRange_Monster:patrolStartX-patrolRange_Monster;
		}
		else
		{
			patrolTargetX = patrolStartX;
		}
		patrolNum++;
		myEnemyMoveState=EnemyMoveState.stop;
	}

	/// <summary>
	/// 判斷是否需要轉身
	/// </summary>
	/// <returns>The turn.</returns>
	bool NeedTurn()
	{
		// 90 degrees faces +x and 270 faces -x. Facing right counts as done for any yaw up to 90,
		// and facing left for any yaw from 270 up.
		if(patrolLeft==false)
		{
			if(transform.eulerAngles.y > 90 && !Mathf.Approximately(transform.eulerAngles.y,90))
			{
				return true;
			}
		}
		if(patrolLeft==true)
		{
			if(transform.eulerAngles.y < 270 && !Mathf.Approximately(transform.eulerAngles.y,270))
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// 轉身
	/// </summary>
	void TurnAround()
	{
		// Snaps to the target once the remaining angle is smaller than one frame's step. At 360
		// deg/s and dt 0.02, that is under 7.2 degrees. Reaching it ends the turn in stop.
		if(Mathf.Abs(targetAngle - transform.eulerAngles.y) < Mathf.Abs(rotateSpeed*Time.deltaTime))
	    {
			transform.eulerAngles = new Vector3(0, targetAngle, 0);
			myEnemyMoveState = EnemyMoveState.stop;
	    }
	    else
		{
	        transform.Rotate( 0, rotateSpeed * Time.deltaTime, 0);
		}
	}
	/// <summary>
	/// 轉身至繞道正確位置
	/// </summary>
	void TurnToNear()
	{
		// Snaps a yaw caught mid-turn to the side it is closer to: 90 for 90–180, and -90, which
		// is 270, for 180–270.
		if(transform.eulerAngles.y >90 && transform.eulerAngles.y<180)
		{
			transform.eulerAngles = new Vector3(0,90,0);
		}
		if(transform.eulerAngles.y > 180)
		{
			if(transform.eulerAngles.y < 270)
			{
				transform.eulerAngles = new Vector3(0,-90,0);
			}
		}
	}
	
	/// <summary>
	/// 怪物對目標移動
	/// </summary>
	void MoveTo()
	{
		// A wrong facing starts a turn first. Only a monster that already faces the right way asks
		// CheckRoad whether to move, jump or stop.
		if(myEnemyMoveState!=EnemyMoveState.jump)
		{
			if(NeedTurn())
			{
				myEnemyMoveState=EnemyMoveState.turn;
			}
			else
			{ 
				if(myEnemyMoveState!=EnemyMoveState.jump)
				{
					CheckRoad();
				}
			}
		}

	}
	void Dash()
	{
		// Takes the dash speed from skillParam1 of the current skill.
		curMoveSpeed = SkillsConfig.dic[myRunSkill.mySkills[myRunSkill.curSkillNum]].skillParam1;
	}
	public void DashEnd()
	{
		curMoveSpeed = 0;
		isDash = false;
	}
	
	
	
	
	/// <summary>
	/// 確認身體是否卡到地面
	/// </summary>
	void CheckRoad()
	{
		// Throttled to once per 0.2 s, so a state chosen here holds for at least that long unless
		// other code changes it.
		if(Time.time < lastCheckRoadT + 0.2f) {
			return;
		}
		lastCheckRoadT = Time.time;
		// Only colliders on layer 8 block these line casts.
		LayerMask layer=1<<8;
		//前端撞牆
		if(Physics.Linecast(transform.position,frontPoint.position,layer)) //前方有牆壁
		{
			
			if(myEnemyState==EnemyState.patrol)
			{
				PatrolChangeTarget();
				// Resetting lastMoveState makes the turn entry run again with the flipped
				// patrolLeft.
				myEnemyMoveState=EnemyMoveState.turn;
				lastMoveState=EnemyMoveState.stop;
			}
			else if(myEnemyState==EnemyState.attack) //前後走
			{
				if(moveType_Monster==2) //跳過去
				{
					// Against a wall, a walking chaser (type 2) jumps with a jumpStopRate percent
					// chance. Otherwise it stops.
					if(jumpStopRate_Monster>0) {
						if(Random.Range(1,101)<=jumpStopRate_Monster)
						{ 
							isJump=true;
							myEnemyMoveState=EnemyMoveState.jump;
						}
						else
						{
							myEnemyMoveState=EnemyMoveState.stop;
						}
					}
					else {
						myEnemyMoveState=EnemyMoveState.stop;
					}
				}
				else if(moveType_Monster==3 || moveType_Monster==5) { //任意走動
					// Types 3 and 5 are lifted up at 5 units per second to climb over the
					// obstacle, and keep moving.
					character.Move(new Vector3(0,5f * Time.deltaTime,0));
					myEnemyMoveState=EnemyMoveState.move;
				}
			}
		}
		else if(Physics.Linecast(transform.position,bottomPoint.position,layer)) //下有地
		{
			if(moveType_Monster==2) //跳過去
			{
				if(myEnemyState==EnemyState.patrol)
				{
					// Arrival means within one frame's walk step. At walkSpeed 2 and dt 0.02, that
					// is 0.04 units; the monster snaps to the target and starts the next leg.
					if(Mathf.Abs(moveTarget.x-transform.position.x) < walkSpeed_Monster * Time.deltaTime || Mathf.Approximately(Mathf.Abs(moveTarget.x-transform.position.x),walkSpeed_Monster * Time.deltaTime))
					{
						transform.position=new Vector3(moveTarget.x,transform.position.y,transform.position.z);
						PatrolChangeTarget();
					}
					else
					{
						myEnemyMoveState=EnemyMoveState.move;
					}
				}
				else {
					// On open ground while chasing, type 2 jumps with a jumpRate percent chance
					// per check.
					if(Random.Range(1,101)<=jumpRate_Monster)
					{ 
						isJump=true;
						myEnemyMoveState=EnemyMoveState.jump;
					}
					else
					{
						myEnemyMoveState=EnemyMoveState.move;
					}
				}
			}
			else if(moveType_Monster == 3 || moveType_Monster==5) {
				character.Move(new Vector3(0,5f * Time.deltaTime,0));
				myEnemyMoveState=EnemyMoveState.move;
			}
		}
		else //前方沒地(坑)
		{
			// At a pit, a patrolling type 2 turns back, and a chasing type 2 jumps with a
			// jumpPitRate percent chance or stops.
			if(moveType_Monster==2) //跳過去
			{
				if(myEnemyState==EnemyState.patrol)
				{
					PatrolChangeTarget();
					myEnemyMoveState=EnemyMoveState.turn;
					lastMoveState=EnemyMoveState.stop;
				}
				else if(myEnemyState==EnemyState.attack) //前後走
				{
					if(jumpPitRate_Monster>0) {
						if(myEnemyMoveState!=EnemyMoveState.jump && myEnemyMoveState!=EnemyMoveState.skill)
						{
							if(Random.Range(1,101)<=jumpPitRate_Monster)
							{ 
								isJump=true;
								myEnemyMoveState=EnemyMoveState.jump;
							}
							else
							{
								myEnemyMoveState=EnemyMoveState.stop;
							}
						}
					}
					else {
						myEnemyMoveState=EnemyMoveState.stop;
					}
				}
			}
			else if(moveType_Monster==3)
			{
				// Type 3 ignores pits and keeps moving.
				if(myEnemyState==EnemyState.patrol)
				{
					if(Mathf.Abs(moveTarget.x-transform.position.x) < walkSpeed_Monster * Time.deltaTime || Mathf.Approximately(Mathf.Abs(moveTarget.x-transform.position.x),walkSpeed_Monster * Time.deltaTime))
					{
						transform.position=new Vector3(moveTarget.x,transform.position.y,transform.position.z);
						PatrolChangeTarget();
					}
					else
					{
						myEnemyMoveState=EnemyMoveState.move;
					}
				}
				else
				{
					myEnemyMoveState=EnemyMoveState.move;
				}
			}
			else if(moveType_Monster==5)
			{
				if(myEnemyState==EnemyState.patrol)
				{
					if(Mathf.Abs(moveTarget.x-transform.position.x) < walkSpeed_Monster * Time.deltaTime || Mathf.Approximately(Mathf.Abs(moveTarget.x-transform.position.x),walkSpeed_Monster * Time.deltaTime))
					{
						transform.position=new Vector3(moveTarget.x,transform.position.y,transform.position.z);
						PatrolChangeTarget();
					}
					else
					{
						myEnemyMoveState=EnemyMoveState.move;
					}
				}
				else if(myEnemyState==EnemyState.attack)
				{
					if(jumpPitRate_Monster>0) {
						if(myEnemyMoveState!=EnemyMoveState.jump && myEnemyMoveState!=EnemyMoveState.skill)
						{
							if(Random.Range(1,101)<=jumpPitRate_Monster)
							{ 
								isJump=true;
								myEnemyMoveState=EnemyMoveState.jump;
							}
							else
							{
								myEnemyMoveState=EnemyMoveState.stop;
							}
						}
					}
					else {	
						myEnemyMoveState=EnemyMoveState.move;
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// 確認是否跳躍
	/// </summary>
	void CheckJump()
	{
		// Rolls a jumpRate percent chance, but only in the attack state and only while the monster
		// is actually moving.
		if(myEnemyState==EnemyState.attack)
		{
			if(myEnemyMoveState!=EnemyMoveState.skill && myEnemyMoveState!=EnemyMoveState.turn && myEnemyMoveState!=EnemyMoveState.stop)
			{
				if(Random.Range(1,101)<=jumpRate_Monster)
				{ 
					isJump=true;
					myEnemyMoveState=EnemyMoveState.jump;
				}
			}
		}
	}
	/// <summary>
	/// 怪物移動
	/// </summary>
	void Move()
	{
		// The move starts as curMoveSpeed along the local forward axis. The gravity branch adds
		// velocity and converts it to world space.
		movement=new Vector3(0,0.0f,curMoveSpeed);
		//玩家在有重力的情況下移動
		if(gravity_Monster==1)
		{
			if(character.isGrounded) 
			{ 
				// Being grounded now but not last frame during a jump is the landing. The jump
				// ends, and a reverse ends as well if the monster has passed moveTarget on x.
				if(!isGrounded && myEnemyMoveState == EnemyMoveState.jump) {
					myEnemyMoveState = EnemyMoveState.stop;
					if(isReverse == true) {
						if(transform.position.x > moveTarget.x) {
							isReverse = false;
						}
					}
				}
				isGrounded=true; //身體著地
				isUp=0;
				velocity=Vector3.zero; 
				velocity.x = 0.00001f;
				if(isJump) //跳
				{
					// The jump impulse is applied once and cleared.
					velocity.y=jumpSpeed_Monster;
					isJump=false;
				}
			}
			else //浮空中
			{
				isGrounded=false; 
				
				
				//暫停中，不移動
				if(canBreak==1) 
				{
					// With canBreak 1, a monster hit in mid-air loses its forward push.
					if(myEnemyState==EnemyState.hurt)
					{
						movement.z=0;
					}
				}
				// An airborne chasing type 2 is kept in the jump state, so the landing check above
				// can end it.
				if(moveType_Monster == 2 && myEnemyState == EnemyState.attack) {
					myEnemyMoveState=EnemyMoveState.jump;
				}
				
			}
			// Gravity -10 at dt 0.02 adds -0.2 to vertical speed per frame.
			velocity.y+=gravity*Time.deltaTime;
			movement+=velocity;
			movement=transform.TransformDirection(movement);
		}
		//玩家在無重力的情況下移動
		else if(baseAiType==3 || baseAiType==4)
		{
			// Floating AI types 3 and 4 also move while casting. Type 3 flies straight at the
			// target, type 5 moves only horizontally toward it, type 4 rises at its speed, and
			// type 2 moves forward.
			if(myEnemyMoveState==EnemyMoveState.move || myEnemyMoveState==EnemyMoveState.skill)
			{
				if(moveType_Monster==2)
				{
					movement=transform.TransformDirection(Vector3.forward * curMoveSpeed);
				}
				if(moveType_Monster==3)
				{
					movement=curMoveSpeed*(moveTarget-transform.position).normalized;
				}
				if(moveType_Monster==4)
				{
					movement = new Vector3(0,curMoveSpeed,0);
				}
				if(moveType_Monster==5)
				{
					_vec3MoveType5Use = (moveTarget-transform.position).normalized;
					_vec3MoveType5Use.y = 0;
					movement=curMoveSpeed*_vec3MoveType5Use;
				} 
			}
		}
		//玩家在無重力的情況下移動
		else
		{
			if(myEnemyMoveState==EnemyMoveState.move)
			{
				if(moveType_Monster==2)
				{
					movement=transform.TransformDirection(Vector3.forward * curMoveSpeed);
				}
				if(moveType_Monster==3)
				{
					movement=curMoveSpeed*(moveTarget-transform.position).normalized;
				}
				if(moveType_Monster==4)
				{
					movement = new Vector3(0,curMoveSpeed,0);
				}
				if(moveType_Monster==5)
				{
					_vec3MoveType5Use = (moveTarget-transform.position).normalized;
					_vec3MoveType5Use.y = 0;
					movement=curMoveSpeed*_vec3MoveType5Use;
				}
				
			}
		}
		// Converts the speed to a distance for this frame.
		movement*=Time.smoothDeltaTime;
		//自己身體帶動動畫改變
		isUp = movement.y > 0 ? 1 : -1;
		if(character.isGrounded == true) {
			isUp = 0;
		}
		fallTime = 0;
			// In a jump, rising plays set 8 and falling switches to set 9.
			if(myEnemyMoveState==EnemyMoveState.jump)
			{
				if(isUp==1 && myRunAnimation.curRAnimSet.nState!=8) {
					myRunAnimation.StartAnim(8);
				}
				
					
				if(isUp==-1) 
				{
					fallTime += Time.deltaTime;
					if(myRunAnimation.curRAnimSet.nState==8) {
						myRunAnimation.StartAnim(9);
					}
					else if(fallTime > 0.3f) {
						myRunAnimation.StartAnim(9);
					}
				}
			}
		
		//蠻力移動
		character.Move(movement);
		//防止飄移
		transform.position=new Vector3(transform.position.x,transform.position.y,playerZ);
	}
	
	
	
	/// <summary>
	/// 確認怪物是否有看到玩家
	/// </summary>
	void CheckPlayer() {
		
		// Throttled to once per 0.2 s. The player is detected by a sphere of radius viewRange
		// against layer 9.
		if(Time.time < lastCheckPT + 0.2f) {
			return;
		}
		lastCheckPT = Time.time;
		LayerMask radarMask=1<<9;
		if(Physics.CheckSphere(transform.position,viewRange_Monster,radarMask))
		{
			if(gravity_Monster==1)
			{
				// Monsters under gravity only notice a player within 2 units vertically. Floating
				// monsters notice one at any height in range.
				if(Mathf.Abs(transform.position.y-GameManager.self.curPlayer.transform.position.y)<2)
				{
					myEnemyState=EnemyState.alert;
				}
			}
			else
			{
				myEnemyState=EnemyState.alert;
			}
		}
	}
	
	/// <summary>
	/// 怪物的死亡
	/// </summary>
	public void Die() { 
		// A floating monster without DieAnim is given gravity so the body falls. Others snap their
		// facing to the nearest side.
		if(gravity_Monster==0 && DieAnim == null)
		{
			gravity_Monster=1;
		}
		else {
			TurnToNear();
		}
		character.detectCollisions=false;
		myEnemyMoveState=EnemyMoveState.stop;


		// The pooled release, delayed by the death clip, and the hurt unsubscription run here only
		// for moveType other than 4.
		if(moveType_Monster!=4) {
			if(myRunAnimation.myRAnimSets.Length==0)
			{
				ObjectPool.Instance().DestroyObject(gameObject,0);
				runHealth.DestroyHpBar(0);
			}
			else if(myRunAnimation.myRAnimSets[5].m_szAniClip!=null) {
				ObjectPool.Instance().DestroyObject(gameObject,myRunAnimation.myRAnimSets[5].m_szAniClip.length);
				runHealth.DestroyHpBar(myRunAnimation.myRAnimSets[5].m_szAniClip.length);
			}
			else
			{
				ObjectPool.Instance().DestroyObject(gameObject,0);
				//hp
				if(runHealth!=null) {
					runHealth.DestroyHpBar(0);
				}
			}
			runHealth._event._eventOnHurt -= _event__eventOnHurt;
		}
	}
	/// <summary>
	/// 計算掉寶
	/// </summary>
	void CheckDrop()
	{
		// An effect id of 0 means the monster has no drop.
		if(monsterDropGoldEffectId == 0) {
			return;
		}
		int normalPickRand = UnityEngine.Random.Range(1, 101);
		//普通道具產生判斷
		if( normalPickRand<monsterDropGoldRate)
		{
			ResourceManager.MyResMgr.AddRequest(SkillPrefabConfig.dic[monsterDropGoldEffectId].effectName,
			                                    "Particle/icon",
			                                    OnLoadDrop,
			                                    null);
			                                   
		}
	}

	
	void OnLoadDrop(Object asset, System.Object arg)
	{
		//读取成功
		GameObject r = (GameObject)Instantiate(asset);
		r.SetActive(true);
		
		System.Collections.Generic.Queue<object> queue = new System.Collections.Generic.Queue<object>();
		queue.Enqueue(r); 
		// Breadth-first walk that puts the root and every descendant on the "Item" layer.
		while(queue.Count > 0)
		{
			GameObject handleRoot = queue.Dequeue() as GameObject;
			foreach(Transform ts in handleRoot.transform)
			{
				queue.Enqueue(ts.gameObject);
			}
			handleRoot.layer = LayerMask.NameToLayer("Item");
		}
		queue.Clear();
       
		// Spawned 0.2 units above the monster at z 0.
		r.transform.position=new Vector3(transform.position.x, transform.position.y+0.2f, 0);
		//新增碰撞效果
		{
			//點數
			MonsterDropItem dropItem = r.AddComponent<MonsterDropItem>();
			dropItem.myId = monsterDropGoldEffectId;
			dropItem.myNum = monsterDropGoldNum;
			dropItem.collidEffect = monsterPickupGoldEffectId;
			{
				ParticleSystem[] effects = r.GetComponentsInChildren<ParticleSystem>();
				if(effects != null)
				{
					foreach(ParticleSystem ps in effects)
					{
						// Clearing before playing restarts every particle system from its
						// beginning.
						ps.Clear();
						ps.Play();
					}
				}
			}
		}
	}
	/// <summary>
	/// 怪物死亡特效
	/// </summary>
	void DeadEffect() {
		if(monsterBombEffectId == 0) {
			return;
		}
		Debug.Log("DEAD!!");
		GetDeadEffect();
	}
	
	
	
	/**
	 * 死亡聲音
	 */
	void DeadSound()
	{
		if(monsterBombAudioId == 0) {
			return;
		}
		PublicHolder.Instance.AudioManager.Playsound(monsterBombAudioId);
	}

	/**
	 * 获取爆炸特效
	 */	void GetDeadEffect()
	{
		// Requested through the object-pool loader. OnLoadParticle places the returned object at
		// the monster's current position.
		ResourceManager.MyResMgr.AddRequestObjPool(SkillPrefabConfig.dic[monsterBombEffectId].effectName,
		                                           "Particle/Bullet",
		                                           OnLoadParticle,
		                                           null);
	}
	
	/**
	 * 粒子资源读取
	 */	void OnLoadParticle(Object asset, System.Object arg)
	{
		//读取成功
		GameObject r = (GameObject)asset;
		r.SetActive(true);
		r.transform.position = transform.position;
		
		ParticleSystem[] effects = r.GetComponentsInChildren<ParticleSystem>();
		if(effects != null)
		{
			foreach(ParticleSystem ps in effects)
			{
				ps.Clear();
				ps.Play();
			}
		}
		
	}

	/// <summary>
	/// 設定root位置
	/// </summary>
	void SetAnimRoot() {
		// Moves the controller's centre to follow the animation root on x and z, offset 0.8 back
		// on z.
		character.center =new Vector3(animRoot.localPosition.x,character.center.y,animRoot.localPosition.z-0.8f);
	}

	
	void KnockBack( float dis) {
		Vector3 right = new Vector3(dis, 0, 0);
		character.Move(right);
	}

	void _event__eventOnHurt (float fHurtOff, float fLeft, float fTotal, int nSkillID)
	{
		// Hits from skills missing from SkillsConfig cause no knockback.
		if(SkillsConfig.dic.ContainsKey(nSkillID) == false)
			return;
		SkillsConfig skillConfig = SkillsConfig.dic[nSkillID];
		//判斷擊退種類
		switch(skillConfig.skillRepelType)
		{
			case 0:
				return;
			// Repel type 1 pushes the monster by skillRepelPower times repelRatio_Monster. A power
			// of 2 with a ratio of 0.5 moves it 1 unit toward +x.
			case 1:
				float dist = skillConfig.skillRepelPower;
				dist *= myMonsterInfo.repelRatio_Monster;
				KickBack(dist);
				break;
			default:
				return;
		}
		
	}
	public void KickBack( float fDist ) {
		// The push is always toward +x, applied as one CharacterController move.
		Vector3 vDist = Vector3.right;
		vDist *= fDist;
		character.Move( vDist );
	}

	/// <summary>
	/// Holds the death-start subscribers. CheckState raises them once, when the dead state is
	/// entered, and nothing happens when there are no subscribers.
	/// </summary>
	public class EnemyAIEvent {
		public delegate void OnDeadStartEvent();
		private OnDeadStartEvent onDeadStartEvent;
		public event OnDeadStartEvent _eventOnDeadStartEvent
		{
			add { onDeadStartEvent += value; }
			remove { onDeadStartEvent -= value; }
		}

		public void OnDoDeadStartEvent()
		{
			if(onDeadStartEvent != null)
				onDeadStartEvent();
		}
	}
	
}
