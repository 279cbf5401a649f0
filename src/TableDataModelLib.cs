namespace TableDataModelLib
{
	// MonsterPoint.generateType, as the road's monster lists give it
	public enum PointType
	{
		Mon = 1,				// 怪物
		BuffItem = 2,			// 特效（buff）
		PassGameItem = 3,		// 过关物品
		AwardItem = 4,			// 奖励
		Object = 5,				// 障碍
		TrapItem = 6,			// 陷阱
		EndlessAwardItem = 7,	// 无尽奖励（到屏幕1.2倍宽时生成）
	}
}
