/*
 * Scene component that sets up and runs a PvP match. Awake initializes PvPManager, builds the PvP
 * team from the inspector test team or the arena challenge list, and applies inspector tuning.
 * Start runs the team's OnStart, and Update advances the PvP cooldowns each frame. While enabled,
 * it listens for game start, for either team being wiped out and for the server's end-of-challenge
 * reply, which it turns into a result screen and the PvPManager end event.
 */
using UnityEngine;
using DataFormat;

public class PvPMonoManager : MonoBehaviour
{
	public int[] _testTeam;

	public bool _bUseTestPVPValue;

	public float b_upValue = 1 ;
	public float c_downValue = -1 ;
	public int probX_ab = 20 ;
	public int probY_cab = 50 ;
	public int probZ_ac = 20 ;
	public int probX2_ab = 20 ;
	public int probY2_cab = 50 ;
	public int probZ2_ac = 20 ;

	public float _fPVPPlayerStartInViewPointPosX = 1.2f;
	public float _fPVPPlayerPrepareMoveSpeed = 0.3f;

	void Awake()
	{

		// Init must come first: it creates PlayerTeam, on which OnAwake is then called, and it
		// loads GameDefine values that the test values below may override.
		PvPManager.Instance.Init();

		if (GameManager.self._bIsTestGame)
		{
			Debug.LogWarning("<color=orange>PVP队伍列表使用的是调试队伍！！！！！！！！！！！！！</color>---");
			PvPManager.Instance.PlayerTeam.OnAwake(_testTeam);

		}
		else
		{
			PvPManager.Instance.PlayerTeam.OnAwake(ArenaManager.Instance.GetLstPvPChallengeHerosID());
			// Outside a test game the inspector tuning values are ignored whatever the flag was
			// set to; the move speed and start position below are applied in both cases.
			_bUseTestPVPValue = false;
		}
		
		if (_bUseTestPVPValue == true)
		{
			PvPManager.Instance.b_upValue = b_upValue;
			PvPManager.Instance.c_downValue = c_downValue;
			PvPManager.Instance.probX_ab = probX_ab;
			PvPManager.Instance.probY_cab = probY_cab;
			PvPManager.Instance.probZ_ac = probZ_ac;
			PvPManager.Instance.probX2_ab = probX2_ab;
			PvPManager.Instance.probY2_cab = probY2_cab;
			PvPManager.Instance.probZ2_ac = probZ2_ac;
			
		}
		
		PvPManager.Instance.PVPPlayerPrepareMoveSpeed = _fPVPPlayerPrepareMoveSpeed;
		PvPManager.Instance.PVPPlayerStartInViewPointPosX = _fPVPPlayerStartInViewPointPosX;
	}
	
	
	
	void OnEnable()
	{
		//添加全局游戏开始的事件监听
		GlobalDelegate.Instacne().On_StartGame_StartControl += OnStartGame;
		
		//判断胜利条件
		PvPManager.Instance.PlayerTeam._event._eventOnAllDie += _event__eventOnRivalAllDie;
		// The outcome depends on both teams: the PvP team manager's all-dead event reports a win,
		// and GameManager's playerTeam all-dead event reports a loss. OnDisable removes the same
		// handlers.
		GameManager.Instance.playerTeam._event._eventOnAllDie += _event__eventOnPlayerAllDie;
		ArenaManager.Instance._event._eventOnChallengeEndResp += _event__eventOnChallengeEndResp;
	}
	
	
	
	void OnDisable()
	{
		GlobalDelegate.Instacne().On_StartGame_StartControl -= OnStartGame;
		
		//判断胜利条件
		PvPManager.Instance.PlayerTeam._event._eventOnAllDie -= _event__eventOnRivalAllDie;
		GameManager.Instance.playerTeam._event._eventOnAllDie -= _event__eventOnPlayerAllDie;
		ArenaManager.Instance._event._eventOnChallengeEndResp -= _event__eventOnChallengeEndResp;
	}
	
	
	void Start()
	{
		// Placed in Start so it runs after Awake, where SetAllHeros filled the team.
		PvPManager.Instance.PlayerTeam.OnStart ();
	}
	
	
	
	void Update ()
	{
		// Cooldowns started through PvPManager's ActionManager are advanced here once per frame.
		PvPManager.Instance.ActionManager.UpdateCD ();
	}
	
	
	
	
	
	
	private void OnStartGame()
	{
		//去掉角色图层的Enemy Layer与Enemycollider Layer显示
		MainCameraMgr.Instance.camPlayer.cullingMask ^= 1 << (LayerMask.NameToLayer ("Enemy"));
		// XOR flips the Enemy and EnemyCollider bits of the player camera's culling mask, so shown
		// layers become hidden and a second call would show them again.
		MainCameraMgr.Instance.camPlayer.cullingMask ^= 1 << (LayerMask.NameToLayer ("EnemyCollider"));
	}
	
	private void _event__eventOnRivalAllDie ()
	{
		// Reports the result to the server with the elapsed copy time and result code 1; the
		// result screen comes from the reply handler.
		Debug.LogWarning ("<color=orange>[Warning]</color>---Rival ALL Die! Win !!!!!!!!!!!!!!!!!!!!!!!!!!!");
		//win

		ArenaManager.Instance.Req_ArenaChallengeEnd (GameManager.Instance.copyUsedTime, 1);
	}
	
	private void _event__eventOnPlayerAllDie ()
	{
		// Same request as the win case, but with result code 2.
		Debug.LogWarning ("<color=orange>[Warning]</color>---Player All Die !!!!!!!!!!!!!!!!!!!!!!!!");
		//lose
		ArenaManager.Instance.Req_ArenaChallengeEnd (GameManager.Instance.copyUsedTime, 2);
	}


	private void _event__eventOnChallengeEndResp(sysaria.player_arena_challenge_end_resp endInfo)
	{
		// An isvictory of 1 takes the win path; any other value takes the lose path.
		if (endInfo.isvictory == 1u)
		{
			PVPWinProcess(endInfo);
		}
		else
		{
			PVPLoseProcess(endInfo);
		}
	}
	

    /// <summary>
    /// PVP战斗胜利
    /// </summary>
    /// <param name="endInfo"></param>
	public void PVPWinProcess(sysaria.player_arena_challenge_end_resp endInfo)
	{

        // Both end paths set the state to gameover, show their result frame and then raise
        // OnPvPEndEvent with the outcome.
        GameManager.Instance.state = GameState.gameover;
        //result end!    boardsn 本次排名， historyboard 历史排名， ishistory 1是历史排行， 0是之前成绩， awardvec 奖励物品id
        FramePvPWin.ShowPvPWinFrame((int)endInfo.boardsn, (int)endInfo.historyboard,
        (int)endInfo.ishistory, endInfo.awardvect);

		//抛出PVP完成事件
		PvPManager.Instance._event.OnPvPEndEvent(true);
	}

    /// <summary>
    /// PVP战斗失败
    /// </summary>
    /// <param name="endInfo"></param>
	public void PVPLoseProcess(sysaria.player_arena_challenge_end_resp endInfo)
	{
        
        GameManager.Instance.state = GameState.gameover;
        FramePvpLose.ShowPvpLoseFrame((int)endInfo.historyboard);
        //抛出PVP完成事件
        PvPManager.Instance._event.OnPvPEndEvent(false);
	}
}
