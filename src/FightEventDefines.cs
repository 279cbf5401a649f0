using UnityEngine;


// AI类型
public enum AIType
{
	/// <summary>
	/// Values are explicit, so reordering members leaves each number unchanged.
	/// </summary>
	PLayer = 0,
	Monster = 1,
	Block = 2,
	BossAI = 3,		// Boss的AI
	QTEBoss = 4,	// QTEBoss的AI
    PVPAI = 5,
}

// 动作类型
public enum ActionType
{
	Skill = 0,		// 技能
	HeroSwitch = 1,	// 替换角色
	ActiveHero = 2,	// 召唤角色
    ActivePet = 3,	// 召唤宠物
    CombineWeapon = 4,
    CombineWidget = 5,
    UseBluescroll = 6,
    ActiveWeapon = 7,
    ActiveWidget = 8,
}

// 战斗序列类型
public enum BattleSeqType
{
	/// <summary>
	/// 0 is also the value of an unset BattleSeqType field.
	/// </summary>
	None = 0,				// 这个序列无效
	PlayerBattleSeq = 1,	// 玩家的战斗序列
	PlayerDefSeq = 2,		// 玩家守城序列
}

// 攻击单位的类型
public enum AttackerTypeEnum
{
	Hero = 0,
	Pet	= 1,
	Monster	= 2,
}
