namespace ConfigData
{
	// GameDefine ids, as GlobalConst names them
	public enum GAME_DEFINE
	{
		DEFINE_TYPE_STARTING_HERO = GlobalConst.GameDefine_ChooseHeroId,
		DEFINE_TYPE_STARTING_HERO_AVATOR_ICON_ID = GlobalConst.GameDefine_ChooseHeroHeadId,
		DEFINE_TYPE_INIT_CHARACTER_AVATOR_FRAME_ID = GlobalConst.GameDefine_ChooseHerHeadFrameId,
	}

	// resource ids (BankItemID)
	public enum ResourceIDType
	{
		GOLD_ID = (int)BankItemID.Gold,
	}
}
