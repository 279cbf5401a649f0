/*
 * Runs one battle level from load to result. Awake loads the hero and skill tables, wires the
 * team's death events and picks endless or PvP mode from CopyInfo. Start reads the dungeon's win
 * and boss rules for the chosen star, then RealStart (fired once loading finishes) shows the
 * battle frame, the story or the 3-2-1 countdown, and the music. Each Update recomputes elapsed
 * time and distance, raises global per-frame events, checks boss and pass conditions, handles key
 * and touch input, and calls GameEnd once isWin is set. A win sends the run's results to the
 * server and shows the end frame when the reply arrives. A loss reports failure and shows the lose
 * frame, and both paths first pack the operation counters through LoadOpaData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Cache behind myScene; ReFindBattleParam overwrites it unconditionally.
	/// </summary>
	private MyScene _myScene;
	public bool _bIsTestGame;
	/// <summary>
	/// Both self and Instance are set to this in Awake; Update and other code read self.state and
	/// self.curPlayer through the static.
	/// </summary>
	public static GameManager self;
	public GameState state;
	public int[] _defaultPlayerList;
	public Transform startPosition;
	public GameObject bg;
	public HerosTeamMgr playerTeam = new HerosTeamMgr();
	public UISlider healthSlider;

	public int targetFrame;
	/// <summary>
	/// Maps a hero object's name to its hero id; GetGameEndInfo and the end-game request index it
	/// by name, so a missing name throws KeyNotFoundException.
	/// </summary>
	public Dictionary<string,int> heroInfoDic = new Dictionary<string,int>();
	/// <summary>
	/// Rebuilt by GetGameEndInfo with one entry per living hero and sent with the end-game request.
	/// </summary>
	private List<sysaria.end_intdung_remhero> remainnHeroList = new List<sysaria.end_intdung_remhero>();
	/// <summary>
	/// Last successful end-game reply; it must be set before the end frame loads so AfterEndGame
	/// can fill it in.
	/// </summary>
	private sysaria.end_intdung_resp endgameAck;

	public static GameManager Instance;
	
	#region LocalUsedData for testing
	
	/// <summary>
	/// Set by FireOn and cleared by FireOff for non-AI players; while true, Update calls FireOn
	/// again whenever the animator's fireInt is 0, so holding fire keeps shooting.
	/// </summary>
	private bool isMainSkillPressed = false;
	
	float flStartFireTime = 0.0f;
	#endregion
	
	/// <summary>
	/// Forwards to the team manager, so switching heroes there changes what every method here acts
	/// on.
	/// </summary>
	public RunPlayerController curPlayer
	{
		set { playerTeam.curPlayer = value; }
		get { return playerTeam.curPlayer; }
	}
	
	public bool IsMainSkillPressed
	{
		get { return isMainSkillPressed; }
		set { isMainSkillPressed = value; }
	}
	
	#region CopyData
	[HideInInspector]
	public int copyId;
	[HideInInspector]
	public bool bossGenerated = false;
	[HideInInspector]
	public int getPassItemNum;
	[HideInInspector]
	public int getAwardItemNum;
	[HideInInspector]
	public float curDistance;
	[HideInInspector]
	public int killedEnemy;
	[HideInInspector]
	public int copyUsedTime;
	[HideInInspector]
	public int copyNeedTime;
	[HideInInspector]
	public int copyStartTime;
	/// <summary>
	/// Win-condition type for the current star, matched in CheckPass: 1 kills, 2 boss dead, 3
	/// distance, 4 elapsed seconds, 5 pass items.
	/// </summary>
	[HideInInspector]
	public int copyPassNeed;
	/// <summary>
	/// Start fills copyCompleteKill, copyCompleteTime, copyCompletePassItemId and copyCompleteDis
	/// from the same copyCompletePram1 entry; CheckPass compares against whichever one matches
	/// copyPassNeed.
	/// </summary>
	[HideInInspector]
	public int copyCompleteKill;
	[HideInInspector]
	public int copyCompleteTime;
	[HideInInspector]
	public int copyCompletePassItem;
	[HideInInspector]
	public int copyCompletePassItemId;
	[HideInInspector]
	public int copyCompleteDis;
	public bool bossMode = false;
	public bool QTEMode = false;
	[HideInInspector]
	public bool bossDead = false;
	[HideInInspector]
	public bool isWin = false;
	#endregion
	[HideInInspector]
	public int myCurrentDialogID;
	
	public int gAwardItemNum = 0;
	
	/// <summary>
	/// Int flag where 1 means endless; it is set in Awake from CopyInfo and tested as == 1
	/// throughout.
	/// </summary>
	public int isEndlessMode = 0;
	/// <summary>
	/// In endless mode a reward scene never starts a boss, wins by distance against
	/// raceToCreatRoad, and accepts float touches across the full screen.
	/// </summary>
	public bool isRewardScene = false;

	public GameManagerEvent _event = new GameManagerEvent();

	public int isPVPMode = 0;
    public bool isQTECameraAnim = false;

#region 无限模式
	public bool startDashChecked = false;
#endregion

	//pvp
	public PvPMonoManager _pvpMonoManager = null;
	/// <summary>
	/// Both are summed over the living heroes in GetGameEndInfo.
	/// </summary>
	public int remaindPlayers = 0;
	public int playersHealthPercent = 0;

	public bool GotGameEndInfo = false;

	/// <summary>
	/// CheckStartBossWarn fires once the player's x passes bossRoadStartX, but only after
	/// firstBossRoadStarted is true; showedBossWarn makes this one-shot until EndlessStart clears
	/// it.
	/// </summary>
	public float bossRoadStartX;
	public bool firstBossRoadStarted = false;
	private bool showedBossWarn = false;
	public bool isFireNow = false;
	public bool endDash = false;

	/// <summary>
	/// Holds the item list across the possible reconnect between Req_EndGame and
	/// OnConnect2Server_EndGame.
	/// </summary>
	private List<sysaria.end_intdung_itemcollect> _tmpSendList;
	public bool show321 = false;
	private bool addedDisScore = false;

	public float endlessBossKillTime = 0;
	public int curCoinNum = 0;

	/// <summary>
	/// Per-run operation counters, zeroed by ClearOperationData in Start and packed into
	/// myGameopaccum by LoadOpaData.
	/// </summary>
	public int jumpNums = 0;
	public int floatNums = 0;
	public float floatTime = 0;
	public int shotNums = 0;
	public float shotTime = 0;
	public int skillNums = 0;
	public int sucSkillNums = 0;
	public int changeHeroNums = 0;
	public int sucChangeHeroNums = 0;

	/// <summary>
	/// Null until LoadOpaData runs; both the win and the failure requests send it.
	/// </summary>
	public sysaria.game_proper_cacul_item myGameopaccum = null; 

	public bool bulletOn = true;
	
	/// <summary>
	/// Looks up the object named "Scene" on first use; if none exists, GameObject.Find returns null
	/// and GetComponent throws.
	/// </summary>
	public MyScene myScene
	{
		get
		{
			if(_myScene==null)
			{
				_myScene = GameObject.Find("Scene").GetComponent<MyScene>();
			}
			return _myScene;
		}
	}

	/// <summary>
	/// Unlike myScene, this always re-queries, so RealStart picks up the Scene object present once
	/// loading is done.
	/// </summary>
	private void ReFindBattleParam()
	{
		_myScene = GameObject.Find("Scene").GetComponent<MyScene>();
	}

	/// <summary>
	/// Counts kills per monster id; the first kill of an id inserts it with count 1.
	/// </summary>
	public void AddKillMonDic(int id)
	{
		if(killedmonsterdic.ContainsKey(id))
		{
			killedmonsterdic[id]+=1;
		}else{
			killedmonsterdic.Add(id,1);
		}
	}
	public List<GameObject> monsterList = new List<GameObject>();

	public Dictionary<int,int> killedmonsterdic = new Dictionary<int, int>();
	
	/// <summary>
	/// Order matters here: endless auto-use items are sent first, the tables are loaded, then self
	/// is set before the team is set up and its events are hooked.
	/// </summary>
	void Awake ()
	{
		Debug.LogWarning("<color=orange>[Warning]</color>---GameManager Awake~~~~~~~~~~~~");

		if(CopyInfo.Instance().isEndlessMode)
		{
			isEndlessMode = 1;
			UnlimitedModeMgr.Instance.CheckEndlessAutoUseItem();
			UnlimitedModeMgr.Instance.SendUseEndlessItem();
		}
		IconSet.Instance().ClearAllSprite();
		state = GameState.start;
		bulletOn = true;
		Application.targetFrameRate = targetFrame;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Tables load only when their dictionaries are empty, so later scene loads reuse the data
		// already loaded.
		if (Hero.dic.Count == 0) {
			Hero.load ();
		}
		if (SkillAI.dic.Count == 0) {
			SkillAI.load ();
		}
		self = this;
		playerTeam.OnAwake (_defaultPlayerList);
		// Both handlers are removed in OnDestroy; removing with a new delegate works because
		// delegates compare equal by target and method.
		playerTeam._event._eventOnAllDie += new HeroTeamMgrBase.HerosTeamEvent.OnAllDie(_event__eventOnAllDie);
		playerTeam._event._eventOnHeroDie += new HeroTeamMgrBase.HerosTeamEvent.OnHeroDie (_event__eventOnHeroDie);

		Instance = this;

		if(CopyInfo.Instance().isPVPMode)
		{
			isPVPMode = 1;
			// _pvpMonoManager must be assigned in the scene for PvP, otherwise this line throws.
			_pvpMonoManager.gameObject.SetActive(true);
		}

		ActionManager.Instance.CleanCD();
	}

	/// <summary>
	/// Removes itself first so it runs at most once per subscription. In endless mode with an
	/// auto-use dash item it pauses and offers the end dash; otherwise it ends the run as a loss.
	/// </summary>
	void _event__eventOnAllDie ()
	{
		playerTeam._event._eventOnAllDie -= new HeroTeamMgrBase.HerosTeamEvent.OnAllDie(_event__eventOnAllDie);

		if(CheckEndDash() && isEndlessMode == 1)
		{
			ShowEndDash();
		}
		else
		{
			AllDaad();
		}
	}

	/// <summary>
	/// Endless mode scores distance, spends items, packs the counters and sends the endless end
	/// request, then signals failure. Normal mode signals failure and reports the loss. PvP mode
	/// only changes the state, the cooldowns and the buttons.
	/// </summary>
	public void AllDaad()
	{
		state = GameState.gameover;
		ActionManager.Instance.CleanCD();

		PublicHolder.Instance.GlobalData.EnableBtn();

		if (isEndlessMode == 1) {
			UnlimitedModeMgr.Instance.AddDisScore();
			UnlimitedModeMgr.Instance.SendUseEndlessItem ();
			LoadOpaData();
			CopyInfo.Instance ().AddCurrentLevelInfo ();
			CopyInfo.Instance ().EndEndlessReq ();

			playerTeam._event._eventOnAllDie -= new HeroTeamMgrBase.HerosTeamEvent.OnAllDie(_event__eventOnAllDie);

			_event.OnGameEndAct(false);
		} else if (isPVPMode != 1) {
			_event.OnGameEndAct(false);

			// LoadOpaData must run before ShowGameLoseFrame, because the failure request it
			// triggers sends myGameopaccum.
			LoadOpaData();
			ShowGameLoseFrame ();
		}
	}

	/// <summary>
	/// A hero dying ends the current player's fire and raises the release-fire event, so the input
	/// state does not stay in firing.
	/// </summary>
	void _event__eventOnHeroDie (RunPlayerController hero)
	{
		FireOff (playerTeam.curPlayer);
		ReleaseFire ();
	}
	
	/// <summary>
	/// Unhooks from the team's events so they no longer call back into this destroyed component.
	/// </summary>
	void OnDestroy()
	{
		if (playerTeam != null) {
			playerTeam._event._eventOnAllDie -= new HeroTeamMgrBase.HerosTeamEvent.OnAllDie(_event__eventOnAllDie);
			playerTeam._event._eventOnHeroDie -= new HeroTeamMgrBase.HerosTeamEvent.OnHeroDie (_event__eventOnHeroDie);
		}
	}

	void Start ()
	{
		MyScene.self.MyStart ();

		if (isEndlessMode == 1) {
			EndlessStart ();
			state = GameState.start;

		} else {
			// Config arrays are indexed by star minus one: star 2 reads element [1], and star 0
			// would give index -1 and throw IndexOutOfRangeException.
			copyId = CopyInfo.Instance ().currentDungeonID;

			copyPassNeed = CopyConfig.dic [copyId].copyCompleteType [CopyInfo.Instance ().currentDungeonStar - 1];
			copyCompleteKill = CopyConfig.dic [copyId].copyCompletePram1 [CopyInfo.Instance ().currentDungeonStar - 1];
			copyCompleteTime = CopyConfig.dic [copyId].copyCompletePram1 [CopyInfo.Instance ().currentDungeonStar - 1];
			copyCompletePassItem = CopyConfig.dic [copyId].copyCompletePram2 [CopyInfo.Instance ().currentDungeonStar - 1];
			copyCompletePassItemId = CopyConfig.dic [copyId].copyCompletePram1 [CopyInfo.Instance ().currentDungeonStar - 1];
			copyNeedTime = (int)CopyConfig.dic [copyId].copyTime [CopyInfo.Instance ().currentDungeonStar - 1];
			copyCompleteDis = CopyConfig.dic [copyId].copyCompletePram1 [CopyInfo.Instance ().currentDungeonStar - 1];
		}
		// Whole seconds of Time.time; Update subtracts this to get copyUsedTime, and because
		// Time.time stops while timeScale is 0, pauses are not counted.
		copyStartTime = (int)Time.time;
Debug.LogWarning("the copy id is " + copyId);
		QTEMode = false;
		playerTeam.ReplacePosition = startPosition.position;

		playerTeam.OnStart ();
		gAwardItemNum = 0;
		MonsterConfig.load ();
		// reset killEnemy and killBoss
		PublicHolder.Instance.GlobalData.killEnemyIDList.Clear ();
		PublicHolder.Instance.GlobalData.killQTEBossIDlist.Clear ();
		PublicHolder.Instance.GlobalData.killBossIDList.Clear();

		PublicHolder.Instance.GlobalData.EnableBtn();
		// Removing before adding keeps RealStart subscribed only once, even if Start runs again.
		GlobalDelegate.Instacne().On_Loading_Real_Finish_Event -= RealStart;
		GlobalDelegate.Instacne().On_Loading_Real_Finish_Event += this.RealStart;
		ClearOperationData ();
		Debug.Log ("AddRealStart");
	}

	private void HideLoading()
	{
		IFrame frame = CommonUIManager.Instance.GetFrame (ID_FRAME.ID_LOADINGFRAME);

		if (null != frame)
		{
			LoadingFrame loadingFrame = frame as LoadingFrame;

			loadingFrame.RealLoadingFinish ();
		}
	}
	
	
	
	/// <summary>
	/// Runs once when loading finishes. It unhooks itself and sets state to run, which enables boss
	/// and pass checks in Update. It then shows the battle frame and either a story dialog or the
	/// countdown, which pauses time.
	/// </summary>
	public void RealStart ()
	{
		ReFindBattleParam();
		GlobalDelegate.Instacne().On_Loading_Real_Finish_Event -= RealStart;
		state = GameState.run;
		SetTarget ();
		CheckStory ();
		CheckBGM();
	}

	/// <summary>
	/// Raises the start-control event only if something has subscribed.
	/// </summary>
	public void RealStartPlayerCanControl()
	{
		if (GlobalDelegate.Instacne().On_StartGame_StartControl != null)
		{
			GlobalDelegate.Instacne().On_StartGame_StartControl();
		}
	}
	
	/// <summary>
	/// Resets the boss, pass and bullet flags and the distance so a new endless segment starts
	/// clean; copyId becomes the endless config id used with UnlimitedModeConfig.dic.
	/// </summary>
	public void EndlessStart ()
	{
		copyId = UnlimitedModeMgr.Instance.UnlimitedModeConfigId;
		QTEMode = false;
		isNeedCheckPass = true;
		curDistance = 0;
		bossMode = false;
		bossDead = false;
		firstBossRoadStarted = false;
		showedBossWarn = false;
		bossGenerated = false;
		UnlimitedModeMgr.Instance.endlessCurDis = 0;
		bulletOn = true;
	}

	#region gamemanager update
	/// <summary>
	/// Cleared once a win condition is met so CheckPass stops running; only EndlessStart sets it
	/// back to true.
	/// </summary>
	private bool isNeedCheckPass = true;
	void Update ()
	{
		// After the boss dies, the player stops moving once 20% past the right edge of the view
		// (viewport x above 1.2).
		if (!isQTECameraAnim && bossMode && bossDead)
		{
			Vector3 v = Camera.main.WorldToViewportPoint(playerTeam.curPlayer.transform.position);
			if (v.x > 1.2f)
			{
				playerTeam.curPlayer.EnableMove( false, false );
			}
		}

		copyUsedTime = (int)Time.time - copyStartTime;

		// Distance is the x offset from the start point: the endless start position in endless
		// mode, startPosition otherwise.
		if (isEndlessMode == 1) {
			curDistance = curPlayer.transform.position.x - UnlimitedModeMgr.Instance._tmpStartPos.x;
				} else {
						curDistance = curPlayer.transform.position.x - startPosition.position.x;

				}
		
			
		if (GlobalDelegate.Instacne().Run_Time_Event != null) {
			GlobalDelegate.Instacne().Run_Time_Event();
				}

		if(GlobalDelegate.Instacne().Change_Time_Event != null)
		{
			// Passes the remaining seconds; with copyNeedTime 120 and copyUsedTime 30 listeners
			// receive 90, and the value goes negative after time runs out.
			GlobalDelegate.Instacne().Change_Time_Event(copyNeedTime - copyUsedTime);
		}
			
		if (GlobalDelegate.Instacne().Run_Distance_Event != null) {
			GlobalDelegate.Instacne ().Run_Distance_Event ();
				}
				
		// Boss and pass checks run only while state is run and never in PvP.
		if(self.state == GameState.run)
		{
			if(isPVPMode != 1)
			{
				CheckStartBoss ();
				CheckStartBossWarn();
				if (isNeedCheckPass) {
						CheckPass ();
				}
			}
		}
		
		// W or joystick button 2 jumps, Space or joystick button 1 fires, and Z uses skill 2; all
		// are ignored while the current hero is dead.
		if (playerTeam.curPlayer.IsDeath== false) {
			if (Input.GetKeyDown (KeyCode.W) || Input.GetKeyDown(KeyCode.Joystick1Button2)) {
				JumpPress ();
				PressJump ();
			}
			if (Input.GetKeyUp (KeyCode.W) || Input.GetKeyUp(KeyCode.Joystick1Button2)) {
				JumpRelease ();
				ReleaseJump ();
			}
			if (Input.GetKeyDown (KeyCode.Space) || Input.GetKeyDown(KeyCode.Joystick1Button1)) {
				FireOn ();
				PressFire ();
				isFireNow = true;
			}
			if (Input.GetKeyUp (KeyCode.Space) || Input.GetKeyUp(KeyCode.Joystick1Button1)) {
				isFireNow = false;
				ReleaseFire ();
			}
			if (Input.GetKeyDown (KeyCode.Z)) {
				ClickSkill2 ();
			}
		}

		if (isMainSkillPressed && playerTeam.curPlayer != null && playerTeam.curPlayer.shootController.animator.GetInteger ("fireInt") == 0) {
			FireOn ();
		}

		FloatingMove ();
		
		// GameEnd clears isWin, except on its endless early return, where isWin stays set and the
		// end is retried next frame.
		if (isWin) {
			GameEnd ();
				}
		
		if (isEndlessMode == 1) {
			UnlimitedModeMgr.Instance.UpdateShowScore ();
				} else {
					if(GlobalDelegate.Instacne().On_Endless_Coin_Change_Event != null)
					{
						GlobalDelegate.Instacne().On_Endless_Coin_Change_Event();
					}
				}
	}
	#endregion

	/// <summary>
	/// Saves the current time scale so CancelPause can restore it.
	/// </summary>
	public void GamePause()
	{
		lastTimeScale = Time.timeScale;
		Time.timeScale = 0.0f;
		state = GameState.pause;
	}

	/// <summary>
	/// Restores the saved scale and sets state to run, whatever the state was before the pause.
	/// </summary>
	public void CancelPause()
	{
		Time.timeScale = lastTimeScale;
		state = GameState.run;
	}
	
	/// <summary>
	/// Endless mode ends only once the player can enter the exit state, then records the reward
	/// level or clears monsters. Normal mode collects and sends results here only when not in boss
	/// mode.
	/// </summary>
	public void GameEnd()
	{
		if (isEndlessMode == 1) {
			if(self.curPlayer.CanEnterStage(true))
			{
				self.curPlayer.ChangeState(RunPlayerController.States.EndlessExit);
			}
			else
			{
				return;
			}

			if(isRewardScene)
			{
				CopyInfo.Instance ().AddCurrentLevelInfo ();
			}
			else
			{
				ClearMonster();
			}
		} else {
			if(!bossMode)
			{
				GetGameEndInfo ();
			}
			ActionManager.Instance.CleanCD();
		}

		GCCollect ();
		isWin = false;
		state = GameState.gameover;
	}

	/// <summary>
	/// For each hero with health above zero, it counts the hero, adds its health percentage
	/// truncated to int, and records id, health, attack and defense for the server. Then it starts
	/// the end-game request.
	/// </summary>
	public void GetGameEndInfo()
	{
		Debug.Log ("GetGameEndInfo");
		GotGameEndInfo = true;
		remainnHeroList.Clear();
		for (int i=0; i<playerTeam.curPlayers.Length; i++) {
			if(playerTeam.curPlayers[i].myRunhealth.curHealth > 0)
			{
				remaindPlayers++;
				playersHealthPercent += (int)(playerTeam.curPlayers[i].myRunhealth.curHealth / playerTeam.curPlayers[i].myRunhealth.totalHealth * 100);

				sysaria.end_intdung_remhero rmHero = new sysaria.end_intdung_remhero();
				rmHero.remhero = (uint)heroInfoDic[playerTeam.curPlayers[i].name];
				rmHero.remhp =(uint) playerTeam.curPlayers[i].myRunhealth.curHealth;
				rmHero.attack = (uint)HeroInfo.Instance().heroProperDic[heroInfoDic[playerTeam.curPlayers[i].name]].attack;
				rmHero.defense = (uint)HeroInfo.Instance().heroProperDic[heroInfoDic[playerTeam.curPlayers[i].name]].defense;
				remainnHeroList.Add(rmHero);
				
			}
		}

		StartGameEnd ();
	}
	
	/// <summary>
	/// Turns on boss mode once. Endless mode uses distance past bossStartX, skipped in reward
	/// scenes. Normal mode uses the star's boss type: 1 kills, 2 distance, 3 seconds, 4 pass items
	/// against copyBOSSPram2; types 0 or below never start a boss.
	/// </summary>
	public void CheckStartBoss()
	{
		if (!bossMode) {
						if (isEndlessMode == 1) {
								if (isRewardScene) {
										return;
								} else if (curDistance > UnlimitedModeConfig.dic [copyId].bossStartX) {
										bossMode = true;
								}
						} else {
								if (CopyConfig.dic [copyId].copyBOSSType [CopyInfo.Instance ().currentDungeonStar - 1] > 0) {
										switch (CopyConfig.dic [copyId].copyBOSSType [CopyInfo.Instance ().currentDungeonStar - 1]) {
										case 3:
												// Comparisons are strict: with type 3 and a
												// parameter of 60, the boss starts at 61 seconds,
												// not 60.
												if (copyUsedTime > CopyConfig.dic [copyId].copyBOSSPram1 [CopyInfo.Instance ().currentDungeonStar - 1]) {
														bossMode = true;
												}
												break;
										case 2:
												if (curDistance > CopyConfig.dic [copyId].copyBOSSPram1 [CopyInfo.Instance ().currentDungeonStar - 1]) {
														bossMode = true;
												}
												break;
										case 1:
												if (killedEnemy > CopyConfig.dic [copyId].copyBOSSPram1 [CopyInfo.Instance ().currentDungeonStar - 1]) {
														bossMode = true;
												}
												break;
										case 4:
												if (getPassItemNum > CopyConfig.dic [copyId].copyBOSSPram2 [CopyInfo.Instance ().currentDungeonStar - 1]) {
														bossMode = true;
												}
												break;
										}
										
								}
						}
				}
	}	

	/// <summary>
	/// Shows the boss warning once, when the player crosses bossRoadStartX in boss mode. In endless
	/// mode it also records distance score at that moment, and keeps endlessCurDis updated each
	/// running frame until the warning appears.
	/// </summary>
	public void CheckStartBossWarn()
	{
		if (bossMode && firstBossRoadStarted && !showedBossWarn) {
			
						Vector3 player_pos = curPlayer.transform.position;
						if (player_pos.x > bossRoadStartX) {
				if(isEndlessMode == 1)
				{
					UnlimitedModeMgr.Instance.endlessCurDis = curPlayer.transform.position.x - UnlimitedModeMgr.Instance._tmpStartPos.x;
					UnlimitedModeMgr.Instance.AddDisScore();
				}
								showedBossWarn = true;
								_event.OnEnterBossModeEvent ();
								ShowBossWarn();
			}
		}

		if(isEndlessMode == 1)
		{
			if (!showedBossWarn) {
				if(isRewardScene == false)
				{
					if (self.state == GameState.run)
					{
						UnlimitedModeMgr.Instance.endlessCurDis = curPlayer.transform.position.x - UnlimitedModeMgr.Instance._tmpStartPos.x;
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets isWin and stops further checks once the goal is met. Unlike the boss checks these use
	/// &gt;=, so copyPassNeed 1 with copyCompleteKill 30 wins on the 30th kill.
	/// </summary>
	public void CheckPass ()
	{
		if (isEndlessMode == 1) {
			if(isRewardScene)
			{
				if(curDistance > UnlimitedModeConfig.dic[copyId].raceToCreatRoad)
				{
					isWin = true;
					isNeedCheckPass = false;
				}
			}
			else
			{
				if(bossDead)
				{
					isWin = true;
					isNeedCheckPass = false;
				}
			}
		} else {
		switch (copyPassNeed) {
		case 1:
			if (killedEnemy >= copyCompleteKill) {
				isWin = true;
				isNeedCheckPass = false;
			}
				break;
			case 2:
			if (bossDead) {
				isWin = true;
				isNeedCheckPass = false;
			}
				break;
			case 3:
				if (curDistance >= copyCompleteDis) {
					isWin = true;
					isNeedCheckPass = false;
				}
				break;
			case 4:
				if (copyUsedTime >= copyCompleteTime) {
					isWin = true;
					isNeedCheckPass = false;
				}
				break;
		case 5:
				if (getPassItemNum >= copyCompletePassItem) {
					isWin = true;
					isNeedCheckPass = false;
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Float-touch areas, sized from Screen when the component is constructed: the left half of the
	/// screen normally, the whole screen in endless reward scenes.
	/// </summary>
	private Rect _touchRect_Normal = new Rect(0, 0, Screen.width/2, Screen.height);
	private Rect _touchRect_EndlessReward = new Rect(0, 0, Screen.width, Screen.height);

	public float _fSpeedPerWhenFire = 0.6f;
	private float lastTimeScale = 1.0f;
	public float touchArg = 2;
	bool isFirstFloat = true;
	Vector2 lastTouchP = new Vector2(0,0);
	Vector2 curTouchP = new Vector2(0,0);
	/// <summary>
	/// Only while the hero floats (floatInt 1). The first touch inside the area sets a baseline,
	/// and each frame the hero moves by the vertical world-space change times touchArg. For
	/// example, a finger rising 0.5 world units with touchArg 2 moves the hero up 1. With no touch
	/// in the area the baseline is reset.
	/// </summary>
	private void FloatingMove()
	{
		Rect rect = _touchRect_Normal;

		if (isEndlessMode == 1 && isRewardScene)
		{
			rect = _touchRect_EndlessReward;
		}

		if(playerTeam.curPlayer.floatInt == 1)
		{
			if(Input.touchCount > 0)
			{
				for(int i = 0 ; i < Input.touchCount ; i++)
				{
					// Touch y is flipped because touch positions start at the bottom-left while
					// this check treats the rect as starting at the top.
					if(rect.Contains(new Vector2(Input.touches[i].position.x , Screen.height - Input.touches[i].position.y)))
					{
						if(isFirstFloat == true)
						{
							lastTouchP = Input.touches[i].position;
							isFirstFloat = false;
						}
						
						// Depth from the camera to the hero's plane, so ScreenToWorldPoint maps
						// touches onto the plane the hero moves in.
						float targetZ = playerTeam.curPlayer.transform.position.z - Camera.main.transform.position.z;
						
						// Both points share the current touch x, so only the vertical change turns
						// into movement.
						Vector3 lastTouchWorldP = Camera.main.ScreenToWorldPoint(new Vector3(Input.touches[i].position.x, lastTouchP.y,targetZ));
						Vector3 curTouchWorldP = Camera.main.ScreenToWorldPoint(new Vector3(Input.touches[i].position.x, Input.touches[i].position.y,targetZ));
						
						playerTeam.curPlayer.Move (new Vector3(0, (curTouchWorldP.y - lastTouchWorldP.y) * touchArg, 0));
						
						lastTouchP = Input.touches[i].position;
						return;
					}
				}
				
				isFirstFloat = true;
			}
			else
			{
				isFirstFloat = true;
			}
		}
		else
		{
			isFirstFloat = true;
		}
	}
	
	public void JumpPress ()
	{
		// DontRequireReceiver means nothing fails if no component on the hero handles this
		// message.
		playerTeam.curPlayer.SendMessage ("JumpPress", SendMessageOptions.DontRequireReceiver);
	}
	
	public void JumpRelease ()
	{
		playerTeam.curPlayer.SendMessage ("JumpRelease", SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// The animator's isUp value when firing began; FireOff compares against it.
	/// </summary>
	private float lastIsUp = 0;	
	/// <summary>
	/// Marks fire as pressed even while buttons are locked, so Update's auto-refire keeps trying
	/// until FireOff clears the flag.
	/// </summary>
	public void FireOn ()
	{
		isMainSkillPressed = true;
		if (PublicHolder.Instance.GlobalData.isBtnNotWork) {
			return;
		}
		
		playerTeam.curPlayer.shootController.IsCanFire = true;
		playerTeam.curPlayer.shootController.ClickSkill1 ();
		flStartFireTime = Time.realtimeSinceStartup;

		lastIsUp = playerTeam.curPlayer.animator.GetInteger ("isUp");
	}
	
	/// <summary>
	/// PvP AI players skip the pressed flag and the button lock. After ending skill 1, firing is
	/// blocked when the player is not floating, within 1 unit of the floor, and either has isUp -1
	/// or an isUp other than 1 that differs from the value at fire start.
	/// </summary>
	public void FireOff (RunPlayerController player)
	{
		if (!player.isPVPAI) {
			isMainSkillPressed = false;
		
			if (PublicHolder.Instance.GlobalData.isBtnNotWork) {
					return;
				}
		}

		int isUp = player.animator.GetInteger ("isUp");
		int floatInt = player.animator.GetInteger ("floatInt");

		player.shootController.EndofSkill1 ();
		if (floatInt != 1 && isUp == -1 && CheckPlayer2Ground(player) < 1f) {
			player.shootController.CanNotFire ();
		}
		else if (floatInt != 1 && isUp != 1 && isUp != lastIsUp && CheckPlayer2Ground(player) < 1f) {
			player.shootController.CanNotFire();
		}
	}
	
	public void PressJump ()
	{
		if (GlobalDelegate.Instacne().PressJump_Event != null) {
			GlobalDelegate.Instacne().PressJump_Event();
		}
	}
	
	public void ReleaseJump ()
	{
		if (GlobalDelegate.Instacne().ReleaseJump_Event != null) {
			GlobalDelegate.Instacne().ReleaseJump_Event();
		}
	}
	
	public void PressFire ()
	{
		if (GlobalDelegate.Instacne().PressFire_Event != null) {
			GlobalDelegate.Instacne().PressFire_Event();
		}
	}
	
	public void ReleaseFire ()
	{
		if (GlobalDelegate.Instacne().ReleaseFire_Event != null) {
			GlobalDelegate.Instacne().ReleaseFire_Event();
		}
	}
	
	#region for anim state
	private void RestoreAnimatorInfo (Animator _animator)
	{
	}
	#endregion
	
	
	#region For Fire
	/// <summary>
	/// Casts downward up to 999 units against the Floor layer only and returns the first hit's
	/// distance; with no hit it returns 999, so the "&lt; 1" checks in FireOff fail.
	/// </summary>
	private float CheckPlayer2Ground (RunPlayerController player)
	{
			int layerMask = 1 << (LayerMask.NameToLayer ("Floor"));
			RaycastHit[] hitObj = Physics.RaycastAll (player.transform.position, new Vector3 (0, -1, 0), 999f, layerMask);
			if (hitObj.Length > 0) {
				return hitObj[0].distance;
			} else {
				return 999f;
			}
		
	}
	#endregion
	
	#region for bg music
	/// <summary>
	/// PvP picks its track from define entry 62 by the scene index, normal dungeons use the copy's
	/// music, and endless mode plays nothing here.
	/// </summary>
	private void CheckBGM ()
	{
		if (isPVPMode == 1) {
			int mscRandom = (int)GameDefine.dic [62].defineNum [myScene.PVPScenIDIndex];
			AudioManager.instance.PlayMusic (mscRandom, 0);
		} else if (isEndlessMode != 1) {
			int copyId = CopyInfo.Instance ().currentDungeonID;
			if (!CopyConfig.dic.ContainsKey (copyId))
				return;
			AudioManager.instance.PlayMusic (CopyConfig.dic [copyId].copyMusciId, 0);
		}
	}
	#endregion
	
	#region for check story
	/// <summary>
	/// Cleared copies, endless and PvP go straight to the countdown. Otherwise a configured begin
	/// story opens the dialog, with myCurrentDialogID set first because OnCheckStory reads it.
	/// </summary>
	private void CheckStory ()
	{
		if ((CopyInfo.Instance ().copyInfoDic.ContainsKey (copyId)
			&& CopyInfo.Instance ().copyInfoDic [copyId].isCleared) || isEndlessMode == 1 || isPVPMode == 1) {
			Show321 ();
		} else if (CopyConfig.dic.ContainsKey (copyId)) {
			if (CopyConfig.dic [copyId].copyIsBegianStory > 0) {
				myCurrentDialogID = CopyConfig.dic [copyId].copyBegianStoryId;
				CommonUIManager.Instance.ShowUI (ID_FRAME.ID_DIALOG, OnCheckStory,false);
			} else {
				Show321 ();
				return;
			}
		} else {
			Show321 ();
			return;
		}
	}
	
	public void CheckBossStory()
	{
		if (CopyConfig.dic.ContainsKey (copyId)) {
			if (CopyConfig.dic [copyId].copyIsBOSSStory > 0) {
				myCurrentDialogID = CopyConfig.dic[copyId].copyBOSSStoryId;
				CommonUIManager.Instance.ShowUI(ID_FRAME.ID_DIALOG , OnCheckStory,false);
			}
		}
	}

	/// <summary>
	/// ShowUI calls AfterShowBossWarn once the pause frame is available, and that callback triggers
	/// the warning on it.
	/// </summary>
	private void ShowBossWarn()
	{
		CommonUIManager.Instance.ShowUI (ID_FRAME.ID_PAUSE, AfterShowBossWarn,false);
	}

	private void AfterShowBossWarn()
	{
		IFrame frame = CommonUIManager.Instance.GetFrame (ID_FRAME.ID_PAUSE);

		if (null != frame) {
			PauseFrame pauseFrame = frame as PauseFrame;
			pauseFrame.ShowBossWarn();
		}
	}
	
	private void CheckGameEndStory ()
	{
		if (CopyConfig.dic.ContainsKey (copyId)) {
			if (CopyConfig.dic [copyId].copyIsEndStory > 0) {
				myCurrentDialogID = CopyConfig.dic [copyId].copyEndStoryId;
				CommonUIManager.Instance.ShowUI (ID_FRAME.ID_DIALOG,OnCheckStory,false);
			}
		}
	}

	/// <summary>
	/// True when any owned item with itemID 3 is set to auto-use and has a count above zero.
	/// </summary>
	private bool CheckEndDash()
	{
		foreach(playerItemInfo item in PlayerInfo.Instance().playerItemsDic.Values)
		{
			if(item.itemID == 3)
			{
				if(item.isAutoUse == true)
				{
					if(item.itemCount > 0)
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Pauses time and raises endDash before showing the end-dash UI on the battle frame.
	/// </summary>
	private void ShowEndDash()
	{
		GamePause ();
		BattleFrame battleFrame = (BattleFrame)CommonUIManager.Instance.GetFrame (ID_FRAME.ID_BATTLEFRAME);
		endDash = true;
		battleFrame.ShowEndDashUI ();
	}
	
	/// <summary>
	/// PvE pauses time and routes through the pause frame's pause click; PvP shows the countdown
	/// without pausing time.
	/// </summary>
	private void Show321 ()
	{
		Debug.LogWarning ("<color=orange>[Warning]</color>---Show321!!!!!!!");
		CommonUIManager.Instance.ShowUI (ID_FRAME.ID_PAUSE, null,false);
		show321 = true;
		if (isPVPMode == 0) {
			GamePause ();
			PauseFrame.Instance.OnClickPause ();
		} else {
			PauseFrame.Instance.Show321 ();
		}
	}

	/// <summary>
	/// Opens whichever dialog id the caller stored in myCurrentDialogID before showing the frame.
	/// </summary>
	private void OnCheckStory ()
	{
		IFrame frame = CommonUIManager.Instance.GetFrame (ID_FRAME.ID_DIALOG);
		
		if (null != frame) {
			DialogFrame dialogframe = frame as DialogFrame;
			
			dialogframe.InitDialog (myCurrentDialogID ,null);
		}
	}
	#endregion
	
	/// <summary>
	/// Hides all other UI before showing the battle frame; any exception is only logged, so the run
	/// continues without a battle frame.
	/// </summary>
	private void SetTarget ()
	{
		try{
			Debug.Log("<color=orange>[显示BattleFrame之前先把不相关的全隐藏掉]</color>");
			CommonUIManager.Instance.HideAll(true);
			CommonUIManager.Instance.ShowUI (ID_FRAME.ID_BATTLEFRAME, AfterLoadBattleFrame,false);
		}catch(Exception e)
		{
			Debug.LogError("<color=red>[Warning]</color>---" + e.Message);
		}
	}

	private void AfterLoadBattleFrame()
	{
		IFrame frame = CommonUIManager.Instance.GetFrame (ID_FRAME.ID_BATTLEFRAME);
		
		if (null != frame) {
			BattleFrame battleframe = frame as BattleFrame;

			// PvP takes priority over endless, and either mode is recognised from CopyInfo or from
			// this manager's own flag.
			if (CopyInfo.Instance().isPVPMode || self.isPVPMode == 1)
			{
				battleframe.InitPVPBattleFrame();
			}
			else if (CopyInfo.Instance().isEndlessMode || self.isEndlessMode == 1)
			{
				battleframe.InitEndlessBattleFrame();
			}
			else
			{
				battleframe.InitBattleFrame (copyPassNeed);
			}
		}
	}

	public void ClickSkill2 ()
	{
		if (PublicHolder.Instance.GlobalData.isBtnNotWork) {
			Debug.Log("Btn Is Not Wrok !!!");
			return;
		}
		((GameObject)playerTeam.curPlayer.gameObject).GetComponent<RunPlayerController> ().shootController.ClickSkill2 ();
	}
	
	public void ClickSkill3 ()
	{
		PublicHolder.Instance.GlobalData.DisableBtn ();
	}
	
	public void ClickSkill4 ()
	{
		PublicHolder.Instance.GlobalData.DisableBtn ();
	}
	
	/// <summary>
	/// With no CallbackEvent there is no server session, so the scene reloads directly. Otherwise
	/// the pass items collected are sent as a single entry, after the counters are packed.
	/// </summary>
	private void StartGameEnd ()
	{
		state = GameState.gameover;
		if (null == PublicHolder.Instance.CallbackEvent)
		{
			ObjectPool.Instance().Clear();
			UnityEngine.Application.LoadLevel("game");
			return;
		}
		
		List<sysaria.end_intdung_itemcollect> itemList = new List<sysaria.end_intdung_itemcollect>();
		sysaria.end_intdung_itemcollect pickItem = new sysaria.end_intdung_itemcollect();
		pickItem.itemid = (uint)PublicHolder.Instance.GlobalData.passItemID;
		pickItem.num = (uint)getPassItemNum;
		itemList.Add (pickItem);
		
		LoadOpaData();
		Req_EndGame (itemList);
	}
    #region wind game end proto

	/// <summary>
	/// endItemlist is the items gotted on the task
	/// </summary>
	/// <param name="itemList">Item list.</param>
	private void Req_EndGame (List<sysaria.end_intdung_itemcollect> itemList)
	{
		// Kept for the callback. Without an active heartbeat it reconnects first; otherwise it
		// sends at once.
		_tmpSendList = itemList;
		if (!PublicHolder.Instance.CallbackEvent.isHeartBeat) {
			ClientProvider.ClientAssistant.Instance ().ReconnectServer (OnConnect2Server_EndGame);
		} else {
			OnConnect2Server_EndGame (true);
		}
	}
	

	
	private void OnConnect2Server_EndGame (bool isSuccess)
	{
		if (isSuccess) {
			// Removing before adding keeps exactly one OnEndGame subscription across retries.
			PublicHolder.Instance.NetWorkCallBack.Callback_EndGame_Event -= OnEndGame;
			PublicHolder.Instance.NetWorkCallBack.Callback_EndGame_Event += OnEndGame;
			PublicHolder.Instance.CallbackEvent.isShowWaitCircle = true;
			ClientProvider.ClientAssistant.Instance ().EndGame (
			(uint)PlayerInfo.Instance ().playerId,
			(uint)CopyInfo.Instance ().currentDungeonID,
			(uint)CopyInfo.Instance ().currentDungeonStar,
			PublicHolder.Instance.GlobalData.HeroIDList,
			CopyInfo.Instance ().currentDungeonUUID,
			(uint)killedEnemy,
			remainnHeroList,
			(uint)copyUsedTime,
			(uint)heroInfoDic[curPlayer.name],
			PublicHolder.Instance.GlobalData.killBossIDList,
			PublicHolder.Instance.GlobalData.killEnemyIDList,
			(uint)curDistance,
			_tmpSendList,
			(uint)getAwardItemNum,
			(uint)curCoinNum,
			myGameopaccum,
			true
			);
		} else {
			PublicHolder.Instance.CallbackEvent.ShowNetMessage ("请检查您的网络连接！", 2f);
		}
	}
	
	/// <summary>
	/// Unhooks itself and hides the wait circle. On ret 0 it stores the reply, uses up one attempt
	/// for the copy, makes the hero unhurtable, signals success and opens the end frame, plus a
	/// level-up frame if the server level rose. Other codes show the server message.
	/// </summary>
	private void OnEndGame (bool isSuccess , byte[] _buffer)
	{
		PublicHolder.Instance.NetWorkCallBack.Callback_EndGame_Event -= OnEndGame;
		PublicHolder.Instance.CallbackEvent.isHideWaitCircle = true;
	
		if (!isSuccess)
		{
			return;
		}
		
		System.IO.MemoryStream _ms = new System.IO.MemoryStream(_buffer);
		sysaria.end_intdung_resp _mes = ProtoBuf.Serializer.Deserialize<sysaria.end_intdung_resp>(_ms);
		
		Debug.Log("receive gameend message!");
		
		if (_mes.ret == 0)
		{
			if (endgameAck != null) {
				endgameAck = null;
					}

			// Level is captured before anything else so it can be compared with the level in the
			// reply.
			int level = PlayerInfo.Instance().playerLevel;
			CheckGameEndStory ();
			ClearMonster ();
			// Stored before ShowUI so AfterEndGame can read it when the frame loads.
			endgameAck = _mes;
			CopyInfo.Instance().copyInfoDic[(int)_mes.copyid].currentTimes--;
			playerTeam.curPlayer.EnableHurted(false);
			_event.OnGameEndAct(true);
			CommonUIManager.Instance.ShowUI ( ID_FRAME.ID_GAMEEND , AfterEndGame,false );
			if((int)_mes.level - level > 0)
			{
				PlayerLevelUpManager.Instance.ShowLevelUpFrame((int)_mes.level,level,_mes.lvlupaward,_mes.itemaward);
			}
		}
		else
		{
			Debug.Log("the ret is " + _mes.ret);
			PublicHolder.Instance.CallbackEvent.ShowNetMessage(_mes.ret, 2f);
		}
	}
	
	void AfterEndGame ()
	{
		IFrame frame = CommonUIManager.Instance.GetFrame (ID_FRAME.ID_GAMEEND);
		
		if (null != frame) {
			GameEndFrame gameEndFrame = frame as GameEndFrame;
			if (endgameAck != null) {
				gameEndFrame.SetGameEndInfo (endgameAck);
			}
		}
	}

	/// <summary>
	/// Sends a failure report with no reply handler; if reconnecting fails, nothing is sent.
	/// </summary>
	private void Req_GameFailedEnd()
	{
		if(!PublicHolder.Instance.CallbackEvent.isHeartBeat)
		{
			ClientProvider.ClientAssistant.Instance().ReconnectServer(OnConnect2Server_GameFailedEnd);
		}
		else
		{
			OnConnect2Server_GameFailedEnd(true);
		}
	}

	private void OnConnect2Server_GameFailedEnd(bool isSuccess)
	{
		if(isSuccess)
		{
			ClientProvider.ClientAssistant.Instance().FailedEndGame(
				(uint)PlayerInfo.Instance ().playerId, 
				(uint)CopyInfo.Instance ().currentDungeonID, 
				(uint)CopyInfo.Instance ().currentDungeonStar,
				(uint)copyUsedTime,
				myGameopaccum,
				true
				);
		}
	}

	public void ShowGameLoseFrame()
	{
		Req_GameFailedEnd ();
		CommonUIManager.Instance.ShowUI (ID_FRAME.ID_GAMELOSE, null,false);
	}
    #endregion
	
	private void CancelCameraFollow ()
	{
		CameraFollow scr = GameObject.Find ("Cameras").GetComponent<CameraFollow> ();
		scr.enabled = false;
	}

	/// <summary>
	/// Marks each tracked monster dead and forgets it; the objects themselves are not destroyed
	/// here.
	/// </summary>
	public void ClearMonster()
	{
		for(int i = 0 ; i < monsterList.Count ; i++)
		{
			monsterList[i].GetComponent<Enemy>().myEnemyState = EnemyState.dead;
		}
		monsterList.Clear ();
	}

	/// <summary>
	/// Only acts while running: pauses, opens the pause frame and shows its buttons.
	/// </summary>
	void OnApplicationPause()
	{
		if(state == GameState.run)
		{
			show321 = true;
			GamePause();
			CommonUIManager.Instance.ShowUI (ID_FRAME.ID_PAUSE, null,false);
			PauseFrame pauseFrame = (PauseFrame)CommonUIManager.Instance.GetFrame(ID_FRAME.ID_PAUSE);
			pauseFrame.ShowBt();
		}
	}
	
	/// <summary>
	///  Controller func to UI
	/// </summary>
	public void Restart ()
	{
		// Restores the time scale before reloading, because Time.timeScale carries over across
		// scene loads.
		CancelPause ();
		ObjectPool.Instance().Clear();
		UnityEngine.Application.LoadLevel("game");
	}
	
	/// <summary>
	/// Notifies listeners, empties the global run lists, unpauses, hides the battle frame and loads
	/// the Loading scene with MainFrame as its target.
	/// </summary>
	public void ExitToUI ()
	{
		_event.OnExitToUIEvent();

		PublicHolder.Instance.GlobalData.HeroIDList.Clear ();
		PublicHolder.Instance.GlobalData.killEnemyIDList.Clear ();
		PublicHolder.Instance.GlobalData.killBossIDList.Clear ();
		PublicHolder.Instance.GlobalData.EnableBtn();
		CancelPause ();
		IFrame frame = CommonUIManager.Instance.GetFrame (ID_FRAME.ID_BATTLEFRAME);

		IconSet.Instance().ClearAllSprite();
		CommonUIManager.Instance.CollectGameObject();
		if (null != frame)
		{
			frame.Hide();
		}
		
		PublicHolder.Instance.GlobalData.ST_To_loadScene = "MainFrame";
		ObjectPool.Instance().Clear();
		UnityEngine.Application.LoadLevel("Loading");
	}
	
	public void FireAim (Vector2 inputP)
	{
		curPlayer.RotateYao (inputP);
	}
	
	public void AimReset ()
	{
		curPlayer.AimReset ();
	}
	
	public GameManager GetSelf ()
	{
		return this;
	}

	/// <summary>
	/// The loop ends only if DestroyObject removes the child from this transform at once; otherwise
	/// GetChild(0) returns the same child every time.
	/// </summary>
	public void ClearAllItems()
	{
		while(gameObject.transform.childCount>0)
		{
			ObjectPool.Instance().DestroyObject( gameObject.transform.GetChild(0).gameObject , 0.0f);
		}
	}

	public void GCCollect()
	{
		GC.Collect ();
		SkillLogicManager.Instance ().LogicPool.ClearAll ();
	}

	public void ClearOperationData()
	{
		jumpNums = 0;
		floatNums = 0;
		floatTime = 0;
		shotNums = 0;
		shotTime = 0;
		skillNums = 0;
		sucSkillNums = 0;
		changeHeroNums = 0;
		sucChangeHeroNums = 0;
		myGameopaccum = null;
	}

	/// <summary>
	/// Builds a new record on each call; float times are truncated to whole units by the uint
	/// casts.
	/// </summary>
	public void LoadOpaData()
	{
		myGameopaccum = new sysaria.game_proper_cacul_item ();
		myGameopaccum.jumptimes = (uint)jumpNums;
		Debug.Log ("按跳次数" + myGameopaccum.jumptimes);
		myGameopaccum.floattimes = (uint)floatNums;
		Debug.Log ("浮空次数" + myGameopaccum.floattimes);
		myGameopaccum.faccumtimes = (uint)floatTime;
		Debug.Log ("浮空时间" + myGameopaccum.faccumtimes);
		myGameopaccum.shoottimes = (uint)shotNums;
		Debug.Log ("射击次数" + myGameopaccum.shoottimes);
		myGameopaccum.shaccumtimes = (uint)shotTime;
		Debug.Log ("射击时间" + myGameopaccum.shaccumtimes);
		myGameopaccum.pskilltimes = (uint)skillNums;
		Debug.Log ("按技能次数" + myGameopaccum.pskilltimes);
		myGameopaccum.sucpsktimes = (uint)sucSkillNums;
		Debug.Log ("成功释放技能次数" + myGameopaccum.sucpsktimes);
		myGameopaccum.swherotimes = (uint)changeHeroNums;
		Debug.Log ("切换英雄次数" + myGameopaccum.swherotimes);
		myGameopaccum.sucswhtimes = (uint)sucChangeHeroNums;
		Debug.Log ("成功切换英雄次数" + myGameopaccum.sucswhtimes);
	}


	/// <summary>
	/// Events raised by this manager; each On... method invokes its event only when something has
	/// subscribed.
	/// </summary>
	public class GameManagerEvent
	{
		public delegate void OnGameEnd(bool bSuccess);
		public event OnGameEnd _eventOnGameEnd;
	
		public void OnGameEndAct(bool bSuccess)
		{
			if(_eventOnGameEnd!=null)
			{
				_eventOnGameEnd(bSuccess);
			}
		}
		public delegate void OnEnterBossMode();
		public event OnEnterBossMode _eventOnEnterBossMode;

		public void OnEnterBossModeEvent()
		{
			if(_eventOnEnterBossMode!=null)
			{
				_eventOnEnterBossMode();
			}
		}
		public delegate void OnExitToUI();
		public event OnExitToUI _eventOnExitToUI;
		
		public void OnExitToUIEvent()
		{
			if(_eventOnExitToUI!=null)
			{
				_eventOnExitToUI();
			}
		}
	}
}
