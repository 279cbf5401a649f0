// The buff logic ids and the resource ids the code names under other spellings are the project's
// own enums.
global using BuffLogicID = BuffLogicType;
global using BuffLogicId = BuffLogicType;
global using ResourceType = BankItemID;

// ActionConfig.actionType of the fragment items (values of ActionType)
public enum ACTIONTYPE
{
	ADD_EQUIP_IMAGE_BY_PIECE = (int)ActionType.CombineWeapon,			// 武器碎片合成
	ADD_EQUIP_INSERT_IMAGE_BY_PIECE = (int)ActionType.CombineWidget,	// 配件碎片合成
}

// ItemConfig.itemType of the consumables: 6 fragments (which combine), 7 blueprints
public enum ITEMTYPE
{
	CONSUME_PIECE = 6,
	CONSUME_RECEIPT = 7,
}

// CopyConfig.copyType of the stages whose resets are bought as hero (elite) copies
public enum COPY_TYPE
{
	TUJIAN1 = (int)CopyType.Elite,
}

// the gold resource id (BankItemID)
public enum CURRENCYTYPE
{
	CURRENCY_GOLD = (int)BankItemID.Gold,
}

public enum ItemTypes
{
	GOLD = (int)BankItemID.Gold,
}

// ChooseWarningFrame show-state flags, OR-ed together (31 = all)
public enum EWARNINGSHOWSTATE
{
	EWSS_HIDE_FORWORD_DARK_BK = 1 << 0,
	EWSS_HIDE_BACKBTN = 1 << 1,
	EWSS_SHOW_PLAYER_INFO = 1 << 2,
	EWSS_SHOW_MESSAGE = 1 << 3,
	EWSS_SHOW_BLACK_BACK_1 = 1 << 4,
}

public static class GAMEMODE
{
	public const CharacterChooseFrameManager.GameMode DUNGEON = CharacterChooseFrameManager.GameMode.Normal;
}

// the highest hero star
public enum HERO_STARLEVEL
{
	NOSTAR5 = 5,
}

// item property ids (ItemConfig.itemPropertyAddition), the AttributeType values
public enum TOT_ITEM_ATTR
{
	HP = (int)AttributeType.ShengMing,
	ATTACK = (int)AttributeType.GongJi,
	CRIT = (int)AttributeType.BaoJi,
	CRIT_ADD = (int)AttributeType.BaoJiShangHai,
}

// SkillsConfig.skillRangeType, in the order TargetFindLogicManager registers the logics
public enum TargetFindType
{
	Type_Self,
	Type_Single,
	Type_Sector,
	Type_Sphere,
	Type_Rectangle,
	Type_LineRectangle,
	Type_TraceMaster,
}

// the recharge kind listed first
public static class eMoneyType
{
	public const MoneyType Silver = MoneyType.MonthCard;
}
