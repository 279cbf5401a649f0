/*
 * Drives a dissolve shader on death. OnEnable subscribes StartDissolve to the dead-start event of
 * the boss, enemy or QTE boss chosen by _myEnemyType, and parks the material's _StartTime far
 * ahead. When the event fires, StartDissolve unsubscribes and writes the real start time, delayed
 * by _startTime.
 */
using UnityEngine;

public class Dead_Dissolve : MonoBehaviour 
{
	Material _Renderer;
	
	EnemyState _myStates;
	BossAI _bossAi;
	Enemy _enemy;
	QTEBoss _qteBoss;
	
	public DD_EnemyType _myEnemyType;
	
	public enum DD_EnemyType
	{
		boss,
		enemy,
		floatGun,
		qteBoss,
	}
	
	public bool AfterAnimPlayed;
	public int _DeadAnimID;
	
	public float _startTime;
	
	float _ftime;
	
	void OnEnable () 
	{
		_ftime = 0;
		
		//根据不同类型的怪挂载不同的事件函数
		switch (_myEnemyType) 
		{
		case DD_EnemyType.boss:
			_bossAi = GetComponent<BossAI>();
			_bossAi._event._eventOnDeadStartEvent += new BossAI.BossAIEvent.OnDeadStartEvent(StartDissolve);
			break;
		case DD_EnemyType.enemy:
			_enemy = GetComponent<Enemy>();
			_enemy._event._eventOnDeadStartEvent += new Enemy.EnemyAIEvent.OnDeadStartEvent(StartDissolve);
			break;
		case DD_EnemyType.floatGun:
			// floatGun and qteBoss search parents for their owner, while boss and enemy expect it
			// on this same object.
			_bossAi=GetComponentInParent<BossAI>();
			_bossAi._event._eventOnDeadStartEvent += new BossAI.BossAIEvent.OnDeadStartEvent(StartDissolve);
			break;
		case DD_EnemyType.qteBoss:
			_qteBoss = GetComponentInParent<QTEBoss>();
			_qteBoss._event._eventOnDeadStartEvent += new QTEBoss.QTEBossAIEvent.OnDeadStartEvent(StartDissolve);
			break;
		default:
			break;
		}
		
		// Reading material gives this renderer its own instance, so setting _StartTime affects
		// only this enemy.
		_Renderer = GetComponentInChildren<SkinnedMeshRenderer>().material;	
		
		_Renderer.SetFloat("_StartTime",9999.0f);    //防止死亡时的闪现
		
		//根据死亡动画播放参数设置溶解开始时间，死亡动画持续的时间
		if (AfterAnimPlayed) 
		{
			// _DeadAnimID is 1-based: with 3, the delay is the clip length of entry 2, replacing
			// any inspector value.
			_startTime = GetComponent<RunAnimation>().myRAnimSets[_DeadAnimID - 1].m_szAniClip.length;
		}
	}
	
	void Update () 
	{
	}
	
	void StartDissolve()
	{
		switch (_myEnemyType) 
		{
		case DD_EnemyType.boss:
			_bossAi._event._eventOnDeadStartEvent -= new BossAI.BossAIEvent.OnDeadStartEvent(StartDissolve);
			break;
		case DD_EnemyType.enemy:
			_enemy._event._eventOnDeadStartEvent -= new Enemy.EnemyAIEvent.OnDeadStartEvent(StartDissolve);
			break;
		case DD_EnemyType.floatGun:
			_bossAi._event._eventOnDeadStartEvent -= new BossAI.BossAIEvent.OnDeadStartEvent(StartDissolve);
			break;
		default:
			break;
		}
		// Stores an absolute time: death at 42.0 s since level load with a 1.5 s delay writes
		// 43.5.
		_Renderer.SetFloat("_StartTime",Time.timeSinceLevelLoad+_startTime);
	}
	
	///获取怪物当前Sate
	void DD_GetMyStates()
	{
		switch (_myEnemyType) 
		{
		case DD_EnemyType.boss:
			_myStates = _bossAi.myEnemyState;
			break;
		case DD_EnemyType.enemy:
			_myStates = _enemy.myEnemyState;
			break;
		case DD_EnemyType.floatGun:
			_myStates = _bossAi.myEnemyState;
			break;
		default:
			break;
		}
	}
}
