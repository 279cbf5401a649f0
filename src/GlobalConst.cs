/*
 * Holds the shared compile-time constants: animation keys and event names, sprite, layer, object
 * and path names, limits, lookup numbers and save keys, plus one replaceable persistence object.
 * Because they are const, their values are copied into the code that uses them, so changing one
 * means rebuilding that code. Reading a const does not run the class's static initializer; only
 * touching Persist does.
 */
using UnityEngine;

/// <summary>
/// Has only const and static members, so it is used through the type name.
/// </summary>
public class GlobalConst
{
    /// <summary>
    /// 动画状态键值
    /// </summary>
    public const string AnimKey_FireSpeed = "FireSpeed";

    /// <summary>
    /// 开枪
    /// </summary>
    public const string AnimKey_FireInt = "fireInt";

    /// <summary>
    /// 上浮
    /// </summary>
    public const string AnimKey_isUp = "isUp";

    /// <summary>
    /// 悬浮状态
    /// </summary>
    public const string AnimKey_floatInt = "floatInt";

    /// <summary>
    /// 技能
    /// </summary>
    public const string AnimKey_skillInt = "skillInt";

    /// <summary>
    /// 状态
    /// </summary>
    public const string AnimKey_stateInt = "stateInt";

    /// <summary>
    /// The key strings mix leading upper and lower case (FireSpeed, fireInt), and C# string
    /// equality is case-sensitive, so each must be used exactly as written.
    /// </summary>
    public const string AnimKey_RunStynchro = "RunStynchro";

    /// <summary>
    /// 换人
    /// </summary>
    public const int AnimValue_SwitchPlayer = 99;

    /// <summary>
    /// 死亡
    /// </summary>
    public const int AnimValue_DeadthInt = 999;

    /// <summary>
    /// 动画事件键值
    /// </summary>
    public const string AnimEvent_FireBullet = "FireBullet";
    public const string AnimEvent_AddSelfBuff = "AddSelfBuff";
    public const string AnimEvent_ActionSound = "ActionSound";
    /// <summary>
    /// The string value (SkillSoundId1) differs from the field name (PlaySkillSound1); the value is
    /// the text in use.
    /// </summary>
    public const string AnimEvent_PlaySkillSound1 = "SkillSoundId1";
    public const string AnimEvent_PlaySkillSound2 = "SkillSoundId2";

    public const string AnimKey_IsLoadingRun = "IsLoadingRun";

    /// <summary>
    /// 动画事件值
    /// </summary>

    public const int AnimEventValue_CallEnd = 1;//释放技能事件
    /// <summary>
    /// The event values 1 and 2 are distinct, so a new event value needs a number not already used
    /// here.
    /// </summary>
    public const int AnimEventValue_CombineSkillEnd = 2;//合体技事件

    /// <summary>
    /// 建筑升级时材料最大消耗数
    /// </summary>
    public const int MaxValue_BuildingResConsumeCount = 2;


    #region 资源目录

    public const string String_ResIconHead = "ResourceIcon";

    public const string String_PetHeadFrame = "Pet_Frame";

    /// <summary>
    /// Same text as Equipment_Frame further down.
    /// </summary>
    public const string String_EquipmentFrame = "Equipment_Frame";

    /// <summary>
    /// Same text as RoleType below, so both yield "Type".
    /// </summary>
    public const string String_PetTypeIcon = "Type";

    public const string String_ItemType = "ItemType";


    public const string String_SpriteName_Button03 = "Button03";

    public const string String_SpriteName_Button01 = "Button01";

    public const string String_SpriteName_MailBk = "MailBk";

    #endregion


    #region 邮件邮箱设置
    /// <summary>
    /// The icon numbering runs in reverse: open uses MailIcon03, new notice MailIcon02 and award
    /// MailIcon01.
    /// </summary>
    public const string String_SpriteName_MailOpenBk = "MailOpenBk";

    public const string String_SpriteName_MailOpenIcon = "MailIcon03";

    public const string String_SpriteName_MailNewNoticeIcon = "MailIcon02";

    public const string String_SpriteName_MailAwardIcon = "MailIcon01";

    #endregion


    #region 音效类别

    public const string String_AudioCategory_Music = "Music"; //背景音乐
    public const string String_AudioCategory_SFX = "SFX"; //音效

    #endregion

    public const string String_PVPSceneCopySendId = "FFFFFF01";

    /// <summary>
    /// Ends in an underscore and reads as a prefix, e.g. joined with code 5 it gives "ErrorCode_5".
    /// </summary>
    public const string String_PrefixServerErrorCode = "ErrorCode_";

    /// <summary>
    ///Layer名称
    /// </summary>
    public const string LayerName_PlayerCollider = "PlayerCollider";
    /// <summary>
    /// The text can differ from the field name, as with LayerName_Effect, which holds
    /// "EffectNormal".
    /// </summary>
    public const string LayerName_EnemyCollider = "EnemyCollider";
    public const string LayerName_Player = "Player";
    public const string LayerName_Enemy = "Enemy";
    public const string LayerName_Bullet = "Bullet";
    public const string LayerName_Effect = "EffectNormal";
    public const string LayerName_NGUI = "NGUI";
    public const string LayerName_Mainframe_Buliding = "MainFrameBuliding";
    public const string LayerName_UI = "UI";

    /// <summary>
    ///gameObject名称
    /// </summary>
    public const string ObjName_Road1 = "Road1";
    public const string ObjName_StartPoint = "startpoint";
    public const string ObjName_ResetPoint = "resetpoint";
    public const string ObjName_HeadTop = "headtop";
    /// <summary>
    /// These end in an underscore and read as prefixes to which an identifier is appended.
    /// </summary>
    public const string Summon_Hero = "summon_";      //召唤图标
    public const string UnSummon_Hero = "unsummon_";  //蒙灰的召唤图标

    /// <summary>
    ///icon名称及路径
    /// </summary>
    public const string Hero_Type = "herotype_";
    public const string RoleType = "Type";
    public const string Equipment = "equipment_";
    public const string Battle = "battle_";

    //装备,头像icon边框
    public const string Equipment_Icon = "Euipment_Icon_";
    public const string Equipment_Frame = "Equipment_Frame";
    public const string Head_Frame = "Head_Frame";

    public const string Hero_Body = "HeroBody_";        //英雄图标
    public const string SkillDesc = "skillDesc_";       //技能图标

    public const string RankBk = "RankBk";
    public const string Rank = "Rank";
    public const string PKWin = "PKWin";
    public const string PKLose = "PKLose";
    public const string PKArrowUp = "PKArrowUp";
    public const string PKArrowDown = "PKArrowDown";

    /// <summary>
    /// 资源目录
    /// </summary>
    public const string Path_Particle = "Particle";
    /// <summary>
    /// Paths use '/' separators with no leading slash, and this one is a subfolder of
    /// Path_Particle, as are ParticleIcon and ParticleUI.
    /// </summary>
    public const string Path_ParticleBullet = "Particle/Bullet";
    public const string Path_DefaultResource = "DefaultResource";
    public const string Path_Weapon = "Prefabs/Weapon";
    public const string Path_Widget = "Prefabs/Widgets";   //特效和其他不穿透的相机显示
    public const string Path_Exhibit = "Prefabs/RoleExhibit";
    public const string Path_ExhibitPet = "Prefabs/PetExhibit";
    public const string Path_Pet = "Prefabs/Pet";
    public const string Path_ParticleIcon = "Particle/icon";
    public const string Path_ParticleUI = "Particle/UI";
    public const string Path_Texture = "Texture";
    /// <summary>
    /// Only this path ends with a slash: appending "X" gives "Audio/Music/X", while Path_Texture +
    /// "X" gives "TextureX".
    /// </summary>
    public const string Path_Music = "Audio/Music/";
    public const string Path_HeroIcon = "Texture/HeroBody";

    /// <summary>
    /// 传送门名称
    /// </summary>
    public const string Path_Portal = "Particle/Portal";
    public const string Name_Portal = "Portal";
    public const string Name_Appear = "Appear";

    /// <summary>
    /// Bind名字 新添加的请先约定，不要随便改名
    /// </summary>
    public const string BindName_FirePoint = "firepoint";   //炮口
    /// <summary>
    /// All bind names are lower case, and only skill2_point contains an underscore.
    /// </summary>
    public const string BindName_Skill2Point = "skill2_point";
    public const string BindName_HitPosition = "hitposition";   //角色击中点
    public const string BindName_PetPoint = "petpoint";   //小精灵头顶位置

    /// <summary>
    /// 改名需要砖石数
    /// </summary>
    public const int NeedNum_ChangeNickName = 100;

    /// <summary>
    /// 登陆界面 服务器列表一页最大数量
    /// </summary>
    public const int MaxNum_ServerListPerPage = 10;

    /// <summary>
    ///  用户名最短长度
    /// </summary>
    public const int MaxNum_RegisterNameMinLength = 5;

    /// <summary>
    ///  用户密码最短长度
    /// </summary>
    public const int MaxNum_RegisterPwdMinLength = 6;

    /// <summary>
    /// 扫荡可执行次数
    /// </summary>
    public const int MaxNum_WipeCount = 10;

    /// <summary>
    /// 最大排行榜显示page数
    /// </summary>
    public const int MaxNum_RankListMaxPage = 20;

    /// <summary>
    /// 经验的ID
    /// </summary>
    public const int ItemId_Exp = 998998998;

    public const string String_SpriteName_ExPIcon = "EXPIcon";

    /// <summary>
    /// 距离转换米的计算系数
    /// </summary>
    public const int Int_DistanceToMeterParam = 10;

    public const int Int_Param_RedPointInvalid = 0;

    public const int Int_CopyEliteNeedSub = 1000;

    public const int RankID_Arena_Real = 301;
    public const int RankID_Unlimit_Real = 201;

    public const float DelayTime_Loading = 0.5f;
    public const float Float_PVPPlayerWithCurPlayerDist = 3.2f;
    public const float Float_PVPPlayerStartInViewPointPosX = 1.2f;
    public const int Int_UnlockEliteNeedClearCopyId = 14;

    public const int MaxNum_EquipSkill = 6;  //装备技能的最大个数
    public const int MaxNum_PetStarLevel = 5;   //小精灵最大星级
    public const int MaxNum_PetEquipCount = 4;  //小精灵装备数量
    public const int MaxLevel_PetRank = 5;       //小精灵最大品阶
    public const int MaxNum_HeroStarLevel = 5;
    public const int MaxNum_HeroRank = 11;
    /// <summary>
    /// These three type numbers run consecutively from 1, not from 0.
    /// </summary>
    public const int Type_KeJi = 1;
    public const int Type_XiuZhen = 2;
    public const int Type_QiHuan = 3;
    public const int Depth_ChooseWarningFrame = 22;

    public const int MaxNum_RankListItem = 5;
    public const int MaxNum_ChatSendChar = 150;
    public const int MaxNum_BeatCountOff = 15;

    #region UI界面名字定义
    /// <summary>
    /// ID_Game is lower case while the other screen ids are capitalised.
    /// </summary>
    public const string ID_Login = "Login";
    public const string ID_MainFrame = "MainFrame";
    public const string ID_Game = "game";
    public const string ID_Loading = "Loading";
    #endregion

    #region GameDefine参数
    /// <summary>
    /// The numbers rise in order but with gaps (3 then 8, 20 then 29), and no two in this group are
    /// equal.
    /// </summary>
    public const int GameDefine_RankGrowNum = 2;
    public const int GameDefine_LevelScale = 3;
    public const int GameDefine_HitRateTranslate = 8;
    public const int GameDefine_HitRateScale = 9;
    public const int GameDefine_PowerParam = 10;
    public const int GameDefine_LevelOff = 13;
    public const int GameDefine_ChooseHeroId = 17;
    public const int GameDefine_ChooseHeroHeadId = 18;
    public const int GameDefine_ChooseHerHeadFrameId = 19;
    public const int GameDefine_PetAttackBaseSpeed = 20;
    public const int GameDefine_RoleDropHoleData = 29;
    public const int GameDefine_HeroStartCD = 30;
    public const int GameDefine_ChangeChallengeListAction = 33;
    public const int GameDefine_PVPCoolDownTime = 34;
    public const int GameDefine_ClearChallengeCDConsume = 37;
    public const int GameDefine_PVPWinAwardScale = 38;
    public const int GameDefine_PVPLoseAwardScale = 39;
    public const int GameDefine_ArenaChallengeTimesMax = 41;
    public const int GameDefine_PVPSceneIds = 42;
    public const int GameDefine_PVPNeedValue = 45;
    /// <summary>
    /// The chat entries run from 47 to 53 but skip 52.
    /// </summary>
    public const int GameDefine_ChatLevelLimit = 47;//聊天等级限制
    public const int GameDefine_ChatCD = 48;//聊天CD
    public const int GameDefine_ChatFreeTimes = 49;//免费聊天条数
    public const int GameDefine_ChatFreeTimesResetTime = 50;//免费次数刷新时间
    public const int GameDefine_ChatConsume = 51;//超过免费条数后的聊天载体消耗
    public const int GameDefine_ChatLogMaxNum = 53;//最大聊天记录保存数
    public const int GameDefine_BuyGoldParams = 54;       // 购买金币进度条的刻度值
    public const int GameDefine_HitSpaceInterval = 60;
    public const int GameDefine_HitCount = 61;
    public const int GameDefine_PVPGBMID = 62;//竞技场引导boss的怪物id
    #endregion

    #region PropertyDefine
    public const int PropertyDefine_Hp = 1;
    public const int PropertyDefine_Mp = 2;
    #endregion

    #region PlayerData Save key

    /// <summary>
    /// 最后一次登陆的游戏id
    /// </summary>
    public const string PlayerSaveKey_LastServerId = "PlayerSaveKey_LastServerId";

    /// <summary>
    /// 记忆帐号
    /// </summary>
    public const string PlayerSaveKey_UserName = "PlayerSaveKey_UserName";

    /// <summary>
    /// 记忆密码
    /// </summary>
    public const string PlayerSaveKey_Pwd = "PlayerSaveKey_Pwd";

    /// <summary>
    /// 无尽试炼 自动使用物品列表
    /// </summary>
    public const string PlayerSaveKey_EndlessAutoUseCheckList = "PlayerSaveKey_EndlessAutoUseCheckList";




    /// <summary>
    /// 设置界面选项
    /// </summary>
    public const string PlayerSaveKey_SettingToggle = "PlayerSaveKey_SettingToggle";
    #endregion


    /// <summary>
    /// Public and mutable, so any code can swap in another IPersist. It is created when
    /// GlobalConst's static fields first initialize, and reading consts alone does not trigger
    /// that.
    /// </summary>
    public static IPersist Persist = new PlayerPrefsPersist();
}
