using System;
using UnityEngine;

/// <summary>
/// Serializable so Unity shows and saves it when used as an inspector field.
/// </summary>
[Serializable]
public struct AnimEffect
{
    public GameObject particle;
    public float delayTime;
}


public enum AttributeType 
{
    None,
    ShengMing,          //血量
    NengLiang,          //能量
    GongJi,             //攻击 
    ChengZhang,         //成长
    BaoJi,              //暴击
    BaoJiShangHai,      //暴击伤害
    GongSu,             //射击速度
    NengLiangHuiFu,     //能量恢复
    ZhaoHuanLengQue,    //召唤冷却
    FuKongXiaoHao,      //浮空消耗
    ZiDanShuLiang,      //子弹数量
    /// <summary>
    /// Count is not an attribute: at 12 it equals the number of entries above, None included, so
    /// new attributes go above it.
    /// </summary>
    Count
}

public enum AudioPickSubItemMode {

	Disabled,
	Random,
	RandomNotSameTwice,
	Sequence,
	SequenceWithRandomStart,
	AllSimultaneously,
	TwoSimultaneously,
	StartLoopSequenceWithFirst,
	RandomNotSameTwiceOddsEvens
}

public enum AudioSubItemType {

	Clip,
	Item
}

public enum BAG_STATE
{
    EQUIPMENT = 0, //角色身上装备
    WEAPON = 1,    //素材box中的武器
    WIDGET = 2,	   //素材box中的配件
    SOULSTONE = 3, //素材box中的精力石头
	CONSUME = 4,	//素材box中的消耗品
}

/// <summary>
/// Values are implicit, so None is 0, Diamond 1, and inserting a member shifts every later id.
/// </summary>
public enum BankItemID
{
    None,
    Diamond,		// 钻石
    Gold,         // 金币
    EnergyStone,  // 精力石
    EnergyCrystal,// 精力晶石
    StarStone,	  // 星魂石
    Crystal,      // 水晶
    Iron,         // 铁
    Silver,       // 银
    CrystalStone, // 水晶石
    FineSteel,    // 精钢
    Mithril,      // 秘银
    SpiritStone,  // 风灵晶石
    DarkSteel,    // 暗钢
    Rune,         // 如意符石
    OriginSpiritStone,// 源灵晶石
    Alloy,			// 合金
    SoulStone, // 灵魂宝石
}

[Serializable]
public struct BaseInfo_PlayerDetailFrame
{
    public UILabel baseLevel_UIlabel;
    public UILabel baseExp_Current_UIlabel;
    public UILabel baseExp_Max_UIlabel;
    public UILabel hero_Level_Limit_UIlabel;
}

//buffa效果值影响方式
public enum BuffEffectType
{
    /// <summary>
    /// Starts at 1, so an unset field (0) matches no member.
    /// </summary>
    Continuous = 1, //持续性
    Interval = 2,   //间隔性
    Once = 3        //一次性
}

//dufflogic类型
public enum BuffLogicType
{
    None = 0,
    BeatBack = 1,               //点击击退
    AttrChange = 2,             //属性改变
    SkillSeal = 3,              //技能封印
    HurtDerate = 4,             //减伤
    /// <summary>
    /// Values jump from 4 to 8; since numbers are explicit, a new entry must take an unused one.
    /// </summary>
    BloodSucke = 8,             //吸血
    TriggerSkill = 9,           //触发技能
    TransparentEffect = 10,	    //透明效果
    Magnet = 11,				//磁铁吸附模拟
}

// buff attrchange 类型
public enum BuffLogic_AttrChangeType
{ 
    /// <summary>
    /// Starts at 1, so 0 matches no member.
    /// </summary>
    Life = 1,			//生命值	
    Energy = 2,			//能量值
    Attack = 3,			//攻击力
    Defender = 4,		//防御力
    SkillCost = 5,		//技能消耗
    EnergyRecover = 6,	//能量恢复
    SkillCD = 7,		//技能CD
    AttackSpeed = 8,	//攻击速度
    LifeMax = 9,		//生命最大值
	LifeMaxAndCurLife = 10, //生命最大值和当前值
	MoveSpeed = 11,		//移动速度
}

//buff状态
public enum BuffState
{
    READY = 0,      //触发前
    DURATION = 1,   //持续中      
    END = 2         //结束
}

// buff触发技能条件类型
public enum BuffTriggerSkilCondition
{
    None = 0,
    LifeUnderPer = 1,			//生命值低于万分比值
    Prob = 2,					//概率触发
    WillDie = 3,				//将死触发
    LifePerUnderPer = 4,		//生命百分比触发
	KillMonster = 5,			//杀怪时触发
}

// 建筑升级类型
public enum BuildingUpgradeType
{
    PerDuration = 1,	//每次间隔更新
    MaxDuration = 2,	//最大时间
}

// 子弹飞行类型
public enum BulletFlyType
{ 
	/// <summary>
	/// Starts at 1, so an unset field (0) matches no fly type.
	/// </summary>
	DirLine = 1,		// 基于方向线飞行
	DirTarget = 2,		// 基于方向目标点飞行
	TrackTarget = 3,	// 基于目标点固定飞行
	DirByShotPoint = 4,	// 基于发射点朝向飞行
    Parabola = 5,		// 抛物飞行
    CurveToTarget = 6,	// 曲线到目标位置
	DirLineSteer = 7,	// 基于方向线飞行（带转向）
}

// 子弹类型
public enum BulletType
{ 
	None = 0,
	Penetrate = 1,			// 穿透
	Explode = 2,			// 爆炸
	ExcuteSkill = 3,		// 执行技能
	InfinitePenetrate = 4,	// 无限穿透
}

/*************************
 *delegate 
 *************************/

public delegate void Callback();


/// <summary>
/// Same name as the parameterless Callback; the number of type arguments selects the delegate, e.g.
/// Callback&lt;int&gt;.
/// </summary>
public delegate void Callback<T>(T arg1);

public delegate void Callback<T, U>(T arg1, U arg2);

public enum CdFillType
{
    /// <summary>
    /// Leading underscore because an identifier cannot start with a digit.
    /// </summary>
    _0To1,
    _1To0,
};

public enum ChatSendCheckErrorCode
{
	Success,				//成功
	LevelLimit,				//等级限制
	CDLimit,				//发言cd限制
	CharNumLimit,			//字符限制
	NoCharLimit,			//无字符
}

public enum CheckOperation
{
    none,
    bigger,
    equal,
    smaller,
    biggerEqual,
    smallerEqual, 
    notEqual,
    custom,
}


public struct ChooseWarningFrameParam
{
	public string		_strTitleKey;   //标题的标识符，到Frame中去查找该字符串

    /// <summary>
    /// 提示的内容
    /// 如果是text，这里写string.Empty
    /// </summary>
	public string		_strContentKey;
	public string		_strContentAcc;

	public ChooseWarningFrame.VOIDDELEGATE _click_confirm_event;
	public ChooseWarningFrame.VOIDDELEGATE _click_cancel_event;
	public int			_nShowState;
	public int			_nPannelDepth;
}

public enum ColorName
{
    White = 0,
    Black = 1,
    Red = 2,
    Blue = 3,
    Yellow = 4,
    Green = 5,
	Gray = 6,
	Magenta = 7,
    Yolk = 8,
    Brown = 9,
    CustomRed = 10,
    WhiteOutLine = 11,
    CustomGreen = 12,
    GreenOutLine = 13,
    CustomBlue = 14,
    BlueOutLine = 15,
    CustomPurple = 16,
    PurpleOutLine = 17,
    CustomOrange = 18,
    OrangeOutLine = 19,
	HunShiBlue = 20,
	PurpleButtonLabel = 21,
	YellowButtonLabel = 22,

	Yellow_Zi_LeiJiShouYi = 23,
	Yellow_Effect_LeiJiShouYi = 24,

	Blue_Zi_DengJiDaDao = 25,
	Blue_Effect_DengJiDaDao = 26,
	Blue_Sky = 27,
    /// <summary>
    /// None is last here, at 28, so an unset ColorName field is White, not None.
    /// </summary>
    None = 28,
}



public enum CombineLineHeadAppearType
{
    LeftToRight,
    RightToLeft,
}

/// <summary>
/// 副本类型
/// </summary>
public enum CopyType
{
    /// <summary>
    /// Starts at 1, so default(CopyType) is 0 and matches neither member.
    /// </summary>
    Normal = 1,		//普通
    Elite = 2,		//精英
}


//Range define begin


//Range define end

// 掉落物
[Serializable]
public struct DropItem
{
    public UISprite itemIcon_UIsprite;
    public UISprite itemFrame_UIsprite;
    public UILabel itemCount_UILabel;
}

public enum EmbellishType
{
    Weapon,
    Widget,
}

public enum EndlessDetailScoreType
{
    KillMonster = 0,
    KillCombat,
    KillBoss,
    ItemPickUp,
    Distance,
    Total,
    /// <summary>
    /// TypeCount (6) counts the entries above it, Total included; new score types go above it.
    /// </summary>
    TypeCount,
}

public enum EnemyMoveState
{
    move,
    turn,
    jump,
    stop,
    skill,
    skillInterval,
    pursuit,
	specialSkill,
};

public enum EnemyState
{
    idle,		// 空闲
    patrol,		// 警戒
    alert,		// 警觉
    attack,		// 攻击
    attack2,	// 攻击2
    hurt,		// 受伤
    dead,		// 死亡
};

public enum EquipFrameState
{
    RECIPE,     //spliter界面，没有特殊的武器配设置             //合成界面情况下 不能摧毁，不能穿戴
    EQUIP,      //装备界面                                    //穿戴界面，可以摧毁
}

// 定位点类型定义
public enum FrameAnchorPoint
{
    FAP_UPLEFT,		//左上
    FAP_UPCENTER,	//上中
    FAP_UPRIGHT,	//右上
    FAP_CENTERLEFT,	//中左
    FAP_CENTERCENTER,//中中
    FAP_CENTERRIGHT,//右中
    FAP_DOWNLEFT,	//左下
    FAP_DOWNCENTER,	//下中
    FAP_DOWNRIGHT,	//右下
}

//UI type define begin
// frame sort type definition
public enum FrameMenuType
{
    FULL_SCREEN = 0,//nomal status, don't overlay bottom menu

    WINDOW = 1,     //overlay some bottom menu
    POP = 2,        //pop out a window under current one
}
//UI type define end

public enum FrameOtherListenerType
{
    None,
    IsHide,
}

public enum FrameVIPInitShowPage
{
    Privilege,
    Purchase,
}

public enum GameState
    {
        start,
        run,
        pause,
        gameover,
        dying
    };

//guide define begin

public enum GuideListenerActionType
{
    None,
    PauseGameScene,
    PlayGameScene,
    DiableJumpBtn,
    EnableJumpBtn,
    DisableFireBtn,
    EnableFireBtn,
    CompnentSwitch,
    GlobalMask,
    CreatePrefab,
    DestroyGameObject,
    DebugLog,
}

public enum GuideListenerHeroCheckScope
{
    None,
    FromBattleCurHero,
    HeroDetailCurPage,
}

public enum GuideListenerHeroCheckType
{
    None,
    IsEquipedWidget,
    IsEnoughStartUpPiece,
}

public enum GuideListenerPetCheckScope
{
    None,
    FramePetGradeCurPetId,
}

public enum GuideListenerPetCheckType
{
    None,
    IsCanRankUp,
    IsEnoughStarUpPiece,
}

public enum GuideListenerType
{
    None,
    ListenOpenFrame,
    ListenEnableWidget,
    ListenEnableGameobject,
    ListenUpdateCroutine,
    ListenFrameMaskClick,
    ListenDialogEnd,
    ListenPlayerInfo,
    ListenHeroInfo,
    ListenPetInfo,
    ListenMultiCheck,
    ListenTimeDelay,
    ListenDoAction,
    ListenEnableWidgetChildIndex,
    ListenEnableSubObject,
    ListenEnableBagItem,
    ListenFrameOther,
	ListenBattleGround,
}

public enum GuideParam
{
    PetGradeFrameCurPetId,

}
//guide define end

[Serializable]
public struct GuildInfo_PlayerDetailFrame
{
    public UILabel guild_Name_UIlabel;
    public UILabel guild_ID_UIlabel;
}
