/*
 * Runs a boss fight driven by quick-time touches. MyStart copies the monster's table row into
 * fields and hands them to RunHealth and RunSkill. Update then runs two switches each frame:
 * CheckState for the enemy state and CheckMoveState for movement and skills. In the attack state
 * the boss keeps a fixed x offset from the player, fires skills on a timer and fills an energy
 * bar. When the bar is full it enters attack2, where touch markers appear over world points seen
 * by a QTE camera and rated touches damage the boss. Time.timeScale is changed in many of these
 * paths and set back to 1 on each exit path.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The properties at the end of the class satisfy IAttacker, so the class can pass itself as the
/// attacker to the player's RunHealth.ApplyDamage.
/// </summary>
public class QTEBoss : MonoBehaviour, IAttacker {
	public int attackPower_Monster = 5;

	/// <summary>
	/// World anchors for strike-back markers, copied from touchPointParent in StartQTEBoss. In
	/// attack2, curIndex is a position in this list.
	/// </summary>
	private List<Transform> touchPoints = new List<Transform>();
	/// <summary>
	/// Pool of free touchPoints indices for attack2. Each entry into attack2 appends every index.
	/// GenerateA2Tch takes one out, and QTETouched or QTETouchMiss puts it back.
	/// </summary>
	private List<int> atc2PointsID = new List<int>();

	public int MonsterInfoId;
	public DataFormat.MonsterInfo myMonsterInfo;
	
	public int type_Monster;
	public int level_Monster;
	public int hitRate_Monster;
	public int maxHP_Monster;
	public int defense_Monster;

	public float viewRange_Monster;
	public float standbyTime_Monster;
	public float randomStandby_Monster;
	public float walkSpeed_Monster;
	public float patrolRange_Monster;
	public int gravity_Monster;
	public int moveType_Monster;
	public float runSpeed_Monster;
	public float jumpSpeed_Monster;
	public int jumpRate_Monster;
	public int jumpStopRate_Monster;
	public int jumpPitRate_Monster;
	public int isPursuit_Monster;
	public int reverseMoveRate_Monster;
	
	public int baseAiType;
	public int[] skillID_Monster;

	public float pursuitSpeed;
	public int pursuitTimes;
	public int canBreak;

	public float pursuitAttackDis;
	public float[] skillTimeInterval;
	public float[] skillRandomT;
	public int rotateSpeed;
	public float reverseSpeed;
	public List<int> mySkills = new List<int>();

	public int[] monsterButtonNum;
	public float[] monsterButtonTime;
	public int qteConfigId;
	public Transform moveTarget;
	public Vector3 moveTargetP;
	public Vector3 normalPosition;
	public Vector3 startPosition;

	public Transform[] touchPointParent;

	public EnemyState myEnemyState;
	public EnemyState lastState;
	public EnemyMoveState myEnemyMoveState;
	public EnemyMoveState lastMoveState;

	Vector3 movement = Vector3.zero;
	Vector3 velocity = Vector3.zero;
	public float gravity = -10;
	
	CharacterController character;
	RunAnimation myRunAnimation;
	public RunSkill myRunSkill;
	public RunHealth runHealth;

	/// <summary>
	/// Signed speed along x in units per second. Move adds it each frame, so its sign sets the
	/// direction. The stop move state zeroes it every frame.
	/// </summary>
	float curMoveSpeed;
	public float playerZ;
	public float lastSkillTime;
	public float skillEndtime;
	bool skillAdded = true;
	bool QTEMode = false;

	int myCurSkillNum;
	bool firstQTE = true;
	
	/// <summary>
	/// Shared index into skillID_Monster, skillTimeInterval and skillRandomT. DischargeSkill
	/// advances it and wraps it to 0.
	/// </summary>
	int QTEListIndex;
	public int touchedNum;
	/// <summary>
	/// Time from which the attack-state skill interval is measured.
	/// </summary>
	float lastQTETime;
	float curSkillTimeInterval;
	/// <summary>
	/// Number of normal markers in the current touch round. QTETouched and QTETouchMiss compare
	/// touchedNum against it to end the round.
	/// </summary>
	int totalTouchNum;
	List<Vector3> curAllPoint;
	
	public GameObject touchUI;
	public GameObject trapTouchUI;
	public GameObject rewardTouchUI;
	public GameObject strikeBackTouchUI;

	List<GameObject> generatedTouchUI = new List<GameObject>();
	
	public QTEBossAIEvent _event = new QTEBossAIEvent();
	bool normalQTE;

	// touch point
	float tWidth = 100;
	float tHight = 100;
	/// <summary>
	/// UI width in a space whose height is 768. For a 1920x1080 screen this is 1920/1080*768, about
	/// 1365.3, which gives xNum = 13 cells of 100 units.
	/// </summary>
	float m_screenWidth;
	float m_screenHight;
	Vector3 vec;
	public struct erwei {
		public int x;
		public int y;
	}
	
	/// <summary>
	/// One-based cell numbers of the touch grid that are still free, numbered row by row. Cell n
	/// sits in column ((n-1) % xNum) + 1.
	/// </summary>
	private List<int> remainTouchP = new List<int>();
	
	bool QTECatched;
	float lastA2GetTchTime;
	bool hited;
	
	/// <summary>
	/// Grid size in cells, found by dividing the usable UI width and height by the 100-unit cell
	/// size.
	/// </summary>
	int xNum;
	int yNum;
	int curIndex;
	int thisTotalTouchNum;
	
	int touchType = 1; // 1 - normal, 2 - trap, 3 - reward
	
	/// <summary>
	/// Count of consecutive perfect ratings. Any lower rating resets it to zero.
	/// </summary>
	int combosNum;
	string rateName;
	public GameObject rateUI;
	
	bool touchMissed;
	
	// touch point
	
	// energy
	public GameObject energyBar;
	public GameObject myEnergyBar;
	public Transform hpPoint;
	[HideInInspector]
	public Vector3 screenPos = new Vector3();
	/// <summary>
	/// Overwritten with the configured gatherLimit on every AddEnergy call.
	/// </summary>
	public float totalEnergy = 100;
	public float curEnergy;
	
	public GameObject StrikebackTimeBar;
	public GameObject myStrikebackTimeBar;
	/// <summary>
	/// Remaining strike-back time in real seconds. It is reset to strikeTime on entry to attack2.
	/// </summary>
	public float curSbTime = 100;
	
	Camera QTECamera;
	public Vector3 QTEscreenPos = new Vector3();
	// energy
	
	void Awake(){
		// These lookups run in Awake, so the components exist before MyStart runs. QTEBossConfig
		// is loaded here because later code indexes QTEBossConfig.dic.
		character = GetComponent<CharacterController>();
		myRunSkill = GetComponent<RunSkill>();
		myRunAnimation = GetComponent<RunAnimation>();
		runHealth = gameObject.GetComponentInChildren<RunHealth>();
		
		QTEBossConfig.load();
	}
	
	// Use this for initialization
	public void MyStart () {
		// The order matters. The table row must exist before SetMonsterInfo copies it, and
		// SetRunHealth and SetSkillInfo read the fields that SetMonsterInfo fills.
		startPosition = transform.position;
		myMonsterInfo = new DataFormat.MonsterInfo(MonsterInfoId);
		SetMonsterInfo();
		SetRunHealth();
		SetSkillInfo();
		myRunSkill.StartSet();

		character = GetComponent<CharacterController>();
		myRunSkill = GetComponent<RunSkill>();
		myRunAnimation = GetComponent<RunAnimation>();
		
		// moveTarget must be set before StartQTEBoss, because normalPosition is built from the
		// player's x.
		moveTarget = GameManager.self.curPlayer.transform;
		
		StartQTEBoss();
		
		myEnemyState = EnemyState.idle;
		myEnemyMoveState = EnemyMoveState.stop;
		lastMoveState = EnemyMoveState.stop;
		// Children stay hidden until the alert state turns them back on.
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Copies the monster's table row field by field. qteConfigId comes from MonsterConfig under
	/// the same id, and every later QTEBossConfig.dic lookup uses it.
	/// </summary>
	private void SetMonsterInfo(){
		maxHP_Monster = myMonsterInfo.maxHP_Monster;
		attackPower_Monster = myMonsterInfo.attackPower_Monster;
		type_Monster = myMonsterInfo.type_Monster;	
		level_Monster = myMonsterInfo.level_Monster;
		hitRate_Monster = myMonsterInfo.hitRate_Monster;	
		
		defense_Monster = myMonsterInfo.defense_Monster;
		
		viewRange_Monster = myMonsterInfo.viewRange_Monster;		
		standbyTime_Monster = myMonsterInfo.standbyTime_Monster;	
		randomStandby_Monster = myMonsterInfo.randomStandby_Monster;
		
		walkSpeed_Monster = myMonsterInfo.walkSpeed_Monster;	
		patrolRange_Monster = myMonsterInfo.patrolRange_Monster;	
		gravity_Monster = myMonsterInfo.gravity_Monster;	
		moveType_Monster = myMonsterInfo.moveType_Monster;	
		runSpeed_Monster = myMonsterInfo.runSpeed_Monster;	
		jumpSpeed_Monster = myMonsterInfo.jumpSpeed_Monster;	
		jumpRate_Monster = myMonsterInfo.jumpRate_Monster;	
		jumpStopRate_Monster = myMonsterInfo.jumpStopRate_Monster;	
		jumpPitRate_Monster = myMonsterInfo.jumpPitRate_Monster;	
		isPursuit_Monster = myMonsterInfo.isPursuit_Monster;
		reverseMoveRate_Monster = myMonsterInfo.reverseMoveRate_Monster;	
		
		baseAiType = myMonsterInfo.baseAiType;
		skillID_Monster = myMonsterInfo.skillID_Monster;		
		pursuitSpeed = myMonsterInfo.pursuitSpeed_Monster;	
		pursuitTimes = myMonsterInfo.pursuitTimes_Monster;	
		canBreak = myMonsterInfo.canBreak_Monster;
		
		skillTimeInterval = myMonsterInfo.attackInterval_Monster;
		skillRandomT = myMonsterInfo.randomAttack_Monster;
		reverseSpeed = myMonsterInfo.reverseMoveSpeed_Monster;	
		rotateSpeed = myMonsterInfo.turnSpeed_Monster;	
		pursuitAttackDis = myMonsterInfo.pursuitAtcDis_Monster;
		monsterButtonNum = myMonsterInfo.monsterButtonNum;
		monsterButtonTime = myMonsterInfo.monsterButtonTime;
		qteConfigId = MonsterConfig.dic[MonsterInfoId].qteConfigId;

	}
	
	void SetRunHealth(){
		runHealth.myAIType = AIType.QTEBoss;
		runHealth.totalHealth = maxHP_Monster;
		runHealth.curHealth = maxHP_Monster;
		
		runHealth.curHealth = runHealth.totalHealth;
		
		runHealth.myRestrainAdd = myMonsterInfo.restrainPercentage_Monster;
		runHealth.myRestrainReduce = myMonsterInfo.restrainedPercentage_Monster;
		
		runHealth.attackPower = attackPower_Monster;
		runHealth.defense = defense_Monster;
		
		runHealth.myType = myMonsterInfo.type_Monster;

	}
	
	/// <summary>
	/// Gives RunSkill the skill ids and combat stats it needs. This must run before
	/// myRunSkill.StartSet.
	/// </summary>
	void SetSkillInfo(){
		myRunSkill.mySkills = skillID_Monster;
		myRunSkill.attackPower = attackPower_Monster;
		
		myRunSkill.myType = type_Monster;
		myRunSkill.myLevel = level_Monster;
		
		myRunSkill.myRestrainAdd = myMonsterInfo.restrainPercentage_Monster;
		myRunSkill.myRestrainReduce = myMonsterInfo.restrainedPercentage_Monster;
		myRunSkill.myHitRate = hitRate_Monster;	
	}
	
	/// <summary>
	/// Switches to QTE mode, lays out the touch grid and fills the cell pool with 1 through
	/// xNum*yNum.
	/// </summary>
	void StartQTEBoss(){

		QTEMode = true;
		// The CharacterController is turned off, so all movement below comes from writing
		// transform.position directly.
		character.enabled = false;
				
		// The resting spot is the player's x plus pursuitAttackDis, at the boss's start height and
		// depth. For example, a player at x = 10 with an offset of 6 gives 16.
		normalPosition = new Vector3(moveTarget.position.x + pursuitAttackDis, startPosition.y, startPosition.z);
		
		AddSbTimeBar();
		
		m_screenWidth = NGUITools.screenSize.x / (float)NGUITools.screenSize.y * 768;
		// The grid height comes from the configured rangeY, not from the screen.
		m_screenHight = QTEBossConfig.dic[qteConfigId].rangeY;
		// The full virtual UI area. AddQTEFrame clamps every marker inside it.
		vec = new Vector3(m_screenWidth, 768, 0);

		xNum = (int)(m_screenWidth/tWidth);
		yNum = (int)(m_screenHight/tHight);
		
		for (int i=0; i < xNum*yNum; i++)
		{
			remainTouchP.Add(i+1);
		}

		for(int i = 0; i < touchPointParent.Length; i++){
			touchPoints.Add(touchPointParent[i]);
		}
	}
	
	void Update () {
		if (GameManager.self.state == GameState.idel)
			return;
		
		// Read again every frame, so the resting spot follows the player.
		moveTarget = GameManager.self.curPlayer.transform;
		normalPosition = new Vector3(moveTarget.position.x + pursuitAttackDis, startPosition.y, startPosition.z);

		CheckState();
		CheckMoveState();
	
		// Energy fills only while the bar is active. At gatherNum per second, a gatherNum of 20
		// with a limit of 100 fills the bar in five seconds of scaled time.
		if (myEnergyBar != null && myEnergyBar.activeInHierarchy) {
			SetEnergyBarPos();
			AddEnergy(QTEBossConfig.dic[qteConfigId].gatherNum * Time.deltaTime);
			myEnergyBar.GetComponent<UISlider>().value = curEnergy / totalEnergy;
		}
	}


	/// <summary>
	/// Each case compares lastState with the current state to run its entry actions once, then does
	/// its per-frame work.
	/// </summary>
	void CheckState(){
		switch (myEnemyState) {
		case EnemyState.idle:
			if (lastState != EnemyState.idle) {
				lastState = EnemyState.idle;
			}
			myEnemyMoveState = EnemyMoveState.stop;
			// With debutType 0, the boss waits until it is more than 30% of the screen width left
			// of the main camera's view. With debutType 1, it goes to alert at once.
			if (MonsterConfig.dic[MonsterInfoId].debutType == 0) {
				Vector3 screenPoint = Camera.main.WorldToViewportPoint(transform.position);
				if (screenPoint.x < -0.3f) {
					myEnemyState = EnemyState.alert;
				}
			} else if (MonsterConfig.dic[MonsterInfoId].debutType == 1) {
				myEnemyState = EnemyState.alert;
			}
			break;
		case EnemyState.alert:
			if (lastState != EnemyState.alert) {
				lastState = EnemyState.alert;
				// Alert entry hides the player's battle buttons, shows the boss's children and,
				// for debutType 1, schedules AlertEnd.
				HideBattleButton();
				for (int i = 0; i < transform.childCount; i++) {
					transform.GetChild(i).gameObject.SetActive(true);
				}
				
				if (MonsterConfig.dic[MonsterInfoId].debutType == 1) {	
					myRunAnimation.StartAnim(2);
					// The delay is the clip length in myRAnimSets[1]. This is the entry one below
					// the id passed to StartAnim, matching the id-1 lookup in DischargeSkill.
					Invoke("AlertEnd", 
						myRunAnimation.myRAnimSets[1].m_szAniClip.length);
				}
			}
			
			if (MonsterConfig.dic[MonsterInfoId].debutType == 0) {
				// The boss catches up from the left. Once it is within one frame's pursuit step of
				// the resting spot, attack begins and the first skill interval starts counting.
				if (transform.position.x >= normalPosition.x - pursuitSpeed * Time.deltaTime) {
					curMoveSpeed = pursuitSpeed;
					MoveTo (normalPosition);
					myEnemyState = EnemyState.attack;
					lastQTETime = Time.time;
					// Each interval is its base value plus or minus the random spread. A base of 3
					// with a spread of 1 gives a value from 2 to 4.
					curSkillTimeInterval = skillTimeInterval[QTEListIndex] + UnityEngine.Random.Range(-skillRandomT[QTEListIndex], skillRandomT[QTEListIndex]);
					
					// show boss health
					if(GlobalDelegate.Instacne().ShowBossHP_Event != null){
						GlobalDelegate.Instacne().ShowBossHP_Event(MonsterInfoId);
					}
				} else {
					curMoveSpeed = pursuitSpeed;
					MoveTo(normalPosition);
					myEnemyMoveState = EnemyMoveState.move;
				}
			}
			
			break;
		case EnemyState.attack:
			// energy
			if (lastState != EnemyState.attack) {
				lastState = EnemyState.attack;
				// Entering attack clears any slow motion and empties the energy bar.
				Time.timeScale = 1;

				curEnergy = 0;
				ShowEnergyBar();
			}
			
			if (GameManager.self.state == GameState.gameover) {
				// After game over the boss moves to 5 units ahead of the player instead of its
				// configured offset.
				normalPosition = new Vector3(moveTarget.position.x + 5, startPosition.y, startPosition.z);
				curMoveSpeed = pursuitSpeed;
				MoveTo(normalPosition);
				myRunAnimation.StartAnim(4);
			} else
				CheckAttack ();
			break;
		case EnemyState.attack2:
			// On the entry frame the timer and index pool are set up and the energy bar is hidden.
			// CheckAttack2 first runs on the next frame.
			if (lastState != EnemyState.attack2) {
				hited = false;
				lastState = EnemyState.attack2;
				
				curSbTime = QTEBossConfig.dic[qteConfigId].strikeTime;
				for (int i =0; i < touchPoints.Count; i++)
				{
					atc2PointsID.Add(i);
				}
				
				HideEnergyBar();
			} else if (GameManager.self.state == GameState.gameover) {
				normalPosition = new Vector3(moveTarget.position.x + 5, startPosition.y, startPosition.z);
				curMoveSpeed = pursuitSpeed;
				MoveTo(normalPosition);
				myRunAnimation.StartAnim(4);
			} else
				CheckAttack2();
			break;
		case EnemyState.hurt:
			// The hurt state only plays the hit animation. HurtEnd or HideQTECamera moves the boss
			// back to attack.
			if (lastState != EnemyState.hurt) {
				lastState = EnemyState.hurt;
				myEnemyMoveState = EnemyMoveState.stop;
				myRunAnimation.StartAnim(5);
			}
			break;
		case EnemyState.dead:
			// Death entry removes every live marker, restores the normal cameras and hides both
			// bars. The dead-start event is raised first.
			if (lastState != EnemyState.dead) {
				_event.OnDoDeadStartEvent();
				
				lastState = EnemyState.dead;
				Time.timeScale = 1;
				myEnemyMoveState = EnemyMoveState.stop;
				
				myRunAnimation.StartAnim(6);
				
				// clear the ui generated
				foreach (var tchUI in generatedTouchUI) {
					Destroy(tchUI);
				}
				generatedTouchUI.Clear();

				HideQTECamera();
				HideSbTimeBar();
				HideEnergyBar();
			}
			break;
		}
	}
	
	/// <summary>
	/// Uses the same lastMoveState pattern: entry actions run once, and per-frame work runs after.
	/// </summary>
	void CheckMoveState(){
		switch (myEnemyMoveState) {
		case EnemyMoveState.stop:
			if (lastMoveState != EnemyMoveState.stop) {
				lastMoveState = EnemyMoveState.stop;
				if (myEnemyState == EnemyState.dead) {
					myRunAnimation.StartAnim(6);
				} else if (myEnemyState == EnemyState.attack){
					myRunAnimation.StartAnim(4);
				}
			}
			curMoveSpeed = 0;
			break;
		case EnemyMoveState.move:
			if (lastMoveState != EnemyMoveState.move) {
				lastMoveState = EnemyMoveState.move;
				myRunAnimation.StartAnim(4);
			}
			// In the move state this animation call repeats on every frame.
			myRunAnimation.StartAnim(4);
			break;
		case EnemyMoveState.skill:
			// The skill runs once per entry into the skill move state, and not once the boss is
			// dead. After that, the boss drifts at runSpeed_Monster until CheckAttack changes the
			// state.
			if (lastMoveState != EnemyMoveState.skill) {
				if (lastState != EnemyState.dead) {
					lastMoveState = EnemyMoveState.skill;

					DischargeSkill();
					QTECatched = false;
					
					curMoveSpeed = runSpeed_Monster;
				}
			}
			Move();
			break;
		}
	}
	
	/// <summary>
	/// Snaps to the target x when the remaining gap is less than one frame's step. Otherwise it
	/// takes one step in the direction of curMoveSpeed's sign. For example, a speed of 5 with
	/// deltaTime 0.02 gives a step of 0.1, so a gap of 0.08 snaps. It returns true only on the
	/// snap.
	/// </summary>
	bool MoveTo(Vector3 target){
		if (Mathf.Abs(transform.position.x - target.x) < Mathf.Abs(curMoveSpeed) * Time.deltaTime){
			transform.position = new Vector3(target.x, transform.position.y, transform.position.z);
			return true;
		}
		Move();
		return false;
	}
	
	void Move(){
		transform.position = new Vector3(transform.position.x + curMoveSpeed * Time.deltaTime, transform.position.y, transform.position.z);
	}
		
	/// <summary>
	/// Within two pursuit steps of the resting spot, the energy bar shows and a full bar starts
	/// attack2; farther away, the bar is hidden. Skills fire once the randomized interval has
	/// passed and the boss is within one step.
	/// </summary>
	void CheckAttack(){
		if (myEnemyMoveState != EnemyMoveState.skill) {
			if (transform.position.x >= normalPosition.x - 2 * pursuitSpeed * Time.deltaTime) {
				if (!QTECatched) {
					lastQTETime = Time.time;
					QTECatched = true;
				}
				
				// A full bar zooms the camera in and moves the boss to attack2. The bar is emptied
				// here, so the next attack2 needs a full refill.
				if (curEnergy >= totalEnergy) {
					curEnergy = 0;
					myEnemyState = EnemyState.attack2;
					
					StartCameraAnim("cameraZoomIn");
					GameManager.self.isQTECameraAnim = true;
				} else
					ShowEnergyBar();
				
			} else {
				HideEnergyBar();
			}
			
			if (Time.time - lastQTETime >= curSkillTimeInterval) {
				if (transform.position.x >= normalPosition.x - pursuitSpeed * Time.deltaTime) {
					if(Time.time - lastQTETime >= curSkillTimeInterval){
						myEnemyMoveState = EnemyMoveState.skill;
						transform.position = normalPosition;
					} else if (Time.time - lastQTETime > skillEndtime) {
						curMoveSpeed = pursuitSpeed;
						MoveTo (normalPosition);
						myEnemyMoveState = EnemyMoveState.move;
					} else {
						transform.position = normalPosition;
					}
				} else {
					curMoveSpeed = pursuitSpeed;
					MoveTo (normalPosition);
					myEnemyMoveState = EnemyMoveState.move;
				}
			} else {
				curMoveSpeed = pursuitSpeed;
				MoveTo (normalPosition);
				myEnemyMoveState = EnemyMoveState.move;
			}
		} else {
			// The skill ends once its clip length, stored in skillEndtime, has passed since
			// lastSkillTime. The boss then goes back to following the player.
			if (Time.time - lastSkillTime > skillEndtime) {
				myEnemyMoveState = EnemyMoveState.move;
			} else
				HideEnergyBar();
		}
	}

	/// <summary>
	/// Runs each frame of attack2 while the strike-back bar is active. It spawns a marker every
	/// strikeInterval real seconds. When the time runs out it clears the markers and zooms out,
	/// entering hurt only if at least one touch landed.
	/// </summary>
	void CheckAttack2(){
		touchMissed = false;
		
		curMoveSpeed = pursuitSpeed;
		MoveTo (normalPosition);
		if (myStrikebackTimeBar.activeInHierarchy) {
			if (curSbTime > 0) {
				// Time.time runs at timeScale, so scaling the interval makes it real time. For
				// example, 0.5 × 0.25 is 0.125 scaled seconds, which is 0.5 real seconds.
				if (Time.time > lastA2GetTchTime + QTEBossConfig.dic[qteConfigId].strikeInterval * Time.timeScale) {
					lastA2GetTchTime = Time.time;
					GenerateA2Tch();
				}
				
				ReduceSbTime();
			} else if (hited) {
				myEnemyState = EnemyState.hurt;
				HideSbTimeBar();
				
				ClearTouchs();
				
				Time.timeScale = 1;
				StartCameraAnim("cameraZoomOut");
			} else {
				HideSbTimeBar();
				
				ClearTouchs();

				Time.timeScale = 1;
				StartCameraAnim("cameraZoomOut");
			}
		}
	}
	
	/// <summary>
	/// Draws a random free anchor index and takes it out of the pool. In attack2, AddQTEFrame uses
	/// the strike-back prefab whatever touchType says.
	/// </summary>
	void GenerateA2Tch()
	{
		curIndex = UnityEngine.Random.Range(0, atc2PointsID.Count);
		curIndex = atc2PointsID[curIndex];
		atc2PointsID.Remove(curIndex);
		touchType = 1;
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_QTE, new CommonUIManager.VOIDDELEGATE(AddQTEFrame), false);
	}

	/// <summary>
	/// Plays the current skill and stores its clip length as the skill's duration. It then moves to
	/// the next skill and draws that skill's interval.
	/// </summary>
	void DischargeSkill(){
			normalQTE = false;
			lastSkillTime = Time.time;
		
		myRunAnimation.StartAnim(skillID_Monster[QTEListIndex]);
		skillEndtime = myRunAnimation.myRAnimSets[skillID_Monster[QTEListIndex]-1].m_szAniClip.length;
				
		// Increments the index and wraps it. With three skills, index 2 becomes 3, which is not
		// below 3, so it becomes 0.
		QTEListIndex = (QTEListIndex = ++QTEListIndex) < skillID_Monster.Length ? QTEListIndex : 0;
		curSkillTimeInterval = skillTimeInterval[QTEListIndex] + UnityEngine.Random.Range(-skillRandomT[QTEListIndex], skillRandomT[QTEListIndex]);
		
	}
	
	void AnimationStartTouch(){
		// Started by name, so StopCoroutine("StartTouchPoint") in the trap and miss handlers can
		// end it.
		StartCoroutine ("StartTouchPoint");
	}
	
	/// <summary>
	/// Picks a random free cell, then removes that cell and its eight neighbours so later markers
	/// keep a gap. With xNum 13 and cell 15, cells 1, 2, 3, 14, 15, 16, 27, 28 and 29 are removed.
	/// </summary>
	int GetTouchPosition(){
		int num = UnityEngine.Random.Range(0, remainTouchP.Count);
		num = remainTouchP[num];
		
		int[] nums = GetNearNum(num);
		
		for (int i = 0; i < nums.Length; i++)
		{
			if (remainTouchP.Contains(nums[i]))
				remainTouchP.Remove(nums[i]);
		}
		
		return num;
	}
	
	/// <summary>
	/// Returns the 3×3 block of cell numbers around num. In an edge column, the ±1 offsets land on
	/// cells at the far end of the next or previous row. Numbers outside the grid are ignored,
	/// because callers only act on numbers found in the pool.
	/// </summary>
	int[] GetNearNum(int num)
	{
		int[] tmp = new int[9];
		tmp[0] = num-xNum-1;
		tmp[1] = num-xNum;
		tmp[2] = num-xNum+1;
		tmp[3] = num-1;
		tmp[4] = num;
		tmp[5] = num+1;
		tmp[6] = num+xNum-1;
		tmp[7] = num+xNum;
		tmp[8] = num+xNum+1;
		
		return tmp;
		
	}
	
	/// <summary>
	/// Puts the 3×3 block around num back into the pool, keeping only numbers in 1..xNum*yNum that
	/// are not already there. i/3-1 gives the row offset and i%3-1 the column offset, so i = 0
	/// gives num-xNum-1.
	/// </summary>
	void AddNearNum(int num)
	{
		for (int i = 0;i < 9; i++)
		{
			if (num+xNum*(i/3-1)+(i%3-1) > 0 && num+xNum*(i/3-1)+(i%3-1) <= xNum*yNum 
			    && !remainTouchP.Contains(num+xNum*(i/3-1)+(i%3-1))){
				remainTouchP.Add(num+xNum*(i/3-1)+(i%3-1));
			}
		}
	}
	
	/// <summary>
	/// Runs one touch round. It refills the cell pool, picks how many normal markers to show, slows
	/// time, then spawns markers one at a time.
	/// </summary>
	IEnumerator StartTouchPoint(){

		touchMissed = false;
		touchedNum = 0;
		remainTouchP.Clear();
		
		for (int j=0; j < xNum*yNum; j++)
		{
			remainTouchP.Add(j+1);
		}
		
		// The integer Random.Range excludes its upper bound, so the +1 makes the spread symmetric.
		// A normalNum of 5 with a range of 2 gives 3 to 7.
		thisTotalTouchNum = QTEBossConfig.dic[qteConfigId].normalNum + UnityEngine.Random.Range(-QTEBossConfig.dic[qteConfigId].normalRange, QTEBossConfig.dic[qteConfigId].normalRange+1);
		totalTouchNum = thisTotalTouchNum;
		
		// More markers slow time further. Five markers give a timeScale of 0.04.
		Time.timeScale = 0.2f/thisTotalTouchNum;
		
	    int i=0;
		int trapNum=0;
		while (i < thisTotalTouchNum) {
			if (trapNum < QTEBossConfig.dic[qteConfigId].trapNum){
				// Values run from 1 to 100 and must be below trapChance. A chance of 30 therefore
				// passes 29 times in 100. Traps do not advance i, so a round holds all
				// thisTotalTouchNum normal markers plus up to trapNum traps.
				if (UnityEngine.Random.Range(1, 101) < QTEBossConfig.dic[qteConfigId].trapChance){
					touchType = 2;
					trapNum++;
				} else {
					touchType = 1;
					i++;
				}
			} else {
				touchType = 1;
				i++;
			}
		
			curIndex = GetTouchPosition();
		
			GenerateScreenTouch();
			
			// The wait is scaled by timeScale, so markers appear every gatherInterval real
			// seconds.
			yield return new WaitForSeconds(QTEBossConfig.dic[qteConfigId].gatherInterval * Time.timeScale);
		}
	}

	/// <summary>
	/// Returns num distinct anchor positions, removing each pick from a copy of the list so none
	/// repeats.
	/// </summary>
	List<Vector3> GenerateTouchPoint(int num){
		List<Transform> myTouchs = new List<Transform>(touchPoints);
		List<Vector3> myTouchPos = new List<Vector3>();

		for (int i = 0; i < num; i++) {
			int num2 = UnityEngine.Random.Range(0, myTouchs.Count);
			myTouchPos.Add(myTouchs[num2].position);
			myTouchs.RemoveAt(num2);
		}
		return myTouchPos;
	}

	
	void GenerateScreenTouch()
	{
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_QTE, new CommonUIManager.VOIDDELEGATE(AddQTEFrame), false);
	}
	
	/// <summary>
	/// The UI callback that builds one marker inside the QTE frame from the current touchType and
	/// curIndex. It positions the marker, clamps it on screen and wires its touch and miss
	/// callbacks.
	/// </summary>
	void AddQTEFrame()
	{
		IFrame iFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_QTE);
		
		if (iFrame != null)
		{
			QTEFrame qteFrame = iFrame as QTEFrame;
			
			GameObject tmpUI;
			
			if (myEnemyState == EnemyState.attack) {
				if (touchType == 1){
					tmpUI = NGUITools.AddChild(qteFrame.gameObject, touchUI);
				}
				else if (touchType == 2){
					tmpUI = NGUITools.AddChild(qteFrame.gameObject, trapTouchUI);
				}
				else 
				{
					tmpUI = NGUITools.AddChild(qteFrame.gameObject, rewardTouchUI);
				}
			} else {
				tmpUI = NGUITools.AddChild(qteFrame.gameObject, strikeBackTouchUI);
			}
			
			float tWidth = 0;
			float tHight =0;
			
			if (myEnemyState == EnemyState.attack){
				// Converts a one-based cell number to a column and row. With xNum 13, cell 15 is
				// column 2, row 2, and cell 26 is column 13, row 2.
				int nColumn = curIndex % xNum == 0 ? xNum : curIndex % xNum;
				int nRow = curIndex % xNum == 0 ? curIndex/xNum : curIndex/xNum + 1;
				
				// Centre of the cell, measured from the middle of the grid. With a width of 1365.3
				// and column 2, this is -682.7 + 150 = -532.7.
				tWidth = -m_screenWidth/2 + (100) / 2 * (2*nColumn-1);
				tHight = -m_screenHight/2 + (100) / 2 * (2*nRow-1);
			}			
			else if (myEnemyState ==EnemyState.attack2 && touchPoints.Count > 0) {
				// Projects the chosen anchor through the QTE camera to the screen, then into the
				// NGUI camera's world space, and reads back the local position.
				if (curIndex >= touchPoints.Count)
					curIndex = 0;
				Vector3 screenPos = QTECamera.WorldToScreenPoint (touchPoints[curIndex].position);
				Vector3 pos = UICamera.mainCamera.ScreenToWorldPoint (screenPos);
				QTEscreenPos = pos;
				tmpUI.transform.position = QTEscreenPos;
				Vector3 localpos = tmpUI.transform.localPosition;
				tWidth = localpos.x;
				tHight =tmpUI.transform.localPosition.y;
			}
			
			// Keeps the whole sprite inside the width × 768 UI area by narrowing the allowed range
			// by half the sprite's size on each side.
			tmpUI.transform.localPosition = new Vector3(Mathf.Clamp(tWidth, 
			                                                        -vec.x/2 + tmpUI.GetComponent<UISprite>().width/2 ,
			                                                        vec.x/2 - tmpUI.GetComponent<UISprite>().width/2), 
			                                            Mathf.Clamp(tHight, 
			                                                        -vec.y/2 + tmpUI.GetComponent<UISprite>().height/2,
			                                                        vec.y/2 - tmpUI.GetComponent<UISprite>().height/2),
			                                            0);	
			
			// The index stored here comes back as id in QTETouched and QTETouchMiss, so a cell or
			// anchor can be returned to its pool.
			tmpUI.GetComponent<QTETouch>().index = curIndex;
			tmpUI.GetComponent<QTETouch>().InitQTETouch(QTETouched);
			tmpUI.GetComponent<QTETouch>().QTE_Miss_Event = QTETouchMiss;
			if (touchType == 1) {
				tmpUI.GetComponent<QTETouch>().lifeTime = QTEBossConfig.dic[qteConfigId].normalTime;
				if (tmpUI.GetComponent<TweenColor>())
				{
					tmpUI.GetComponent<TweenColor>().from = new Color32(100, 255, 0, 255);
					tmpUI.GetComponent<TweenColor>().to = new Color32(255, 255, 0, 255);
					// With ignoreTimeScale off, the tween runs on scaled time. For example,
					// normalTime 2 at timeScale 0.04 gives 0.04 scaled seconds, which is one real
					// second.
					tmpUI.GetComponent<TweenColor>().duration = QTEBossConfig.dic[qteConfigId].normalTime * Time.timeScale * 0.5f;
					tmpUI.GetComponent<TweenColor>().enabled = true;
					tmpUI.GetComponent<TweenColor>().ignoreTimeScale = false;
					tmpUI.GetComponent<TweenColor>().PlayForward();
				}
			} else if (touchType == 2) {
				tmpUI.GetComponent<QTETouch>().lifeTime = QTEBossConfig.dic[qteConfigId].trapTime;
			} else if (touchType == 3) {
				tmpUI.GetComponent<QTETouch>().lifeTime = QTEBossConfig.dic[qteConfigId].rewardTime;
			}			
			
			if (tmpUI.GetComponentInChildren<TweenRotation>())
			{
				// Prefab tween lengths are scaled the same way, so under slow motion they last
				// their authored real time.
				tmpUI.GetComponentInChildren<TweenRotation>().duration *= Time.timeScale;
				tmpUI.GetComponentInChildren<TweenRotation>().ignoreTimeScale = false;
			}

			if (tmpUI.GetComponentInChildren<TweenScale>())
			{
				tmpUI.GetComponentInChildren<TweenScale>().duration *= Time.timeScale;
				tmpUI.GetComponentInChildren<TweenScale>().ignoreTimeScale = false;
			}
			tmpUI.GetComponent<QTETouch>().myTouchType = touchType;
			tmpUI.SetActive(true);
			
			// Every marker is tracked so each abort, completion and death can destroy the
			// leftovers.
			generatedTouchUI.Add(tmpUI);
		}
	}
	
	/// <summary>
	/// Handles a touched marker. Normal touches free their cells, count and rate; enough perfect
	/// touches in a row add a reward marker. A trap ends the round and damages the player, and a
	/// reward adds energy. In attack2, the anchor is freed and the boss takes damage scaled by the
	/// rating.
	/// </summary>
	public void QTETouched(int id, int type, Vector3 locposition, float rate)
	{
		if (myEnemyState == EnemyState.attack) {
			if (type == 1) {
				AddNearNum(id);
				touchedNum++;
				
				RateTouch(rate);
				// When a reward marker is spawned, the completion check is skipped for that touch.
				if (combosNum > QTEBossConfig.dic[qteConfigId].rewardNeedNum)
				{
					curIndex = GetTouchPosition();
					touchType = 3;
					GenerateScreenTouch();
					combosNum = 0;
				} else {
					if (touchedNum >= totalTouchNum)
					{
						AllTouched();
					}
				}
				  
			} else if (type == 2) {
				StopCoroutine("StartTouchPoint");
				
				touchMissed = true;
				
				Time.timeScale = 1;
				
				foreach (GameObject obj in generatedTouchUI)
				{
					Destroy(obj);
				}
				generatedTouchUI.Clear();
				
				SendDamage();
			} else if (type == 3){
				AddNearNum(id);
				AddEnergy(QTEBossConfig.dic[qteConfigId].rewardGatherNum);
				
				if (touchedNum >= totalTouchNum)
				{
					AllTouched();
				}
				
			}			
		} else if (myEnemyState == EnemyState.attack2) {
			atc2PointsID.Add(id);
			hited = true;
			float tmpDamageP=1;

			switch (RateTouch(rate)) {
				case 5:
				tmpDamageP = QTEBossConfig.dic[qteConfigId].damageRate5;
				break;
				case 4:
				tmpDamageP = QTEBossConfig.dic[qteConfigId].damageRate4;
				break;
				case 3:
				tmpDamageP = QTEBossConfig.dic[qteConfigId].damageRate3;
				break;
				case 2:
				tmpDamageP = QTEBossConfig.dic[qteConfigId].damageRate2;
				break;
				case 1:
				tmpDamageP = QTEBossConfig.dic[qteConfigId].damageRate1;
				break;
				case 0:
				tmpDamageP = 0;
				break;
			}
			
			// The player's shoot controller is passed as the source. tmpDamageP comes from the
			// damageRate table or is 0 for a miss rating.
			runHealth.ApplyDamageQTE(GameManager.self.curPlayer.shootController, tmpDamageP, locposition);
		}
	}

	/// <summary>
	/// Checks thresholds from highest to lowest with strict greater-than, so only the first match
	/// counts. With rate5 at 0.9 and rate4 at 0.7, a rate of 0.8 returns 4. Only a perfect rating
	/// extends the combo.
	/// </summary>
	int RateTouch(float myRate){
		if (myRate > QTEBossConfig.dic[qteConfigId].rate5) {
			combosNum++;
			if (myEnemyState == EnemyState.attack) {
				rateName = "QTEperfect";
				ShowRate();
			}
			return 5;
		} else if (myRate > QTEBossConfig.dic[qteConfigId].rate4) {
			combosNum = 0;
			if (myEnemyState == EnemyState.attack) {
				rateName = "QTEgreat";
				ShowRate();
			}
			return 4;
		} else if (myRate > QTEBossConfig.dic[qteConfigId].rate3) {
			combosNum = 0;
			if (myEnemyState == EnemyState.attack) {
				rateName = "QTEgood";
				ShowRate();
			}
			return 3;
		} else if (myRate > QTEBossConfig.dic[qteConfigId].rate2) {
			combosNum = 0;
			if (myEnemyState == EnemyState.attack) {
				rateName = "QTEcool";
				ShowRate();
			}
			return 2;
		} else if (myRate > QTEBossConfig.dic[qteConfigId].rate1) {
			combosNum = 0;
			if (myEnemyState == EnemyState.attack) {
				rateName = "QTEbad";
				ShowRate();
			}
			return 1;
		} else {
			combosNum = 0;
			if (myEnemyState == EnemyState.attack) {
				rateName = "QTEmiss";
				ShowRate();
			}
			return 0;
		}
	}
	
	void ShowRate()
	{
		CommonUIManager.Instance.ShowUI(ID_FRAME.ID_QTE, new CommonUIManager.VOIDDELEGATE(AddRateFrame), false);
	}
	
	/// <summary>
	/// Although it is queued through the QTE frame's ShowUI, the rating sprite is attached under
	/// the battle frame's trRateParent. The combo label appears only while combosNum is above zero,
	/// which is after perfect touches.
	/// </summary>
	void AddRateFrame()
	{
		IFrame iFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);
		
		if (iFrame != null)
		{
			BattleFrame battleFrame = iFrame as BattleFrame;
			
			GameObject tmpRateUI = NGUITools.AddChild(battleFrame.trRateParent.gameObject, rateUI);
			
			tmpRateUI.transform.localPosition = Vector3.zero;
			tmpRateUI.GetComponent<UISprite>().spriteName = rateName;
			tmpRateUI.GetComponent<UISprite>().MakePixelPerfect();

			if (combosNum > 0)
			{
				tmpRateUI.transform.FindChild("Label").gameObject.SetActive(true);
				tmpRateUI.transform.FindChild("Label").GetComponent<UILabel>().text 
					= string.Empty + combosNum;
				tmpRateUI.transform.FindChild("Sprite").gameObject.SetActive(true);

			}
				
			tmpRateUI.SetActive(true);
		}
	}
	
	/// <summary>
	/// Handles a marker that expired untouched. A missed normal marker ends the round and damages
	/// the player, while an expired trap or reward only frees its cells. In attack2 the anchor
	/// index goes back to the pool.
	/// </summary>
	public void QTETouchMiss(int id, int type)
	{
		if (myEnemyState == EnemyState.attack) {	
			if (type == 1) {
				StopCoroutine("StartTouchPoint");
				
				Time.timeScale = 1;
				
				touchMissed = true;
				
				foreach (GameObject obj in generatedTouchUI)
				{
					Destroy(obj);
				}
				generatedTouchUI.Clear();
				
				SendDamage();
				
			} 
			else if (type == 2) {
				AddNearNum(id);
			}
			else if (type == 3){
				AddNearNum(id);
				if (touchedNum >= totalTouchNum)
				{
					AllTouched();
				}
			}
		} else if (myEnemyState == EnemyState.attack2) {
			atc2PointsID.Add(id);
		}
	}
	
	void AllTouched(){
		Time.timeScale = 1;
		ClearTouchs();
	}
		
	/// <summary>
	/// Does nothing if a marker was missed or a trap was touched this round. Otherwise it changes
	/// the player's animator and speed and stops the camera from following.
	/// </summary>
	void StartEvade(){
		if (!touchMissed) {
			GameManager.self.curPlayer.animator.SetInteger("fireInt", 888);
			GameManager.self.curPlayer.curMoveSpeed = GameManager.self.curPlayer.dodgeSpeed;
			GameObject.Find("Cameras").GetComponent<CameraFollow>().canFollow = false;
		}
	}
	
	void SendDamage(){
		GameManager.self.curPlayer.myRunhealth.ApplyDamage(this);
	}
	
	/// <summary>
	/// Ignored after game over. Otherwise it clears markers and restores time, then damages the
	/// player unless normalQTE is set.
	/// </summary>
	void TouchTimeOut(){
		if (GameManager.self.state == GameState.gameover)
			return;
		
		ClearTouchs();
		Time.timeScale = 1;
		if (normalQTE)
			return;

		moveTarget.GetComponentInChildren<RunHealth>().ApplyDamage(this);
		moveTarget.GetComponentInChildren<RunHealth>().Hited();
	}

	void ClearTouchs(){
		foreach (GameObject obj in generatedTouchUI)
		{
			Destroy(obj);    
		}
		generatedTouchUI.Clear();
	}
	
	void HurtEnd(){
		if (myEnemyState != EnemyState.dead) {
			myEnemyState = EnemyState.attack;
		}
	}
	
	void HideBattleButton(){
		IFrame iFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_BATTLEFRAME);	
		
		if (iFrame != null)
		{
			BattleFrame battleFrame = iFrame as BattleFrame;
			battleFrame.HideBattleButton();
		}
		
		GameManager.self.curPlayer.animator.SetInteger("fireInt", 0);
		GameManager.self.curPlayer.animator.SetInteger("floatInt", 0);
		
		// Also flags QTE mode on the GameManager. StartQTEBoss only sets this class's own flag.
		GameManager.self.QTEMode = true;
	}
	
	/// <summary>
	/// Runs after the debut clip. It starts attack if the boss is already within one pursuit step
	/// of the resting spot on either side, using a negative speed from the right. Otherwise it only
	/// sets the move state.
	/// </summary>
	void AlertEnd(){
		if (transform.position.x < normalPosition.x) {
			if (transform.position.x >= normalPosition.x - pursuitSpeed * Time.deltaTime) {
				curMoveSpeed = pursuitSpeed;
				MoveTo(normalPosition);
				myEnemyState = EnemyState.attack;
				lastQTETime = Time.time;
				curSkillTimeInterval = skillTimeInterval[QTEListIndex] + UnityEngine.Random.Range(-skillRandomT[QTEListIndex], skillRandomT[QTEListIndex]);
				
				// show boss health
				if(GlobalDelegate.Instacne().ShowBossHP_Event != null){
					GlobalDelegate.Instacne().ShowBossHP_Event(MonsterInfoId);
				}
			} else {
				curMoveSpeed = pursuitSpeed;
				MoveTo(normalPosition);
				myEnemyMoveState = EnemyMoveState.move;
			}
		} else if (transform.position.x > normalPosition.x) {
			if (transform.position.x <= normalPosition.x + pursuitSpeed * Time.deltaTime) {
				curMoveSpeed = -pursuitSpeed;
				MoveTo(normalPosition);
				myEnemyState = EnemyState.attack;
				lastQTETime = Time.time;
				
				// show boss health
				if(GlobalDelegate.Instacne().ShowBossHP_Event != null){
					GlobalDelegate.Instacne().ShowBossHP_Event(MonsterInfoId);
				}
				
				curSkillTimeInterval = skillTimeInterval[QTEListIndex] + UnityEngine.Random.Range(-skillRandomT[QTEListIndex], skillRandomT[QTEListIndex]);
			} else {
				myEnemyMoveState = EnemyMoveState.move;
			}
		}
	}
	
	// energy
	public void ShowEnergyBar()
	{
		// Creates the bar under the NGUI camera the first time it is shown and reuses it after
		// that.
		if (myEnergyBar == null) {
			if (null != energyBar)
			{
				myEnergyBar = NGUITools.AddChild(UICamera.mainCamera.gameObject, energyBar);
				SetEnergyBarPos();
				myEnergyBar.SetActive(true);
			}
		} else if (!myEnergyBar.activeInHierarchy) {
			myEnergyBar.SetActive(true);
		}
	}
	
	public void HideEnergyBar()
	{
		if (myEnergyBar != null && myEnergyBar.activeInHierarchy) {
			myEnergyBar.SetActive(false);
		}
	}
	
	public void SetEnergyBarPos()
	{
		if (null != myEnergyBar) 
		{
			// Places the bar over the player's headtop child by converting its world position to
			// NGUI space.
			hpPoint = GameManager.self.curPlayer.transform.FindChild("headtop");
			
			screenPos = PublicHolder.Instance.GlobalData.World2NGUI(hpPoint.position);
			myEnergyBar.transform.position = screenPos;
		}		
	}
	
	public void AddEnergy(float addValue)
	{
		// The result stays in 0..gatherLimit. With a limit of 100, adding 10 to 95 gives 100.
		totalEnergy = QTEBossConfig.dic[qteConfigId].gatherLimit;
		curEnergy = Mathf.Clamp(curEnergy + addValue, 0, totalEnergy);
	}

	void AddSbTimeBar(){
		if (myStrikebackTimeBar == null)
		{
			if (null != StrikebackTimeBar)
			{
				myStrikebackTimeBar = NGUITools.AddChild(UICamera.mainCamera.gameObject, StrikebackTimeBar);
				// Created hidden and 100 units above the UI centre. ShowQTECamera shows it, and
				// CheckAttack2 checks it each frame.
				myStrikebackTimeBar.transform.localPosition = new Vector3(0,100,0);
				myStrikebackTimeBar.SetActive(false);
			}
		}
	}
	
	public void ShowSbTimeBar()
	{
		if (myStrikebackTimeBar != null)
		{
			myStrikebackTimeBar.SetActive(true);
		}
	}
	
	public void HideSbTimeBar()
	{
		if (myStrikebackTimeBar != null)
		{
			myStrikebackTimeBar.SetActive(false);
		}
	}

	public void ReduceSbTime()
	{
		if (GameManager.self.state == GameState.run)
		{
			// Counts down in real seconds (deltaTime / timeScale), and only while the game is
			// running. At timeScale 0.25, a deltaTime of 0.005 removes 0.02. The upper clamp bound
			// is the current value, so it can only fall.
			curSbTime = Mathf.Clamp(curSbTime - 1 * Time.deltaTime / Time.timeScale, 0, curSbTime);
			myStrikebackTimeBar.GetComponent<UISlider>().value = curSbTime / QTEBossConfig.dic[qteConfigId].strikeTime;
		}
	}

	void StartCameraAnim(string name){
		GameObject.Find("Cameras").animation.CrossFade(name);
	}
	
	/// <summary>
	/// Switches to the strike-back view. It shows the timer, turns on the QTE camera, hides the
	/// background and four main-camera layers, and sets the slow-motion rate for attack2.
	/// </summary>
	public void ShowQTECamera(){
		Debug.Log("ShowQTECamera");
		
		ShowSbTimeBar();
		
		GameObject.Find("Cameras").animation.Stop();
		
		QTECamera = Camera.main.transform.FindChild("cameraQTE").camera;
		QTECamera.gameObject.SetActive(true);
		// The background copy is made only on the first call. Later calls reuse myNewBg and the
		// myOldBg list captured then.
		if (QTECamera.transform.FindChild("bgPosition").childCount == 0) {
			myOldBg = GetBG();
			myNewBg = Instantiate(myOldBg[0]) as GameObject;
			Destroy(myNewBg.GetComponent<bgFollow>());
			Destroy(myNewBg.GetComponentInChildren<RoadOutView>());
			myNewBg.transform.parent = QTECamera.transform.FindChild("bgPosition");
			myNewBg.transform.localPosition = new Vector3(-10 , -5.5f, 25);
			myNewBg.transform.localEulerAngles = new Vector3(0, 0, 0);
			myNewBg.transform.localScale = myOldBg[0].transform.localScale;
		} else  {
			myNewBg.transform.localPosition = new Vector3(-10 , -5.5f, 25);
			myNewBg.transform.localEulerAngles = new Vector3(0, 0, 0);
			myNewBg.transform.localScale = myOldBg[0].transform.localScale;
		}
		foreach (GameObject obj in myOldBg) {	
			obj.SetActive(false);
		}
		
		MainCameraMgr.Instance.camPlayer.gameObject.SetActive(false);
		
		GameManager.self.curPlayer.myRunhealth.QTEAttack2 = true;
		
		// XOR flips each layer bit, turning it off if it was on. HideQTECamera sets the bits again
		// with OR.
		Camera.main.camera.cullingMask ^= 1 << LayerMask.NameToLayer ("Player");
		Camera.main.camera.cullingMask ^= 1 << LayerMask.NameToLayer ("Default");
		Camera.main.camera.cullingMask ^= 1 << LayerMask.NameToLayer ("Floor");
		Camera.main.camera.cullingMask ^= 1 << LayerMask.NameToLayer ("Enemy");
		
		Camera.main.transform.localPosition = new Vector3(0,0,0);
		
		QTECamera.gameObject.transform.LookAt(transform.FindChild("ViewTarget").position);
		
		Time.timeScale = QTEBossConfig.dic[qteConfigId].magnification2;
	}
	
	// Boss's old BG
	// =================
	List<GameObject> myOldBg = new List<GameObject>();
	GameObject myNewBg;

	/// <summary>
	/// Collects the active children of the "Bg1" object, or returns null if no object has that
	/// name.
	/// </summary>
	List<GameObject> GetBG()
	{
		List<GameObject> bgObjs = new List<GameObject>();
		GameObject curBGObj = GameObject.Find("Bg1");
		if (curBGObj != null)
		{
			for (int i = 0; i < curBGObj.transform.childCount; i++)
			{
				if (curBGObj.transform.GetChild(i).gameObject.activeInHierarchy)
				{
					bgObjs.Add(curBGObj.transform.GetChild(i).gameObject);
				}
			}
			
			return bgObjs;
		}
		else {
			return null;
		}
	}
	// =================
	
	void FocusCamera()
	{
	}
	
	
	/// <summary>
	/// Reverses ShowQTECamera's changes, puts the QTE camera back at its local position, and
	/// returns the boss to attack unless it is dead.
	/// </summary>
	public void HideQTECamera()
	{
		Debug.Log("HideQTECamera");
		
		GameManager.self.isQTECameraAnim = false;
		GameObject.Find("Cameras").animation.Stop();
		
		Camera.main.transform.localPosition = new Vector3(0,0,0);
		
		QTECamera = Camera.main.transform.FindChild("cameraQTE").camera;
		QTECamera.transform.localPosition = new Vector3(6.5f, 0.18f, 4.84f);
		QTECamera.gameObject.SetActive(false);
		
		foreach (GameObject obj in myOldBg) {	
			obj.SetActive(true);
		}
		
		
		MainCameraMgr.Instance.camPlayer.gameObject.SetActive(true);
		
		Camera.main.camera.cullingMask |= 1 << LayerMask.NameToLayer ("Player");
		Camera.main.camera.cullingMask |= 1 << LayerMask.NameToLayer ("Default");
		Camera.main.camera.cullingMask |= 1 << LayerMask.NameToLayer ("Floor");
		Camera.main.camera.cullingMask |= 1 << LayerMask.NameToLayer ("Enemy");
	
		GameManager.self.curPlayer.myRunhealth.QTEAttack2 = false;
		if (myEnemyState != EnemyState.dead) {
			myEnemyState = EnemyState.attack;
		}
	}
	
	/// <summary>
	/// Spawns the effect named in the skill prefab table for effectId at the boss's position, bound
	/// to this transform.
	/// </summary>
	void AnimEffectFollow(int effectId){
		OneShotEffectMgr.Instance().OneShotParticleEffect(ToolsUseful.Hash("name", SkillPrefabConfig.dic[effectId].effectName, "folder", "Particle/Bullet", "position", transform.position, "bindPoint", transform), null, null);
	}
	// qte
	
	// energy

	void OnDestroy()
	{
		// The bars are parented to the UI camera, not to the boss, so they must be destroyed here.
		if (null != myEnergyBar)
		{
			Destroy(myEnergyBar);
		}
		if (null != myStrikebackTimeBar)
		{
			Destroy(myStrikebackTimeBar);
		}
		
		BeforeDestroy();
	}
	
	private void BeforeDestroy()
	{
		// timeScale is global and would otherwise stay slowed after the boss is gone.
		Time.timeScale = 1;
		foreach (GameObject tchUI in generatedTouchUI)
		{
			Destroy(tchUI);
		}
		generatedTouchUI.Clear();
		
		IFrame iFrame = CommonUIManager.Instance.GetFrame(ID_FRAME.ID_QTE);
		if (iFrame != null)  
		{  
			iFrame.Hide();
		}
	}
	
	public float _attackPower {
		get {
			return attackPower_Monster;
		} set {
			// The float is truncated to int, so 7.9 is stored as 7.
			attackPower_Monster = (int)value;
		}
	}
	public int _myType{
		get{
			return type_Monster;
		}set{
			type_Monster = value;
		}
	}
	public int _myLevel {
		get{
			return level_Monster;
		}set{
			level_Monster = value;
		}
	}
	public int _myHitRate {
		get{
			return hitRate_Monster;
		}set{
			hitRate_Monster = value;
		}
	}
	public int _myRestrainAdd {
		get{
			// These read and write myMonsterInfo directly. The copies already given to RunHealth
			// and RunSkill are not updated.
			return myMonsterInfo.restrainPercentage_Monster;
		} set {
			myMonsterInfo.restrainPercentage_Monster = value;
		}
	}
	public int _myRestrainReduce {
		get{
			return myMonsterInfo.restrainedPercentage_Monster;
		} set {
			myMonsterInfo.restrainedPercentage_Monster = value;
		}
	}
	
	public int _myHitRateHurt {
		get {
			// Always 0. The setter discards its value.
			return 0;
		} set {
			;
		}
	}
	
	/// <summary>
	/// Holds the dead-start event, which is raised once when the boss enters the dead state.
	/// </summary>
	public class QTEBossAIEvent{
		public delegate void OnDeadStartEvent();
		public event OnDeadStartEvent _eventOnDeadStartEvent;
		
		public void OnDoDeadStartEvent(){
			if(_eventOnDeadStartEvent != null){
				_eventOnDeadStartEvent();
			}
		}
	}
}
