/*
 * Lazily created singleton holding the PvP session's state: the PvP team manager, PvP hero and pet
 * info, a cooldown manager of its own, the team's hero ID list and tuning values read from
 * GameDefine. Init must run before PlayerTeam, HeroInfo, PetInfo or ActionManager is used, because
 * they stay null until then. Calling Init again reuses the existing objects and clears them. The
 * nested event class tells listeners when a match ends and whether it was won.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvPManager
{
	private static PvPManager mInstance;

	private HeroPvpTeamMgr _team;
	private HeroPvpInfo _heroInfo;
	private PetPvpInfo _petInfo;
	private ActionManagerBase _actionMgr;
	


	public static PvPManager Instance {
		// Every access goes through CreateInstance, which creates the object on first use and
		// returns the same one afterwards.
		get { CreateInstance (); return mInstance;}
	}

	public static void CreateInstance()
	{
		if (mInstance == null) {
			mInstance = new PvPManager ();
		}
	}

	//---------------------------------

	#region 玩家出生点
	private float _fPVPPlayerStartInViewPointPosX = 1.2f;
	/// <summary>
	/// 玩家出生点
	/// </summary>
	public float PVPPlayerStartInViewPointPosX
	{
		get { return _fPVPPlayerStartInViewPointPosX; }
		set { _fPVPPlayerStartInViewPointPosX = value; }
	}

	private float _fPVPPlayerPrepareMoveSpeed = 0.3f;
	/// <summary>
	/// 玩家搜索速度
	/// </summary>
	public float PVPPlayerPrepareMoveSpeed
	{
		get { return _fPVPPlayerPrepareMoveSpeed; }
		set { _fPVPPlayerPrepareMoveSpeed = value; }
	}
	#endregion

	/// <summary>
	/// 我方队伍控制管理器.
	/// </summary>
	public HeroPvpTeamMgr PlayerTeam
	{
		get{ return _team;}
	}

	public HeroPvpInfo HeroInfo {
		get { return _heroInfo; }
	}

	public PetPvpInfo PetInfo
	{
		get{return _petInfo;}
	}

	public ActionManagerBase ActionManager
	{
		get{return _actionMgr;}
	}
	/// <summary>
	/// 需要先设置PVPMODE对象才能开始
	/// 设置 队伍对象
	/// </summary>
	public void Init(bool bLoadBaseValueFromGameDefine = true)
	{
		if (_team == null)
		{
			_team = new HeroPvpTeamMgr();
		}
		// The team is cleared even when just created, so curPlayer and any curPlayers entries stay
		// null until SetAllHeros runs.
		_team.Clear();

		if (_heroInfo == null)
		{
			_heroInfo = new HeroPvpInfo();
		}
		
		_heroInfo.ClearInfo();

		if (_petInfo == null)
		{
			_petInfo = new PetPvpInfo();
		}

		_petInfo.ClearInfo();

		if (_actionMgr == null)
		{
			_actionMgr = new ActionManagerBase();
		}

		_actionMgr.CleanCD();

		// GameDefine is loaded last, so on every Init its values replace the field defaults and
		// anything an earlier session set.
		Init_LoadPVPBaseValue();
	}

	
	#region PVP 默认值
	public float b_upValue = 1 ;
	public float c_downValue = -1 ;
	public int probX_ab = 20 ;
	public int probY_cab = 50 ;
	public int probZ_ac = 20 ;
	public int probX2_ab = 20 ;
	public int probY2_cab = 50 ;
	public int probZ2_ac = 20 ;

	/// <summary>
	/// 加载Gamedefine上面的PVP基本参数
	/// </summary>
	private void Init_LoadPVPBaseValue()
	{
		// GameDefine entry 45 must hold at least eight numbers, read in field order; the six
		// probability values are truncated to int.
		b_upValue = GameDefine.dic [45].defineNum [0];
		c_downValue = GameDefine.dic [45].defineNum [1];
		probX_ab = (int)GameDefine.dic [45].defineNum [2];
		probY_cab = (int)GameDefine.dic [45].defineNum [3];
		probZ_ac = (int)GameDefine.dic [45].defineNum [4];
		probX2_ab = (int)GameDefine.dic [45].defineNum [5];
		probY2_cab = (int)GameDefine.dic [45].defineNum [6];
		probZ2_ac = (int)GameDefine.dic [45].defineNum [7];
	}
	#endregion
	
	[HideInInspector]
	public List<int> HeroIDList = new List<int>();
	
	#region handle message
	/// <summary>
	/// 队伍数据初始化
	/// </summary>
	private void OnGainPvpTeamInfo()
	{
		HeroIDList.Clear();
	}
	#endregion

	#region 事件系统
	public PVPManagerEvent _event = new PVPManagerEvent();
	
	public class PVPManagerEvent
	{
		public delegate void OnPvPEnd(bool bWin);
		
		public event OnPvPEnd _eventOnPvPEnd;
		
		
		public void OnPvPEndEvent(bool bWin)
		{
			if (_eventOnPvPEnd != null)
				_eventOnPvPEnd(bWin);
		}
	}
	#endregion
}
