/*
 * Base class for a team in which one hero at a time is on stage. Subclasses fill curPlayers and
 * curPlayer in SetAllHeros and implement SwitchPlayer. OnAwake builds the team, then waits for the
 * global start-of-control signal to start the off-stage heroes' switch cooldowns once.
 * HerosTeamEvent wraps three events and raises each one only when something has subscribed. Most
 * helpers here loop over curPlayers and need SetAllHeros to have filled it first.
 */
using UnityEngine;

/// <summary>
/// 队伍管理器基类
/// 用于管理当前队伍内的角色出场，以及更换角色等
/// </summary>
public class HeroTeamMgrBase
{
	public RunPlayerController[] curPlayers;
	public RunPlayerController curPlayer;


	#region 事件系统
	public HerosTeamEvent _event = new HerosTeamEvent();
	public class HerosTeamEvent
	{
		//切换角色函数
		public delegate void OnSwitchHero(int nExitHeroID, int nEnterHeroID);
		//死亡的英雄
		public delegate void OnHeroDie(RunPlayerController hero);
		//全死亡
		public delegate void OnAllDie();


		public event OnSwitchHero _eventOnSwitchHero;
		public event OnHeroDie _eventOnHeroDie;
		public event OnAllDie _eventOnAllDie;


		public void OnSwitchHeroEvent(int nExitHeroID, int nEnterHeroID)
		{
			if (_eventOnSwitchHero != null)
				_eventOnSwitchHero(nExitHeroID, nEnterHeroID);
		}

		public void OnHeroDieEvent(RunPlayerController hero)
		{
			if (_eventOnHeroDie != null)
				_eventOnHeroDie(hero);
		}

		public void OnAllDieEvent()
		{
			if (_eventOnAllDie != null)
				_eventOnAllDie();
		}
	}
	#endregion

	#region 计算位置
	private Vector3 _vecReplacePosition = Vector3.zero;
	/// <summary>
	/// 出场时复活位置.
	/// </summary>
	public Vector3 ReplacePosition
	{
		get { return _vecReplacePosition; }
		set { _vecReplacePosition = value; }
	}
	#endregion

	#region 接口内容
	/// <summary>
	/// 清空当前所有对象
	/// </summary>
	public virtual void Clear()
	{
		// Clear drops the references but keeps the array and its length.
		curPlayer = null;
		if (curPlayers != null)
		{
			for (int i = 0; i < curPlayers.Length; i++)
			{
				curPlayers[i] = null;
			}
		}
	}

	/// <summary>
	/// 在唤醒时创建所有的角色，将敌人角色设置为启用状态
	/// </summary>
	public virtual void OnAwake(int[] _defaultPlayerList)
	{
		// The team is built before the handler is subscribed, so curPlayers and curPlayer are set
		// by the time the start-of-control signal arrives.
		SetAllHeros(_defaultPlayerList);
		GlobalDelegate.Instacne().On_StartGame_StartControl += OnStartGameStartControl;
	}
	public virtual void OnStart()
	{

	}
	
	//从所有前场角色中获取拥有指定角色ID的英雄并返回
	public virtual RunPlayerController GetHeroPlayer(int nHeroID)
	{
		// Linear search that returns the first hero with that ID, or null when none matches.
		for (int i = 0; i < curPlayers.Length; i++)
		{
			if (curPlayers[i].heroID == nHeroID)
				return curPlayers[i];
		}
		return null;
	}

	/// <summary>
	/// 检查所有角色的状态，看是否有任意一个角色处于两个特定的状态中，这两个状态的意思是 该角色无法被切换
	/// </summary>
	/// <returns>The any is in called or combined state.</returns>
	public virtual bool CheckAnyIsInCalledOrCombinedState()
	{
		bool bRst = false;

		for (int i = 0; i < curPlayers.Length; i++)
		{
			// Stops at the first hero in Called or CombineSkill; an empty array gives false.
			if (curPlayers[i].GetCurStateID() == RunPlayerController.States.Called ||
				curPlayers[i].GetCurStateID() == RunPlayerController.States.CombineSkill)
			{
				bRst = true;
				break;
			}
		}

		return bRst;
	}

	/// <summary>
	/// 根据kPlayer的位置来获得下一个合适的角色
	/// </summary>
	/// <returns>返回1 真;2 有但无法出场;3,没有找到对象;0,只有一个人物，没有找到.</returns>
	/// <param name="kPlayer">.</param>
	public virtual int GetNextEnterStagePlayer(RunPlayerController kPlayer, out RunPlayerController outPlayer)
	{
		outPlayer = null;

		if (curPlayers.Length <= 1)
			return 0;

		int nIndex = -1;

		for (int i = 0; i < curPlayers.Length; i++)
		{
			if (kPlayer == curPlayers[i])
			{
				nIndex = i;
				break;
			}
		}
		//如果没有找到,返回错误
		if (nIndex < 0)
			return 3;
		
		// Walks the other heroes once in circular order, starting after kPlayer: with three heroes
		// and kPlayer at index 2, nCount is 5 and j runs 3 and 4, giving indices 0 and 1. Dead
		// heroes are skipped, and the first living one decides the result: 1 if it can enter the
		// stage, 2 if not. If all the others are dead, 0 is returned.
		int nCount = nIndex + curPlayers.Length;
		
		nIndex = nIndex + 1;

		for (int j = nIndex; j < nCount; j++)
		{
			RunPlayerController tempHero = curPlayers[j % curPlayers.Length];

			if (tempHero.IsDeath) continue;

			if(tempHero.CanEnterStage(false))
			{
				outPlayer = tempHero;
				return 1;
			}else
			{
				return 2;
			}
		}
		return 0;
	}
	#endregion

	#region 虚函数相关
	/// <summary>
	/// 创建这个队伍内的所有角色 包含主角与敌人
	/// </summary>
	/// <param name="_defaultPlayerList">Default player list.</param>
	public virtual void SetAllHeros(int[] _defaultPlayerList)
	{}

	/// <summary>
	/// 获得下一个可用的角色并切换到该角色身上，该角色会进入锁链状态，并且事件通知消息
	/// </summary>
	/// <param name="nEnterHeroID">EnterHeroID.</param>
	/// <param name="bUseDefaultReplacePos">代表了位置</param>
	public virtual void SwitchPlayer(int nEnterHeroID, bool bUseDefaultReplacePos = true, bool bIsInitiative = true)
	{}
	#endregion

	public void ResetAllCheckPos()
	{
		for (int i = 0; i < curPlayers.Length; i++)
		{
			curPlayers[i].ResetPosition();
		}
	}

	protected virtual void OnStartGameStartControl()
	{
		// The handler unsubscribes itself first, so the cooldowns start only once per OnAwake
		// subscription.
		GlobalDelegate.Instacne().On_StartGame_StartControl -= OnStartGameStartControl;
		StartEnterCD();
	}
	/// <summary>
	/// Starts each off-stage hero's own switch CD, commonCDTime milliseconds long, so the UI shows it.
	/// </summary>
	public virtual void StartEnterCD()
	{
		// The cooldown length is the first number of GameDefine entry 30; the hero now on stage is
		// skipped.
		int commonCDTime = (int)GameDefine.dic[30].defineNum[0];

		for (int i = 0; i < curPlayers.Length; i++)
		{
			if (curPlayers[i] != curPlayer)
			{
				ActionManager.Instance.StartCD(Hero.dic[curPlayers[i].heroID].CDTimeId, commonCDTime);
			}
		}
	}
}
