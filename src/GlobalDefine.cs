/// <summary>
/// 刷新RedPoint的红点类型
/// </summary>
public enum RedPointParamAutoValueType
{
    /// <summary>
    /// Values run 0 to 4 in declaration order, and None at 0 is also what an unset field of this
    /// type holds.
    /// </summary>
    None                                                    = 0,    //默认参数，表示此红点不需要传参数，自动刷新
    SingleHero_HeroId                                       = 1,    //单英雄HeroId
    HeroDetail_HeroId                                       = 2,    //英雄详情HeroId
    PetListItem_PetId                                       = 3,    //宠物列表项PetId
    PetGrade_PetId                                          = 4,    //宠物升阶PetId
}
/// <summary>
/// 标示需要处理红点的类型
/// view_pos可以通过 | 组合 如RedPoint_Interface_UpgardeNtf_1 | RedPoint_Interface_UpgardeNtf_2
/// </summary>
public enum RedPointCheckType
{
    /// <summary>
    /// Each member has its own bit, from 1 (bit 0) up to 131072 (bit 17), so values combine with |
    /// and are tested with &amp;. For example, NewMail | CompleteTask is 3, and (flags &amp;
    /// CompleteTask) != 0 detects the second flag. The enum has no [Flags] attribute, so ToString
    /// on a combined value such as 3 prints the number rather than member names, and the empty set
    /// 0 has no name.
    /// </summary>
    NewMail                             = 1 << 0,   //邮件数量      |     |     服务器数据     |
    CompleteTask                        = 1 << 1,   //完成奖励      |     |     事件广播     |
    BeAttackedInArena                   = 1 << 2,   //被打记录      |     |     服务器数据     |
    BuildingCanUpgrade_Storage          = 1 << 3,   //建筑可升级    |     | 1

    ResBuildingCanHarvest               = 1 << 4,   //可收获之建筑    |     | 
    RandomShopRefresh                   = 1 << 5,   //商店免费刷新    |     | 限时免费的自选箱
    HeroRankUp                          = 1 << 6,   //有英雄可升阶    
    PetRankUp                           = 1 << 7,   //有宠物可升阶    
    WidgetCanEquiped                    = 1 << 8,   //可装备小工具    
    WeaponCanEquiped                    = 1 << 9,   //可装备武器      

    HeroCanGainOrStarUp                 = 1 << 10,  //英雄可获得或升星
    PetCanGainOrStarUp                  = 1 << 11,  //宠物可获得或升星
    ItemCanCombine                      = 1 << 12,  //道具可合成      1
    BuildingCanUpgrade_ResCreator       = 1 << 13,  //资源制造器可升级|         
    BuildingCanUpgrade_Make             = 1 << 14,  //制造建筑可升级  |
    BuildingCanUpgrade_Time             = 1 << 15,  //时之建筑可升级  |           
    ChatNewNtf                          = 1 << 16,  //世界聊天红点    |    该红点特殊，一般不能直接用set接口刷新；到世界聊天时会remove这个type
    LotteryFree                         = 1 << 17,  //十连抽免费红点  |    该红点只用于Big按钮刷新；小按钮RedPoint_Interface_Lottery中需单独刷新，小按钮刷新后，Big按钮也随之刷新
}
public enum MakeItemType
{
    /// <summary>
    /// Implicit values run NONE = 0 through OTHER = 5 in declaration order, so inserting or moving
    /// a member shifts every later number.
    /// </summary>
    NONE            ,
    TECHNOLOGY      ,
    RELIGION        ,
    MAGIC           ,
    CONSUME         ,
    OTHER           ,
}
public enum ItemDetailState
{
    SELL,
    OBTAINROUTE,
}
/// <summary>
/// SystemSetting 界面上的toggle定义类型
/// </summary>
public enum SystemSettingToggle
{
    /// <summary>
    /// These are bit flags: Music is 1 and SoundEffect is 2, so both toggles on together is 3.
    /// </summary>
    Music           = (1<<0),
    SoundEffect     = (1<<1),
}
public enum MessageBoxType
{
    Message         = 0,
    AttrNumChange   = 1,
    MsgBuffDesc     = 2,
    HitCount        = 3,
    /// <summary>
    /// These aliases reuse 0, 1 and 2 from the members above, so NormalMsg == Message holds, and
    /// ToString on such a value may return either name.
    /// </summary>
    NormalMsg = Message, AttributeNum = AttrNumChange, BuffDesc = MsgBuffDesc,
}
public enum UseItemItemType
{
    None            = 0,
    Buff            = 1,
    Profit          = 2,
    Score           = 3,
    Coin            = 4,
    ItemId          = 5,
}
public enum VIPBuyTypes
{
    /// <summary>
    /// Numbering starts at 1, so default(VIPBuyTypes), which is 0, matches no member.
    /// </summary>
    BuyGold         = 1,
    ResetCopy       = 2,
    ResetHeroCopy   = 3,
    ResetPVP        = 4,
    /// <summary>
    /// NORMAL equals ResetCopy (2) and HERO equals ResetHeroCopy (3); they are alternate names, not
    /// new values.
    /// </summary>
    NORMAL = ResetCopy, HERO = ResetHeroCopy,
}
public enum UseItemUnlimitMode
{
    PickUp          = 0,            //拿到就用
    UseItem         = 1,            //用了才有效
    RandomItem      = 2,            //随机道具
}
/// <summary>
/// 道具 Income 需要同玩家玩道具后的奖励结合到战斗的结果
/// 其他 Buff类型的 道具 暂时置为 None
/// </summary>
public enum UsetItemProfitType
{
    None            = 0,
    KillScore       = 1,
    ItemScore       = 2,
    Coin            = 3,
    TotalScore      = 4,
    Exp             = 5,
}
public enum UseItemUseTimeType
{
    Auto            = 0,            //不使用也可马上触发
    Opening         = 1,            //游戏开始时触发
    Ending          = 2,            //游戏成功结束时触发
}
//任务
public enum TaskItemBgIndex
{
    /// <summary>
    /// Implicit values: Normal is 0 and Complete is 1.
    /// </summary>
    Normal,
    Complete,
}

//抽奖
internal enum LotterAnimEffectType
{
    /// <summary>
    /// internal keeps this enum visible only inside its own assembly.
    /// </summary>
    start,
    model
}

public enum StoreBuyErrorCode
{
    /// <summary>
    /// General is 0, so an unset StoreBuyErrorCode field reads as General.
    /// </summary>
    General                             = 0,                    
    VERIFICATION_TIMEOUT                = 1,                    
    VERIFICATION_FAIL                   = 2,                    
    PURCHASE_FAIL                       = 3,                    
    UserCancel                          = 4,                    
    NeedVerifyMore                      = 5,
    GameServerVerifyToStoreTimeout      = 6,
    GameServerVerifyFailed              = 7,
    ProductNotFoundOnStore              = 8,
}

public enum MoneyType
{
    /// <summary>
    /// MonthCard is 0, so a MoneyType left at its default reads as MonthCard.
    /// </summary>
    MonthCard                           = 0,
    Normal                              = 1,
}

public enum MoneyTagType
{
    HideAlways                          = 0,                    //一直隐藏
    ShowBeforeBuy                       = 1,                    //买之前显示
    ShowAlways                          = 2,                    //一直显示
}

public enum MissionType
{
    /// <summary>
    /// Numbering starts at 1; 0 is not a named member.
    /// </summary>
    DayTask                             = 1,
    AchMission                          = 2,
}

public enum MessageBoxShowState
{
    /// <summary>
    /// These are bit flags: HideBk | ShowMessage is 1 + 8 = 9, and each flag is checked with &amp;
    /// against its own bit.
    /// </summary>
    HideBk                              = 1 << 0,
    HideBkBtn                           = 1 << 1,
    ShowPlayerInfo                      = 1 << 2,
    ShowMessage                         = 1 << 3,
    ShowBlackBackGround1                = 1 << 4,
}

public enum ListenerBattleGroundInfoCheckType
{
    None                                = 0,
    BossEnter                           = 1,
    BossCastSkill                       = 2,
}

public enum ListenerPlayerInfoCheckType
{
    None                                = 0,
    Level                               = 1,
    OwnItemCount                        = 2,
}

public enum ObjTweenActionType
{
    /// <summary>
    /// Values 0 to 3 are set explicitly, so reordering these lines does not change them.
    /// </summary>
    Scale                               = 0,
    Move                                = 1,
    Rotate                              = 2,
    Active                              = 3,
}

public enum PlayerMoveState
{
    walk                                = 0,
    inAir                               = 1,
}

public enum SimpleAnimPlayAutoType
{
    None                                = 0,
    OnEnable                            = 1,
    OnStart                             = 2,
    /// <summary>
    /// No is an alias of None (0), not a separate mode.
    /// </summary>
    No = None,
}

public enum SimpleAnimSeqRunType
{
    OneByOne                            = 0,
    TimeDepend                          = 1,
}

public enum StarAlignType
{
    Center                              = 0,
    Left                                = 1,
    /// <summary>
    /// listMiddle is an alias of Center; both are 0.
    /// </summary>
    listMiddle = Center,
}
