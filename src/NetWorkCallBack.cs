/*
 * Queues incoming server message packages handed in through CallbackFromServer, then on Unity's
 * per-frame Update takes them out one at a time and raises the event matched to each package's
 * message id. The queue and a pending flag are shared by the enqueue side and Update, and every
 * change to either happens under one lock object, so packages are dispatched in the order they
 * were queued. Subscribers register on the public events and get the package's raw buffer plus a
 * success flag, which the dispatcher sets to true in every case. InitAllMembers keeps the host
 * object across scene loads, so queued packages and subscriptions outlive scene changes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// A Unity component: Update is the only place its events are raised, so subscribers run wherever
/// Unity calls Update, never inside CallbackFromServer.
/// </summary>
public class NetWorkCallBack : MonoBehaviour
{
	#region 回调定义
	/// <summary>
	/// Shared signature of every event. Update passes true as isSuccess in every case, so
	/// subscribers cannot use the flag to tell failures apart. Buffer is the package's own array
	/// reference, so a subscriber that changes it also changes what later subscribers of the same
	/// event see.
	/// </summary>
	public delegate void CallbackDelegate( bool isSuccess, byte[] Buffer );

	#region 删档测试
	/// <summary>
	/// Test-account group. The names do not all follow the message ids: the heartbeat event fires
	/// on DisconnectRequest packages, and the from-server event fires on ToClientAllResponse
	/// packages.
	/// </summary>
	public event CallbackDelegate Callback_LoginAccount_Event;
	public event CallbackDelegate Callback_RegisterAccount_Event;
	public event CallbackDelegate Callback_HeartBeat_Event;
	public event CallbackDelegate Callback_FromServer_Event;
	#endregion

	/// <summary>
	/// Password login, code login and registration each have their own event and case, so a
	/// subscriber to one never sees packages meant for another.
	/// </summary>
	public event CallbackDelegate Callback_Login_Event;
	public event CallbackDelegate Callback_Login_By_Code_Event;
	public event CallbackDelegate Callback_Register_Event;

	/// <summary>
	/// An event with no subscriber still has its packages dequeued by Update; the package is then
	/// dropped with no log.
	/// </summary>
	public event CallbackDelegate Callback_LoginInfo_Event;
	public event CallbackDelegate Callback_InitPlayerHero_Event;
	public event CallbackDelegate Callback_GetAllHero_Event;
	public event CallbackDelegate Callback_GetDungeonInfo_Event;
	public event CallbackDelegate Callback_EnterDungeon_Event;
	public event CallbackDelegate Callback_EndGame_Event;
	public event CallbackDelegate Callback_Logout_Event;
	public event CallbackDelegate Callback_WipeResult_Event;
	public event CallbackDelegate Callback_GetAllItem_Event;
	public event CallbackDelegate Callback_Equip_Advance_Item_Event;
	public event CallbackDelegate Callback_Hero_Rank_Up;
	public event CallbackDelegate Callback_Summon_Hero;
	public event CallbackDelegate Callback_GestBestPlayer_Event;
	public event CallbackDelegate Callback_Hero_Star_UP_Event;
	public event CallbackDelegate Callback_Random_Nick_Event;
	public event CallbackDelegate Callback_Change_Nick_Event;
	public event CallbackDelegate Callback_Change_Head_Icon_Event;
	public event CallbackDelegate Callback_Change_Head_Frame_Event;
	public event CallbackDelegate Callback_Building_Level_Up_Event;
	public event CallbackDelegate Callback_Get_Resource_Building_Info_Event;
	public event CallbackDelegate Callback_Gain_Resource_Event;
	public event CallbackDelegate Callback_Change_Robot_Event;
	public event CallbackDelegate Callback_Init_ExInfo_Event;
	//材料房
	public event CallbackDelegate Callback_Time_Building_Levelup_Event;
	public event CallbackDelegate Callback_Get_Time_Building_Info_Event;
	//仓库
	public event CallbackDelegate Callback_Get_Ware_House_Info_Event;
	//工坊
	public event CallbackDelegate Callback_Get_MakeBuilding_Info_Event;
	//制作物品
	public event CallbackDelegate Callback_Make_Item_Event;
	//武器升级
	public event CallbackDelegate Callback_Weapon_Level_up_Event;
	//武器出售
	public event CallbackDelegate Callback_Weapon_Sell_Event;
	//武器装备
	public event CallbackDelegate Callback_Weapon_Equip_Event;
	//饰品升级
	public event CallbackDelegate Callback_Widget_Level_up_Event;
	//饰品出售
	public event CallbackDelegate Callback_Widget_Sell_Event;
	//饰品装备
	public event CallbackDelegate Callback_Widget_Equip_Event;
	//宠物
	public event CallbackDelegate Callback_Pet_GetList_Event;
	public event CallbackDelegate Callback_Pet_Actived_Event;
	public event CallbackDelegate Callback_Pet_Equiped_Event;
	public event CallbackDelegate Callback_Pet_Uprank_Event;
	public event CallbackDelegate Callback_Pet_Upstar_Event;
	public event CallbackDelegate Callback_Pet_Uplevel_Event;
	public event CallbackDelegate Callback_Player_HoldOff_Pet_Event;
	//使用物品
	public event CallbackDelegate Callback_Player_Use_Item_Event;
	/// <summary>
	/// Item use results arrive on three events: the general use result plus separate weapon and
	/// widget results, each keyed to its own message id.
	/// </summary>
	public event CallbackDelegate Callback_Use_Item_Weapon_Back_Event;
	public event CallbackDelegate Callback_Use_Item_Widget_Back_Event;
	public event CallbackDelegate Callback_Player_Sell_Item_Event;
	//无尽模式
	public event CallbackDelegate Callback_Endless_Mode_Info_Event;
	/// <summary>
	/// Endless-mode start, buy, end and item-use results each map to one endless message id in
	/// Update's switch.
	/// </summary>
	public event CallbackDelegate Callback_Endless_Mode_Start_Event;
	public event CallbackDelegate Callback_Endless_Mode_Buy_Item_Event;
	public event CallbackDelegate Callback_Endless_Mode_End_Event;
	public event CallbackDelegate Callback_Endless_Mode_Use_Item_Event;
	//英雄设置布阵
	public event CallbackDelegate Callback_BattleArraySet_Event;
	public event CallbackDelegate Callback_Hero_Level_Up_Event;
	public event CallbackDelegate Callback_Hero_Equiped_Event;
	public event CallbackDelegate Callback_Hero_Skill_Upgrade_Event;
	public event CallbackDelegate Callback_Hero_Add_Skill_Event;
	public event CallbackDelegate Callback_RankList_Gain_Event;
	public event CallbackDelegate Callback_GainPlayerDetailInfo_Event;
	public event CallbackDelegate Callback_ChangeDefArray;
	/// <summary>
	/// The arena events, from initial info through the battle record list, each map to one PVP or
	/// arena message id. For example, the challenge-end event fires on PvpOverResultRequest
	/// packages.
	/// </summary>
	public event CallbackDelegate Callback_GainArenaInitInfo;
	public event CallbackDelegate Callback_OnStartArenaChallengeResp;
	public event CallbackDelegate Callback_OnArenaChallengeEnd;
	public event CallbackDelegate Callback_OnArenaClearChallengeCD;
	public event CallbackDelegate Callback_OnArenaAgainstRecordList;
	public event CallbackDelegate Callback_OnGetRandomShopInfo;
	public event CallbackDelegate Callback_OnBuyRandomShopItem;
	public event CallbackDelegate Callback_OnRefreshRandomShopManual;
	public event CallbackDelegate Callback_OnGainMailList;
	/// <summary>
	/// Raised for BossNtf packages, not for a message named after the event.
	/// </summary>
	public event CallbackDelegate Callback_SpotNotification;
	public event CallbackDelegate Callback_OnGetMailAward;
	public event CallbackDelegate Callback_OnGetAllTaskItem;
	public event CallbackDelegate Callback_OnGetTaskAward;
	public event CallbackDelegate Callback_OnInitChat;
	public event CallbackDelegate Callback_OnSendChat;
	public event CallbackDelegate Callback_OnOtherChatNtf;
	public event CallbackDelegate Callback_OnInitLotteryView;
	public event CallbackDelegate Callback_OnLotteryBuyReq;
	public event CallbackDelegate Callback_OnBuyGoldByDiamond;
	public event CallbackDelegate Callback_OnClearCopyTimes;
	public event CallbackDelegate Callback_OnClearPVPTimes;
	public event CallbackDelegate Callback_AddPetOrHeroOrSthNtf;
	/// <summary>
	/// Raised for ChapterStateListRequest packages; the event name does not follow that message id.
	/// </summary>
	public event CallbackDelegate Callback_OnCheckFromServer;
	public event CallbackDelegate Callback_OnActivityFinishAward;
	public event CallbackDelegate Callback_OnGainChargeLog;
	public event CallbackDelegate Callback_ActivationCode;
	
	#endregion

	#region	 消息队列
	/// <summary>
	/// Lock object shared by CallbackFromServer and Update. Every write to mEventQueue and to
	/// isCheckingMyCallBack happens while it is held.
	/// </summary>
	private System.Object mSyncRootBackQueue = new System.Object();
	/// <summary>
	/// Packages waiting to be dispatched, oldest first. CallbackFromServer appends and Update
	/// removes one per frame. The generic Queue has no locking of its own, so every access goes
	/// through mSyncRootBackQueue.
	/// </summary>
	System.Collections.Generic.Queue<DataFormat.MsgPackage> mEventQueue = new System.Collections.Generic.Queue<DataFormat.MsgPackage>();
	#endregion

	/// <summary>
	/// True while packages may be waiting. CallbackFromServer sets it, and it is cleared only when
	/// Update finds the queue empty, so idle frames skip the lock entirely.
	/// </summary>
	bool isCheckingMyCallBack    = false;
	bool isNetStatusChanged      = false;
	bool mIsConnected            = true;

    /// <summary>
    /// 初始化模块运行
    /// </summary>
    public void InitAllMembers()
    {
        // Marks the host GameObject to survive scene loads, so the queue and every event
        // subscription stay alive. Until this is called, loading a new scene destroys the
        // component along with any packages still queued.
        DontDestroyOnLoad( gameObject );
    }

	/// <summary>
	/// Unity calls this once per frame. Each call dispatches at most one package, so a burst takes
	/// one frame per package plus one more frame to clear the flag. For example, with three
	/// packages queued, frames 1 to 3 dispatch one each, frame 4 sees Count 0, clears
	/// isCheckingMyCallBack and returns, and from frame 5 the outer check fails until a new package
	/// arrives.
	/// </summary>
	private void Update()
	{
		if( isCheckingMyCallBack )
		{

			// The package is taken out under the lock but dispatched after the lock is released,
			// so slow handlers never delay CallbackFromServer from queuing more.
			DataFormat.MsgPackage _package = null;
			lock( mSyncRootBackQueue )
			{
				if( mEventQueue.Count > 0 )
				{
					_package = mEventQueue.Dequeue();
				}
				else
				{
					// Cleared while the lock is held, so this cannot overwrite a true set by an
					// enqueue. Any package added after this point sets the flag again and is
					// picked up on a later frame.
					isCheckingMyCallBack = false;
				}
			}

			// Null means the queue was empty this frame. A null passed to CallbackFromServer is
			// also dequeued and skipped here, while the flag stays true, so later packages still
			// go out on the next frames.
			if( _package == null )
				return;

			#region 检测消息回调并派发至具体模块
			// MsgId is cast to int to match the int-cast case labels. An id with no matching case
			// falls out of the switch, and the package is discarded with no log.
			int _msgPackageId = (int)_package.MsgId;
			// The try wraps only the handler calls, so an exception from any subscriber is logged
			// and swallowed, and later frames keep dispatching. For a multicast event, subscribers
			// after the one that throws are not called for that package.
			try
			{
				// Case labels are compile-time constants and must be distinct, so each MsgID value
				// reaches exactly one event. Several event names do not match their message ids,
				// so find a handler by its case label, not by its event name.
				switch( _msgPackageId )
				{
					#region C2S 连接、断开

					#region 删档测试
					//登录游戏
					case (int)DataFormat.MsgID.LoginAccountResponse:
						{
							// The null check skips the call when nobody has subscribed; the
							// package has already left the queue either way.
							if( Callback_LoginAccount_Event != null ) Callback_LoginAccount_Event( true, _package.Buffer );
							break;
						}
					//注册游戏
					case (int)DataFormat.MsgID.RegisterAccountRequest:
						{
							if( Callback_RegisterAccount_Event != null ) Callback_RegisterAccount_Event( true, _package.Buffer );
							break;
						}
					//客户端断开连接
					case (int)DataFormat.MsgID.DisconnectRequest:
						{
							// Heartbeat subscribers are the ones notified when a DisconnectRequest
							// package arrives.
							if( Callback_HeartBeat_Event != null ) Callback_HeartBeat_Event( true, _package.Buffer );
							break;
						}
					//接收服务器
					case (int)DataFormat.MsgID.ToClientAllResponse:
						{
							// ToClientAllResponse packages go to the generic from-server event.
							if( Callback_FromServer_Event != null ) Callback_FromServer_Event( true, _package.Buffer );
							break;
						}	
					//注销
					case (int)DataFormat.MsgID.LoginOutRequest:
						{
							// This case sits in the test-account group, but it raises the logout
							// event declared with the main events, keyed to LoginOutRequest.
							if( Callback_Logout_Event != null ) Callback_Logout_Event( true, _package.Buffer );
							break;
						}
					#endregion

					#region 登录游戏
					//登录游戏
					case (int)DataFormat.MsgID.LoginRequest:
						{
							if( Callback_Login_Event != null ) Callback_Login_Event( true, _package.Buffer );
							break;
						}
    					//数据码登录(断线重连)
                    case (int)DataFormat.MsgID.LoginCodeRequest:
						{
							// Code-login packages go to their own event, separate from the
							// password login case above.
							if( Callback_Login_By_Code_Event != null ) Callback_Login_By_Code_Event( true, _package.Buffer );
							break;
						}
                    //注册游戏
                    case (int)DataFormat.MsgID.RegisterRequest:
						{
							if( Callback_Register_Event != null ) Callback_Register_Event( true, _package.Buffer );
							break;
						}
					//初始玩家信息
					case (int)DataFormat.MsgID.LoginInfoNtf:
						{
                            if( Callback_LoginInfo_Event != null ) Callback_LoginInfo_Event( true, _package.Buffer );
							break;
						}
					//初始玩家可选英雄
					case (int)DataFormat.MsgID.HeroInfoInitNtf:
						{
                            if( Callback_InitPlayerHero_Event != null ) Callback_InitPlayerHero_Event( true, _package.Buffer );
							break;
						}
					//获取所有英雄
					case (int)DataFormat.MsgID.HeroInfoListRequest:
						{
                            if( Callback_GetAllHero_Event != null ) Callback_GetAllHero_Event( true, _package.Buffer );
							break;
						}
					//获取副本信息
					case (int)DataFormat.MsgID.DungeonsInfoRequest:
						{
                            if( Callback_GetDungeonInfo_Event != null ) Callback_GetDungeonInfo_Event( true, _package.Buffer );
							break;
						}
					//进入战斗
					case (int)DataFormat.MsgID.DungeonsFightStartRequest:
						{
                            if( Callback_EnterDungeon_Event != null ) Callback_EnterDungeon_Event( true, _package.Buffer );
							break;
						}
					//推送副本战斗结果
					case (int)DataFormat.MsgID.DungeonsNtf:
						{
							// Dungeon result notifications raise the end-game event, not a
							// dungeon-named one.
							if( Callback_EndGame_Event != null ) Callback_EndGame_Event( true, _package.Buffer );
							break; 
						}
					//重置关卡副本
					case (int)DataFormat.MsgID.DungeonsWipeRequest:
						{
							// Packages with the DungeonsWipeRequest id raise the wipe-result
							// event.
							if( Callback_WipeResult_Event != null ) Callback_WipeResult_Event( true, _package.Buffer );
							break;
						}
					//获取物品装备、资源列表
					case (int)DataFormat.MsgID.ItemInfoListResponse:
						{
							if( Callback_GetAllItem_Event != null ) Callback_GetAllItem_Event( true, _package.Buffer );
							break;
						}
					//装备进阶
					case (int)DataFormat.MsgID.EquipAdvanceRequest:
						{
							if( Callback_Equip_Advance_Item_Event != null ) Callback_Equip_Advance_Item_Event( true, _package.Buffer );
							break;
						}
					//英雄进阶
					case (int)DataFormat.MsgID.HeroRankAdvanceRequest:
						{
							if( Callback_Hero_Rank_Up != null ) Callback_Hero_Rank_Up( true, _package.Buffer );
							break;
						}
					//召唤英雄
					case (int)DataFormat.MsgID.HeroSummonRequest:
						{
							if( Callback_Summon_Hero != null ) Callback_Summon_Hero( true, _package.Buffer );
							break;
						}
					//巅峰之战进、前三名推送
					case (int)DataFormat.MsgID.QueryTop3HeroNtf:
						{
							if( Callback_GestBestPlayer_Event != null ) Callback_GestBestPlayer_Event( true, _package.Buffer );
							break;
						}
					//英雄升星
					case (int)DataFormat.MsgID.HeroUpStarLevelRequest:
						{ 
							if( Callback_Hero_Star_UP_Event != null ) Callback_Hero_Star_UP_Event( true, _package.Buffer );
							break;
						}
					//随机昵称 1038
					case (int)DataFormat.MsgID.QueryRandomNicknameRequest:
						{
							if( Callback_Random_Nick_Event != null ) Callback_Random_Nick_Event( true, _package.Buffer );
							break;
						}
					//更改昵名  1040
					case (int)DataFormat.MsgID.UpdateNickAndHeadRequest:
						{
							if( Callback_Change_Nick_Event != null ) Callback_Change_Nick_Event( true, _package.Buffer );
							break;
						}
					//更换头像 1042
					case (int)DataFormat.MsgID.ChangeHeadIconRequest:
						{
							if( Callback_Change_Head_Icon_Event != null ) Callback_Change_Head_Icon_Event( true, _package.Buffer );
							break;
						}
					//更换头像框 1044
					case (int)DataFormat.MsgID.ChangeHeadFrameRequest:
						{
							if( Callback_Change_Head_Frame_Event != null ) Callback_Change_Head_Frame_Event( true, _package.Buffer );
							break;
						}
					//大厅升级 1046
					case (int)DataFormat.MsgID.CastellumBuildingRequest:
						{
							if( Callback_Building_Level_Up_Event != null ) Callback_Building_Level_Up_Event( true, _package.Buffer );
							break;
						}
					//获取建筑回复 1048
					case (int)DataFormat.MsgID.CastellumInfoListRequest:
						{
							if( Callback_Get_Resource_Building_Info_Event != null ) Callback_Get_Resource_Building_Info_Event( true, _package.Buffer );
							break;
						}
					//获取收益回复 1052
					case (int)DataFormat.MsgID.CastellumGetResultRequest:
						{
							if( Callback_Gain_Resource_Event != null ) Callback_Gain_Resource_Event( true, _package.Buffer );
							break;
						}
					//更换机器人 1054
					case (int)DataFormat.MsgID.ChangeRobotRequest:
						{
							if( Callback_Change_Robot_Event != null ) Callback_Change_Robot_Event( true, _package.Buffer );
							break;
						}
					//初始拓展信息 1050
					case (int)DataFormat.MsgID.ExInfoNtf:
						{
							if( Callback_Init_ExInfo_Event != null ) Callback_Init_ExInfo_Event( true, _package.Buffer );
							break;
						}
					//材料房升级 1056
					case (int)DataFormat.MsgID.MaterialRoomLevelUpRequest:
						{
							if( Callback_Time_Building_Levelup_Event != null ) Callback_Time_Building_Levelup_Event( true, _package.Buffer );
							break;
						}
					//获取材料建筑信息 1058
					case (int)DataFormat.MsgID.TimeBuildingInfoRequest:
						{
							if( Callback_Get_Time_Building_Info_Event != null ) Callback_Get_Time_Building_Info_Event( true, _package.Buffer );
							break;
						}
					//仓库请求 1060
					case (int)DataFormat.MsgID.WarehouseInfoRequest:
						{
							if( Callback_Get_Ware_House_Info_Event != null ) Callback_Get_Ware_House_Info_Event( true, _package.Buffer );
							break;
						}
					//工坊请求 1062
					case (int)DataFormat.MsgID.WorkshopInfoRequest:
						{
							if( Callback_Get_MakeBuilding_Info_Event != null ) Callback_Get_MakeBuilding_Info_Event( true, _package.Buffer );
							break;
						}
					//制作物品请求 1064
					case (int)DataFormat.MsgID.MakeItemRequest:
						{
							if( Callback_Make_Item_Event != null ) Callback_Make_Item_Event( true, _package.Buffer );
							break;
						}
					//武器升级 1066
					case (int)DataFormat.MsgID.WeaponUpgradeRequest:
						{
							if( Callback_Weapon_Level_up_Event != null ) Callback_Weapon_Level_up_Event( true, _package.Buffer );
							break;
						}
					//武器出售 1068
					case (int)DataFormat.MsgID.WeaponSellRequst:
						{
							if( Callback_Weapon_Sell_Event != null ) Callback_Weapon_Sell_Event( true, _package.Buffer );
							break;
						}

					//武器装备 1070
					case (int)DataFormat.MsgID.WeaponEquipRequst:
						{
							if( Callback_Weapon_Equip_Event != null ) Callback_Weapon_Equip_Event( true, _package.Buffer );
							break;
						}

					//饰品升级 1072
					case (int)DataFormat.MsgID.WidgetUpgradeRequest:
						{
							if( Callback_Widget_Level_up_Event != null ) Callback_Widget_Level_up_Event( true, _package.Buffer );
							break;
						}
					//饰品出售 1074
					case (int)DataFormat.MsgID.WidgetSellRequst:
						{
							if( Callback_Widget_Sell_Event != null ) Callback_Widget_Sell_Event( true, _package.Buffer );
							break;
						}

					//饰品装备 1076
					case (int)DataFormat.MsgID.WidgetEquipRequst:
						{
							if( Callback_Widget_Equip_Event != null ) Callback_Widget_Equip_Event( true, _package.Buffer );
							break;
						}

					//宠物列表获取 1078 
					case (int)DataFormat.MsgID.PetInfoRequest:
						{
							if( Callback_Pet_GetList_Event != null ) Callback_Pet_GetList_Event( true, _package.Buffer );
							break;
						}

					//激活宠物 1080
					case (int)DataFormat.MsgID.PetActivationRequest:
						{
							if( Callback_Pet_Actived_Event != null ) Callback_Pet_Actived_Event( true, _package.Buffer );
							break;
						}

					//出战宠物 1082
					case (int)DataFormat.MsgID.EquipPetRequest:
						{
							if( Callback_Pet_Equiped_Event != null ) Callback_Pet_Equiped_Event( true, _package.Buffer );
							break;
						}

					//宠物升阶 1084
					case (int)DataFormat.MsgID.PetAdvanceUpgradeRequest:
						{
							if( Callback_Pet_Uprank_Event != null ) Callback_Pet_Uprank_Event( true, _package.Buffer );
							break;
						}

					//宠物升星 1086
					case (int)DataFormat.MsgID.PetStarLevelUpdateRequest:
						{
							if( Callback_Pet_Upstar_Event != null ) Callback_Pet_Upstar_Event( true, _package.Buffer );
							break;
						}

					//宠物升级 1088
					case (int)DataFormat.MsgID.PetLevelUpdateRequest:
						{
							if( Callback_Pet_Uplevel_Event != null ) Callback_Pet_Uplevel_Event( true, _package.Buffer );
							break;
						}

					//玩家卸下宠物 1090
					case (int)DataFormat.MsgID.PetHoldOffRequest:
						{
							if( Callback_Player_HoldOff_Pet_Event != null ) Callback_Player_HoldOff_Pet_Event( true, _package.Buffer );
							break;
						}

					//玩家使用物品 1092
					case (int)DataFormat.MsgID.PlayerUseItemRequest:
						{
							if( Callback_Player_Use_Item_Event != null ) Callback_Player_Use_Item_Event( true, _package.Buffer );
							break;
						}

					//使用物品返回 1093
					case (int)DataFormat.MsgID.UseItemWeaponResponse:
						{
							if( Callback_Use_Item_Weapon_Back_Event != null ) Callback_Use_Item_Weapon_Back_Event( true, _package.Buffer );
							break;
						}

					//使用饰品返回 1094
					case (int)DataFormat.MsgID.UseItemWidgetResponse:
						{
							if( Callback_Use_Item_Widget_Back_Event != null ) Callback_Use_Item_Widget_Back_Event( true, _package.Buffer );
							break;
						}

					//玩家出售物品 1096
					case (int)DataFormat.MsgID.PlayerSellItemRequest:
						{
							if( Callback_Player_Sell_Item_Event != null ) Callback_Player_Sell_Item_Event( true, _package.Buffer );
							break;
						}

					//无尽模式信息请求 1098
					case (int)DataFormat.MsgID.EndlessInfoRequest:
						{
							if( Callback_Endless_Mode_Info_Event != null ) Callback_Endless_Mode_Info_Event( true, _package.Buffer );
							break;
						}

					// 无尽模式开始请求 1100
					case (int)DataFormat.MsgID.EndlessStartRequest:
						{
							if( Callback_Endless_Mode_Start_Event != null ) Callback_Endless_Mode_Start_Event(true, _package.Buffer);
							break;
						}
					//无尽模式商店购买 1102
					case (int)DataFormat.MsgID.EndlessBuyRequest:
						{
							if( Callback_Endless_Mode_Buy_Item_Event != null ) Callback_Endless_Mode_Buy_Item_Event( true, _package.Buffer );
							break;
						}
					//无尽模式结算请求 1104
					case (int)DataFormat.MsgID.EndlessEndRequest:
						{
							if( Callback_Endless_Mode_End_Event != null ) Callback_Endless_Mode_End_Event( true, _package.Buffer );
							break;
						}
					//无尽模式使用道具推送 1106
					case (int)DataFormat.MsgID.EndlessUseItemRequest:
						{
							if( Callback_Endless_Mode_Use_Item_Event != null ) Callback_Endless_Mode_Use_Item_Event( true, _package.Buffer );
							break;
						}

					//设置布阵 1108
					case (int)DataFormat.MsgID.HeroSetFormationRequest:
						{
							if( Callback_BattleArraySet_Event != null ) Callback_BattleArraySet_Event( true, _package.Buffer );
							break;
						}

					//英雄升级 1110
					case (int)DataFormat.MsgID.HeroLevelUpRequest:
						{
							if( Callback_Hero_Level_Up_Event != null ) Callback_Hero_Level_Up_Event( true, _package.Buffer );
							break;
						}

					//英雄技能升级 1114
					case (int)DataFormat.MsgID.HeroUpgradeSkillRequest:
						{
							if( Callback_Hero_Skill_Upgrade_Event != null ) Callback_Hero_Skill_Upgrade_Event( true, _package.Buffer );
							break;
						}

					// 英雄技能添加  1112
					case (int)DataFormat.MsgID.HeroAddSkillRequest:
						{
							// This case comes after skill upgrade in the switch, but case order
							// has no effect on dispatch; only the message id decides which case
							// runs.
							if ( Callback_Hero_Add_Skill_Event != null ) Callback_Hero_Add_Skill_Event( true, _package.Buffer );
							break;
						}

					//请求排行榜 1119
					case (int)DataFormat.MsgID.RankInfoRequest:
						{
							if( Callback_RankList_Gain_Event != null ) Callback_RankList_Gain_Event( true, _package.Buffer );
							break;
						}

					//获得玩家详细信息 1121 
					case (int)DataFormat.MsgID.PlayerInfoRequest:
						{
							if( Callback_GainPlayerDetailInfo_Event != null ) Callback_GainPlayerDetailInfo_Event( true, _package.Buffer );
							break;
						}

					// 竞技场阵容保存  1123
					case (int)DataFormat.MsgID.SaveSquadArenaHeroRequest: 
						{
							// Arena lineup save results raise Callback_ChangeDefArray, whose name
							// does not follow SaveSquadArenaHeroRequest.
							if( Callback_ChangeDefArray != null ) Callback_ChangeDefArray( true, _package.Buffer );
							break;
						}

					// 请求竞技场相关信息  1125
					case (int)DataFormat.MsgID.PvpInitRequest:
						{
							if ( Callback_GainArenaInitInfo != null ) Callback_GainArenaInitInfo( true, _package.Buffer );
							break;
						}

					// 竞技场请求对手 1127
					case (int)DataFormat.MsgID.StartArenaChallengeRequest: 
						{
							if ( Callback_OnStartArenaChallengeResp != null ) Callback_OnStartArenaChallengeResp( true, _package.Buffer );
							break;
						}

					// 竞技场战斗结束通知 1129
					case (int)DataFormat.MsgID.PvpOverResultRequest:
						{
							if ( Callback_OnArenaChallengeEnd != null ) Callback_OnArenaChallengeEnd( true, _package.Buffer );
							break;
						}

					// 竞技场清除挑战冷却 1131
					case (int)DataFormat.MsgID.ArenaClearChallengeCDRequest:
						{
							if ( Callback_OnArenaClearChallengeCD != null ) Callback_OnArenaClearChallengeCD( true, _package.Buffer );
							break;
						}

					// 竞技场查看战报 1133
					case (int)DataFormat.MsgID.PvpFightInfoRequest: 
						{
							if ( Callback_OnArenaAgainstRecordList != null ) Callback_OnArenaAgainstRecordList( true, _package.Buffer );
							break;
						}

					//获取随机商店信息
					case ( int )DataFormat.MsgID.RandomShopInfoRequest:
						{
							// From here on, break shares a line with the call; behaviour matches
							// the multi-line cases above.
							if( Callback_OnGetRandomShopInfo != null ) Callback_OnGetRandomShopInfo( true, _package.Buffer ); break;
						}

					//随机商店买 
					case ( int )DataFormat.MsgID.RandomShopBuyRequest:
						{
							if( Callback_OnBuyRandomShopItem != null ) Callback_OnBuyRandomShopItem( true, _package.Buffer ); break;
						}

					//随机商店手动刷新
					case ( int )DataFormat.MsgID.RandomShopFlushRequest:
						{
							if( Callback_OnRefreshRandomShopManual != null ) Callback_OnRefreshRandomShopManual( true, _package.Buffer ); break;
						}

					//获取邮箱列表
					case ( int )DataFormat.MsgID.GainMailInfoListRequest:
						{
							if( Callback_OnGainMailList != null ) Callback_OnGainMailList( true, _package.Buffer ); break;
						}

					//推送boss开始1140
					case (int)DataFormat.MsgID.BossNtf:
						{
							// BossNtf packages raise the spot-notification event.
							if (Callback_SpotNotification != null) Callback_SpotNotification(true, _package.Buffer); break;
						}

					//获取邮箱奖励
					case ( int )DataFormat.MsgID.GetMailRewardRequest:
						{
							if( Callback_OnGetMailAward != null ) Callback_OnGetMailAward( true, _package.Buffer ); break;
						}
					//获取成就列表
					case ( int )DataFormat.MsgID.TaskListGetRequest:
						{
							if( Callback_OnGetAllTaskItem != null ) Callback_OnGetAllTaskItem( true, _package.Buffer ); break;
						}
						
					//领取成就奖励
					case ( int )DataFormat.MsgID.TaskRewardGetRequest:
						{
							if( Callback_OnGetTaskAward != null ) Callback_OnGetTaskAward( true, _package.Buffer ); break;
						}
					//请求公会聊天
					case ( int )DataFormat.MsgID.ChatInfoRequest:
						{
							if( Callback_OnInitChat != null ) Callback_OnInitChat( true, _package.Buffer ); break;
						}
					//公会聊天
					case ( int )DataFormat.MsgID.ChatRequest:
						{
							if( Callback_OnSendChat != null ) Callback_OnSendChat( true, _package.Buffer ); break;
						}
						
					//聊天相应
					case ( int )DataFormat.MsgID.ChatNotice:
						{
							if( Callback_OnOtherChatNtf != null ) Callback_OnOtherChatNtf( true, _package.Buffer ); break;
						}
					//晶灵兑换 1155
					case ( int )DataFormat.MsgID.LotteryInfoRequest:
						{
							if( Callback_OnInitLotteryView != null ) Callback_OnInitLotteryView( true, _package.Buffer ); break;
						}
					//晶灵兑换	1157
					case ( int )DataFormat.MsgID.LotteryBuyRequest:
						{
							if( Callback_OnLotteryBuyReq != null ) Callback_OnLotteryBuyReq( true, _package.Buffer ); break;
						}
					
					//购买金币
					case ( int )DataFormat.MsgID.BuyGoldRequest:
						{
							if( Callback_OnBuyGoldByDiamond != null ) Callback_OnBuyGoldByDiamond( true, _package.Buffer ); break;
						}
					//重置副本次数 1161
					case ( int )DataFormat.MsgID.RestoreDungeontimesRequest:
						{
							if( Callback_OnClearCopyTimes != null ) Callback_OnClearCopyTimes( true, _package.Buffer ); break;
						}
					//重置pvp次数 1163
					case ( int )DataFormat.MsgID.RestorePvptimesRequest:
						{
							if( Callback_OnClearPVPTimes != null ) Callback_OnClearPVPTimes( true, _package.Buffer ); break;
						}
					//获得宠物、英雄等推送 1164
					case ( int )DataFormat.MsgID.AddPetOrHeroOrSthNtf:
						{
							if( Callback_AddPetOrHeroOrSthNtf != null ) Callback_AddPetOrHeroOrSthNtf( true, _package.Buffer ); break;
						}
						
					//章节信息返回 1166
					case ( int )DataFormat.MsgID.ChapterStateListRequest:
						{
							// ChapterStateListRequest packages raise Callback_OnCheckFromServer.
							if( Callback_OnCheckFromServer != null ) Callback_OnCheckFromServer( true, _package.Buffer ); break;
						}
					//领取活动奖励 1169
					case ( int )DataFormat.MsgID.ActivityAwardRequest:
						{
							if( Callback_OnActivityFinishAward != null ) Callback_OnActivityFinishAward( true, _package.Buffer ); break;
						}
					//充值请求 1167
					case ( int )DataFormat.MsgID.GainChargeLogRequest:
						{
							if( Callback_OnGainChargeLog != null ) Callback_OnGainChargeLog( true, _package.Buffer ); break;
						}
					//兑换码请求
					case ( int )DataFormat.MsgID.ActivationCodeRequest:
						{
							// Last case. A new message type needs both an event above and a case
							// here; otherwise its packages are dequeued and dropped silently.
							if( Callback_ActivationCode != null ) Callback_ActivationCode( true, _package.Buffer ); break;
						}
					#endregion

					#endregion
				}
			}
			catch( System.Exception _e )
			{
				// The message and stack trace are wrapped in Unity rich-text color tags, so the
				// entry shows orange in the console. The failing package is already dequeued and
				// is not retried.
				Debug.Log( "<color=orange>==========> Checking My CallBack Exception: " + _e.Message + _e.StackTrace + "</color>" );
			}

			#endregion
		}
	}

	/// <summary>
	/// Entry point for incoming packages. It only queues the package and raises the pending flag,
	/// so no event fires inside this call; dispatch waits for the next Update, one package per
	/// frame. Packages keep their enqueue order.
	/// </summary>
	public void CallbackFromServer( DataFormat.MsgPackage _msg )
	{
		lock( mSyncRootBackQueue )
		{
			mEventQueue.Enqueue( _msg );
			// Set under the same lock as the enqueue, so Update cannot clear the flag between the
			// two steps and leave a package waiting with the flag off.
			isCheckingMyCallBack = true;
		}
	}
}
