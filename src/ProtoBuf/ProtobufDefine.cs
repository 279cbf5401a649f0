/*
 * Declares plain enumerations shared by item, skill, monster, stage, UI frame, effect, audio, SDK
 * and connection code; none carries behavior. Several members are alternate names that reuse
 * another member's number, so equality checks and switch statements treat them as one value. A few
 * enums are bit sets meant to be combined with |. Implicitly numbered enums depend on declaration
 * order, so moving a line changes the numbers they store.
 */
using ProtoBuf;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

#region 数据库
//数据库用的全局枚举
#region 0.Data
public enum ItemType
{
    CONSUME     =   0,
    EQUIPMENT   =   1,
    SOULSTONE   =   2,
    WEAPON      =   3,
    WIGEDIT     =   4,
    INVISIBLE   =   5,
    /// <summary>
    /// MATERIAL equals CONSUME (0), and Buff, PassItem and Award reuse 2, 3 and 4. So ItemType.Buff
    /// == ItemType.SOULSTONE and PassItem == WEAPON are both true, and a switch cannot hold case
    /// labels for both names of one number. UseItem is 7 and Magnet is 11, leaving 6, 8, 9 and 10
    /// unnamed.
    /// </summary>
    MATERIAL = CONSUME, Buff = 2, PassItem = 3, Award = 4, UseItem = 7, Magnet = 11, // 材料: the bag's consumables; Buff..UseItem: SceneItem.myType 场景拾取物, the MonsterPoint's PointType
}

#endregion
#region 1.Pve
public enum TargetFindRangeType
{
         /// <summary>
         /// Numbering starts at 1; 0 is not a member, so an unset field holds an unnamed value.
         /// </summary>
         Single             = 1,
         Self               = 2,
         Sector             = 3,
         Sphere             = 4,
         Rectangle          = 5,
         LineRectangle      = 6,
         Master             = 7,
}

public enum SkillRepelType
{
    None    = 0,
    Back    = 1,
}

#endregion
#region 2.Player
public enum Stage_State
{
    Normal,
    Ellite,
}

public enum MonsterStyle
{
    /// <summary>
    /// These are bit flags from 1 to 64, so a monster can be Boss | Trap = 2 + 8 = 10. MonBoss is
    /// another name for Boss (2), while MonMinor adds bit 64.
    /// </summary>
    Normal = 1 << 0,
    Boss = 1 << 1,
    QTEBoss = 1 << 2,

    Trap = 1 << 3,
    Block = 1 << 4,

    GuidBomb = 1 << 5,
    MonBoss = Boss, MonMinor = 1 << 6, // 关底Boss, 小Boss：每关只生成一个
}
#endregion
#region 3.Item

/// <summary>
/// Explicit values run 0 to 7 in order.
/// </summary>
public enum ItemConfigType
{
    Resource            = 0,
    HeroEquip           = 1,
    Material            = 2,
    ActiveItem          = 3,
    NoShow              = 4,
    PetEquip            = 5,
    WeaponOrWidgetPiece = 6,
    Blueprint           = 7,
}

#endregion
#endregion

#region 4.UI

public enum ServerState
{
    NewServer = 0,
    Hot = 1,
    BoomFull = 2,
}

public enum ID_FRAME
{
    /// <summary>
    /// NULL_FRAME and ID_NONE are both 0; the remaining ids run 1 to 69 with no gaps or repeats.
    /// </summary>
    ID_NONE                            = 0,
    NULL_FRAME                         = ID_NONE,
    ID_BAGFRAME                        = 1,
    ID_LOGINFRAME                      = 2,
    ID_CHARACTERINTERFACE              = 3,
    ID_CHARACTERDETAIL                 = 4,
    ID_LOADINGFRAME                    = 5,
    ID_CHARCHOOSEFRAME                 = 6,
    ID_MAINFRAME                       = 7,
    ID_STAGECHOOSE                     = 8,
    ID_STAGEDETAIL                     = 9,
    ID_CHALLENGESTAR                   = 10,
    ID_DIALOG                          = 11,
    ID_GAMEEND                         = 12,
    ID_WIPERESULT                      = 13,
    ID_BATTLEFRAME                     = 14,
    ID_PAUSE                           = 15,
    ID_EQUIP                           = 16,
    ID_RESOURCEVIEWER                  = 17,
    ID_QTE                             = 18,
    ID_GAMELOSE                        = 19,
    ID_CHOOSEWARNING                   = 20,
    ID_NORMALWARNING                   = 21,
    ID_FRAMECOMBINESKILL               = 22,
    ID_PLAYERDETAILFRAME               = 23,
    ID_CHANGENICKFRAME                 = 24,
    ID_HEADICONCHOOSE                  = 25,
    ID_HEADFARAMECHOOSE                = 26,
    ID_FRAMEBUILDRESCREATOR            = 27,
    ID_FRAMEBUILDSTORAGE               = 28,
    ID_FRAMEBUILDUPGRADE               = 29,
    ID_MAKEITEMBUILD                   = 30,
    ID_FRAMEBUILDUPINFO                = 31,
    ID_ITEMDETAIL                      = 32,
    ID_MAKEITEMDETAIL                  = 33,
    ID_RESOURCEDETAIL                  = 34,
    ID_CHOOSEWEAPON                    = 35,
    ID_CHOOSEWIDGET                    = 36,
    ID_CHOOSEWARNINGRESOURCE           = 37,
    ID_FRAMEPETGRADE                   = 38,
    ID_UNLIMITENTRYFRAME               = 39,
    ID_MESSAGEBOX                      = 40,
    ID_FRAMEPETLIST                    = 41,
    ID_PETPIECEROUTE                   = 42,
    ID_ITEMCHOOSENUM                   = 43,
    ID_ENDLESSENTRY                    = 44,
    ID_PETCHOOSE                       = 45,
    ID_ENDLESSGAMEOVER                 = 46,
    ID_FRAMELOGIN                      = 47,
    ID_FRAMEMASK                       = 48,
    ID_FRAMERANKLIST                   = 49,
    ID_FRAMEPVPLOSE                    = 50,
    ID_FRAMEPVPWIN                     = 51,
    ID_FRAMESHOPITEMDETAIL             = 52,
    ID_FRAMEARENA                      = 53,
    ID_FRAMEARENARECORDLIST            = 54,
    ID_FRAMEPVPHELP                    = 55,
    ID_FRAMERANDOMSHOP                 = 56,
    ID_FRAMEMAILBOX                    = 57,
    ID_FRAMEMAILDETAIL                 = 58,
    ID_FRAMETASK                       = 59,
    ID_FRAMEPLAYERLEVELUP              = 60,
    ID_FRAMEENDLESSHELP                = 61,
    ID_FRAMELOTTERY                    = 62,
    ID_FRAME_CHAT                      = 63,
    ID_FRAME_BUYGOLD                   = 64,
    ID_FRAME_SYSTEMSETTING             = 65,
    ID_FRAME_EXHIBITSHOW               = 66,
    ID_FRAME_VIP                       = 67,
    ID_FRAME_PayFirst                  = 68,
    ID_FRAME_ActivationCode            = 69,
}

public enum SkillEffectFollowType
{
    None                                = 0,        // 什么也不做
    FollowBindPoint                     = 1,        // 跟随绑定点旋转
    FollowPlayer                        = 2,        // 跟随技能的释放者，方向也一致
    FollowPlayerRotateByBindPoint       = 3,        // 跟随技能的释放者，方向通过绑定点的相对于初始赋的方位值 来计算
    FollowDoubleFirePoint               = 4,        //永久攻击力光束
    FollowBindPointFollowPosition       = 5,        // 跟随绑定点旋转 近战技能是附加光墙技能效果

}

public enum SFXObjectTrigger
{
    OnEnable = 0,
    OnDisable = 1,
    Custom = 2,
}
public enum SFXObjectProcess
{
    Play = 0,
    Stop = 1,
}

public enum HitCountType
{
    Cool = 0,
    Good = 1,
    /// <summary>
    /// Good &lt;&lt; 1 evaluates to 2, so the values run Cool 0, Good 1, Great 2, Perfect 3 and
    /// None 4. Because Good | Great is 3, the same as Perfect, these cannot serve as independent
    /// bit flags.
    /// </summary>
    Great = Good << 1,
    Perfect = 3,
    None = 4,
}

public enum SDK_TYPE
{
    None = 0,
    SDK_7659_IOS = 3,
    SDK_ZHPAY_IOS = 4,
    /// <summary>
    /// Emu shares 0 with None; no member has the value 1 or 2.
    /// </summary>
    Emu = None, // 本地模拟（SDKEvent_Local），手动输入帐号
}

public enum SkillLogicType
{
    Normal,           //普通攻击，无繁殖
    Bullet,           //子弹、投掷物
    Call,             //召唤物
    Combine,          //组合技能
    Seqence,          //连续技能
    JustEffectHurt,   //只实现效果配置的技能伤害  (这里Almost 表示部分实现  还有触发其它技能、或者被动技能 属于混合式
    AttackerFade,     //附着型 仅伤害  比如地面一片火  烈焰风暴  半融合型 的技能
    SelfDestruct,     //自杀型技能  无需设置属性释放 如自杀人
    Dash ,            //冲刺类型
    RandomGenerate,   //随机产生型技能 如产生八个弹道偏移的子弹
    /// <summary>
    /// Implicit numbering gives Normal 0 through RandomGenerate 9, so LogicType_4 equals Seqence
    /// (4) and LogicType_5 equals JustEffectHurt (5).
    /// </summary>
    LogicType_4 = 4, LogicType_5 = 5, // ShotController.nSkillIDs 的下标
}

public enum MusicOnDisableType
{
    /// <summary>
    /// Explicit values run 0 to 5; Nothing at 0 is the default.
    /// </summary>
    Nothing     = 0,
    Stop        = 1,
    PauseTrue   = 2,
    PauseFalse  = 3,
    Play        = 4,
    StopAll     = 5
}


#region

namespace ClientProvider
{
    public enum ClientStatus
    {
        /// <summary>
        /// Disconnected is 0, the default, followed by TryConnect at 1 and Connected at 2.
        /// </summary>
        Disconnected,//离线
        TryConnect,
        Connected,
    }
}

#endregion

#endregion
