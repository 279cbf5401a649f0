/*
 * Gives the project's own names to the numeric message ids and result codes of the generated
 * protocol enums (soltevia, wind_common, sysaria, selrinix). Every member is a protocol enum
 * member cast to int, so no number is written here and each value follows its protocol enum. MsgID
 * holds the ids of incoming packages, while BasicProtoBufGameMsg and BasicProtoBufSdkMsg hold the
 * ids of outgoing requests. A request and its reply nearly always carry different ids, so adding a
 * request usually means adding its reply to MsgID as well. ResultFlag names the two ret values the
 * client tells apart.
 */
namespace DataFormat
{
    /// <summary>
    /// Ids of the packages the servers send, as read from the frame header. Each member is named after
    /// the dispatch case in NetWorkCallBack and takes the id of the reply its subscriber parses.
    /// </summary>
    public enum MsgID
    {
        /// <summary>
        /// LoginAccountResponse and the next member come from soltevia, not from sysaria, and share
        /// their stems (GAME_SDK_LOGIC_HCSH_LOGIN, GAME_SDK_LOGIC_HCSH_REGISTER) with the two
        /// members of BasicProtoBufSdkMsg, ending in _RESP where those end in _REQ. Every member
        /// has an explicit value, so reordering or inserting members here changes no id.
        /// </summary>
        LoginAccountResponse = (int)soltevia.solteviamsgid.GAME_SDK_LOGIC_HCSH_LOGIN_RESP,   // soltevia.sdk_sh_login_resp
        /// <summary>
        /// The Request suffix here and on most members below does not mean a request id: the value
        /// is a _RESP (or _NOTIFY) id. When adding a member, take the protocol's _RESP or _NOTIFY
        /// id, because this enum is compared with incoming ids and a _REQ id would never match a
        /// reply.
        /// </summary>
        RegisterAccountRequest = (int)soltevia.solteviamsgid.GAME_SDK_LOGIC_HCSH_REGISTER_RESP,   // soltevia.sdk_sh_register_resp
        /// <summary>
        /// DisconnectRequest has the same value as BasicMsg_HeartBeat_Req, GAME_MSGID_HEART_BEAT,
        /// so the heartbeat goes out and comes back under one id. It is the only id that appears in
        /// both directions in these enums.
        /// </summary>
        DisconnectRequest = (int)wind_common.wind_commonmsgid.GAME_MSGID_HEART_BEAT,   // heartbeat reply
        /// <summary>
        /// The casts are constant expressions, so members can serve as switch case labels. C#
        /// allows two members of one enum to share a value, but a switch that lists both as labels
        /// would then not compile.
        /// </summary>
        ToClientAllResponse = (int)wind_common.wind_commonmsgid.GAME_CONNECT_FORWARDING_SUCCESS,   // conn_tran_resp
        LoginOutRequest = (int)wind_common.wind_commonmsgid.GAME_MSGID_SERVER_BROKEN_CLIENT,   // svrbroken_client_resp (kick)
        /// <summary>
        /// From here on, ids come from sysaria.wind_msgid. LoginRequest and LoginCodeRequest share
        /// their stems with BasicMsg_Login_Req and BasicMsg_Login_ByCode_Req, ending in _RESP
        /// instead of _REQ.
        /// </summary>
        LoginRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_LOGIN_RESP,
        LoginCodeRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_LOGIN_BYCODE_RESP,
        RegisterRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_REGROLE_RESP,
        LoginInfoNtf = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_LOGIN_USERINFO_RESP,
        HeroInfoInitNtf = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_INITHERO_RESP,
        HeroInfoListRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_GETALLHERO_RESP,
        DungeonsInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PASSCOPY_LIST_RESP,
        DungeonsFightStartRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_START_INTDUNG_RESP,
        DungeonsNtf = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_END_INTDUNG_RESP,
        DungeonsWipeRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_SWEEPING_INTDUNG_RESP,
        ItemInfoListResponse = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_GETALLITEM_RESP,
        EquipAdvanceRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_RESP,
        HeroRankAdvanceRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_UPLEVEL_RESP,
        HeroSummonRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_HERO_FRAGMENT_ACTIVE_RESP,
        QueryTop3HeroNtf = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_BEST_COPY_PASS_LIST_RESP,
        HeroUpStarLevelRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_HERO_STAR_UP_RESP,
        QueryRandomNicknameRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_RAND_NICK_RESP,
        UpdateNickAndHeadRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_NICK_RESP,
        ChangeHeadIconRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADIMG_RESP,
        ChangeHeadFrameRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADFRAME_RESP,
        /// <summary>
        /// The names on each side often differ from the protocol stem, so match by the stem of the
        /// value. For example, CastellumBuildingRequest (BUILDING_UPLEVEL_RESP) pairs with
        /// BasicMsg_PlayerBuildingUpLevel_Req, and CastellumInfoListRequest
        /// (BUILDING_RESOURCE_RESP) pairs with BasicMsg_PlayerBuildingResource_Req.
        /// </summary>
        CastellumBuildingRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_UPLEVEL_RESP,
        CastellumInfoListRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_RESOURCE_RESP,
        CastellumGetResultRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_GAIN_RESP,
        ChangeRobotRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_CHANGE_ROBOT_RESP,
        ExInfoNtf = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_EXTRAINFO_RESP,
        MaterialRoomLevelUpRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIMEBUILD_UPLEVEL_RESP,
        TimeBuildingInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIME_BUILDING_RESP,
        WarehouseInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_RESP,
        WorkshopInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_INFO_RESP,
        MakeItemRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_MAKEITEM_RESP,
        WeaponUpgradeRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_WEAPON_UPLEVEL_RESP,
        WeaponSellRequst = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WEAPON_RESP,
        WeaponEquipRequst = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WEAPON_RESP,
        WidgetUpgradeRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_WIDGET_UPLEVEL_RESP,
        WidgetSellRequst = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WIDGET_RESP,
        WidgetEquipRequst = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WIDGET_RESP,
        PetInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_PET_LIST_RESP,
        PetActivationRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVED_PET_RESP,
        EquipPetRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_EQUIPED_RESP,
        PetAdvanceUpgradeRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPRANK_RESP,
        PetStarLevelUpdateRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPSTAR_RESP,
        PetLevelUpdateRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPLEVEL_RESP,
        PetHoldOffRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_HOLD_OFF_PET_RESP,
        PlayerUseItemRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ITEM_ACTION_RESP,
        UseItemWeaponResponse = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ADD_WEAPON_RESP,
        UseItemWidgetResponse = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ADD_WIDGET_RESP,
        PlayerSellItemRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_ITEM_RESP,
        /// <summary>
        /// The Endless members take the ULIMIT_RUNGUN ids. EndlessUseItemRequest uses the
        /// ULIMIT_USEITEM_RUNGUN stem, with the words in another order, and pairs with
        /// BasicMsg_Player_Ulimit_Rungun_Useitem_Req, whose value has the same stem.
        /// </summary>
        EndlessInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_INITINFO_RESP,
        EndlessStartRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_START_ULIMIT_RUNGUN_RESP,
        EndlessBuyRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_BUYITEM_RESP,
        EndlessEndRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_END_ULIMIT_RUNGUN_RESP,
        EndlessUseItemRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_USEITEM_RUNGUN_RESP,
        /// <summary>
        /// HeroSetFormationRequest (BATTLE_ARRAY_SET) pairs with BasicMsg_PlayerBattleArraySet_Req.
        /// SaveSquadArenaHeroRequest (DEFEND_ARRAY_SET) pairs with
        /// BasicMsg_Player_Arena_DefendArraySet_Req.
        /// </summary>
        HeroSetFormationRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_BATTLE_ARRAY_SET_RESP,
        HeroLevelUpRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_UPLEVEL_RESP,
        HeroUpgradeSkillRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_SKILL_UPLEVEL_RESP,
        HeroAddSkillRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ADD_HERO_SKILL_RESP,
        RankInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_BILLBOARD_RESP,
        PlayerInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_DETAILINFO_RESP,
        SaveSquadArenaHeroRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_DEFEND_ARRAY_SET_RESP,
        PvpInitRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_INIT_INFO_RESP,
        /// <summary>
        /// StartArenaChallengeRequest holds ARENA_START_CHALLENGE_RESP and pairs with
        /// BasicMsg_Player_Arena_Challenge_Once_Req, whose value is ARENA_START_CHALLENGE_REQ, even
        /// though its name says Once.
        /// </summary>
        StartArenaChallengeRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_START_CHALLENGE_RESP,
        PvpOverResultRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CHALLENGE_END_RESP,
        ArenaClearChallengeCDRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CLEAR_CHALLENGECDTIME_RESP,
        PvpFightInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_ARENA_CHALLENGE_REC_RESP,
        RandomShopInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_RAND_SHOPINFO_RESP,
        RandomShopBuyRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUY_RAND_SHOP_ITEM_RESP,
        RandomShopFlushRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_MANUAL_REFRESH_RAND_SHOP_ITEM_RESP,
        GainMailInfoListRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_MAIL_BRIEF_INFO_RESP,
        BossNtf = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_RED_SPOT_NOTIFICATION_RESP,   // the red spot (badge) notification, not a boss message
        GetMailRewardRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAIL_RECEIVE_AWARD_RESP,
        TaskListGetRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_ALL_TASKITEM_RESP,
        TaskRewardGetRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_RECEIVE_TASK_AWARD_RESP,
        ChatInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_CHAT_CHANNEL_RESP,
        ChatRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_RESP,
        /// <summary>
        /// ChatNotice takes a _NOTIFY id rather than a _RESP one, and no member of
        /// BasicProtoBufGameMsg shares its stem: the chat request uses CHAT_CONTENT.
        /// AddPetOrHeroOrSthNtf below is the same kind of member.
        /// </summary>
        ChatNotice = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHAT_INFO_NOTIFY,
        LotteryInfoRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_LOTTERY_VIEW_RESP,
        LotteryBuyRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_LOTTERY_BUY_RESP,
        BuyGoldRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_BUY_GOLDBYDIAMOND_RESP,
        /// <summary>
        /// RestoreDungeontimesRequest and RestorePvptimesRequest pair with
        /// BasicMsg_Player_Vip_Clear_Copy_Times_Req and
        /// BasicMsg_Player_Vip_Clear_Arena_Challege_Times_Req. BuyGoldRequest pairs with
        /// BasicMsg_Player_Vip_Buy_GoldByDiamond_Req.
        /// </summary>
        RestoreDungeontimesRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_COPY_TODTIMES_RESP,
        RestorePvptimesRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_ARENA_CHALLENGE_TIMES_RESP,
        AddPetOrHeroOrSthNtf = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ADD_WP_WD_PET_HERO_NOTIFY,
        ChapterStateListRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_IOS_RECHARGE_RESP,   // the iOS recharge check reply
        ActivityAwardRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVITY_FINISH_AWARD_RESP,
        GainChargeLogRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_APPLE_RECHARGE_LOG_NOTIFY_RESP,   // the recharge log push
        /// <summary>
        /// This is the last member and has no trailing comma, so a member added after it needs a
        /// comma on this line.
        /// </summary>
        ActivationCodeRequest = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_SH_ACTCODE_EXCHANGE_AWARD_RESP
    }

    /// <summary>
    /// Ids of the requests sent to the game server (the header msgid).
    /// </summary>
    public enum BasicProtoBufGameMsg
    {
        /// <summary>
        /// Each value here is a _REQ id that goes in the header of an outgoing frame. A reply to
        /// one of these is matched only if MsgID has a member with the same stem and a _RESP id.
        /// </summary>
        BasicMsg_HeartBeat_Req = (int)wind_common.wind_commonmsgid.GAME_MSGID_HEART_BEAT,
        BasicMsg_Login_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_LOGIN_REQ,
        BasicMsg_Login_ByCode_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_LOGIN_BYCODE_REQ,
        BasicMsg_RegRole_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_REGROLE_REQ,
        BasicMsg_Initplayerhero_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_INITHERO_REQ,
        BasicMsg_GetAllHero_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_GETALLHERO_REQ,
        BasicMsg_PlayerCopyPassList_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PASSCOPY_LIST_REQ,
        BasicMsg_StartIntDung_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_START_INTDUNG_REQ,
        BasicMsg_EndIntDung_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_END_INTDUNG_REQ,
        BasicMsg_PlayerFailedPassIntDung_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_FAILED_PASS_INTDUNG_REQ,
        BasicMsg_SweepingIntDung_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_SWEEPING_INTDUNG_REQ,
        BasicMsg_GetallItem_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_GETALLITEM_REQ,
        BasicMsg_HeroAdvancedEquipItem_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_REQ,
        BasicMsg_PlayerBattleArraySet_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_BATTLE_ARRAY_SET_REQ,
        BasicMsg_PlayerHeroUpLevel_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_UPLEVEL_REQ,
        BasicMsg_HeroAdvanceUpLevel_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_UPLEVEL_REQ,
        BasicMsg_HeroFragmentActive_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_HERO_FRAGMENT_ACTIVE_REQ,
        BasicMsg_PlayerBestIntListReq = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_BEST_COPY_PASS_LIST_REQ,
        BasicMsg_HeroStarUp_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_HERO_STAR_UP_REQ,
        BasicMsg_PlayerHeroSkillUpLevel_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_SKILL_UPLEVEL_REQ,
        BasicMsg_PlayerRandomNick_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_RAND_NICK_REQ,
        BasicMsg_PlayerChangeNick_req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_NICK_REQ,
        BasicMsg_PlayerChangeHeadImg_req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADIMG_REQ,
        BasicMsg_PlayerChangeHeadFrame_req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADFRAME_REQ,
        BasicMsg_PlayerBuildingUpLevel_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_UPLEVEL_REQ,
        BasicMsg_PlayerBuildingResource_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_RESOURCE_REQ,
        BasicMsg_PlayerResourceGain_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_GAIN_REQ,
        BasicMsg_PlayerResourceChangeRobot_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_CHANGE_ROBOT_REQ,
        BasicMsg_PlayerInitExtraInfo_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_EXTRAINFO_REQ,
        BasicMsg_PlayerTimeBuildingUpLevel_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIMEBUILD_UPLEVEL_REQ,
        BasicMsg_PlayerTimeBuildingInfo_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIME_BUILDING_REQ,
        BasicMsg_PlayerWarehouseInfo_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_REQ,
        BasicMsg_PlayerMakeBuildingInfo_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_INFO_REQ,
        BasicMsg_PlayerMakeItemMaking_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_MAKEITEM_REQ,
        BasicMsg_Player_Weapon_Uplevel_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_WEAPON_UPLEVEL_REQ,
        BasicMsg_Player_Sell_Weapon_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WEAPON_REQ,
        BasicMsg_Player_Weapon_Put_Request = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WEAPON_REQ,
        BasicMsg_Player_Widget_Uplevel_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_WIDGET_UPLEVEL_REQ,
        BasicMsg_Player_Sell_Widget_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WIDGET_REQ,
        BasicMsg_Player_Widget_Put_Request = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WIDGET_REQ,
        BasicMsg_Get_Pet_List_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_PET_LIST_REQ,
        BasicMsg_Pet_Actived_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVED_PET_REQ,
        BasicMsg_Pet_Equiped_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_EQUIPED_REQ,
        BasicMsg_Pet_Uprank_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPRANK_REQ,
        BasicMsg_Pet_Upstar_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPSTAR_REQ,
        BasicMsg_Pet_Uplevel_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPLEVEL_REQ,
        BasicMsg_Player_HoldOff_Pet_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_HOLD_OFF_PET_REQ,
        BasicMsg_Player_Use_Item_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ITEM_ACTION_REQ,
        BasicMsg_Player_Sell_Item_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_ITEM_REQ,
        BasicMsg_Player_Ulimit_Rungun_InitInfo_req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_INITINFO_REQ,
        BasicMsg_Player_Start_Ulimit_Rungun_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_START_ULIMIT_RUNGUN_REQ,
        BasicMsg_Player_End_Ulimit_Rungun_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_END_ULIMIT_RUNGUN_REQ,
        BasicMsg_Player_Ulimit_Rungun_Buyitem_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_BUYITEM_REQ,
        BasicMsg_Player_Ulimit_Rungun_Useitem_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_USEITEM_RUNGUN_REQ,
        BasicMsg_Player_Pause_Or_Exit_IntUng_Ulimit_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_PAUSE_INTUNG_ULIMIT_REQ,
        BasicMsg_Player_Set_New_GuideSn_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_SET_NEW_GUIDESN_REQ,
        BasicMsg_Player_View_Billboard_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_BILLBOARD_REQ,
        BasicMsg_Player_View_Detailinfo_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_DETAILINFO_REQ,
        BasicMsg_Player_Arena_DefendArraySet_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_DEFEND_ARRAY_SET_REQ,
        BasicMsg_Player_Arena_Init_Info_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_INIT_INFO_REQ,
        BasicMsg_Player_Arena_Challenge_Once_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_START_CHALLENGE_REQ,
        BasicMsg_Player_View_Arena_Challenge_Rec_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_ARENA_CHALLENGE_REC_REQ,
        BasicMsg_Player_Arena_Challenge_End_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CHALLENGE_END_REQ,
        BasicMsg_Player_Arena_Clear_Challege_CDTime_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CLEAR_CHALLENGECDTIME_REQ,
        BasicMsg_Player_View_Rand_ShopInfo_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_RAND_SHOPINFO_REQ,
        BasicMsg_Player_Buy_Rand_Shop_Item_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUY_RAND_SHOP_ITEM_REQ,
        BasicMsg_Player_Manual_Fresh_Rand_ShopItem_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_MANUAL_REFRESH_RAND_SHOP_ITEM_REQ,
        BasicMsg_Player_View_Mail_Brief_Info_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_MAIL_BRIEF_INFO_REQ,
        BasicMsg_Player_Mail_Receive_Award_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAIL_RECEIVE_AWARD_REQ,
        BasicMsg_Player_Get_All_TaskItem_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_ALL_TASKITEM_REQ,
        BasicMsg_Player_Receive_Task_Award_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_RECEIVE_TASK_AWARD_REQ,
        BasicMsg_Player_Init_Chat_Channel_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_CHAT_CHANNEL_REQ,
        BasicMsg_Player_Chat_Content_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_REQ,
        BasicMsg_Player_Init_Lottery_View_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_LOTTERY_VIEW_REQ,
        BasicMsg_Player_Lottery_Buy_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_LOTTERY_BUY_REQ,
        BasicMsg_Player_Vip_Buy_GoldByDiamond_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_BUY_GOLDBYDIAMOND_REQ,
        /// <summary>
        /// This request comes before the vip clear ids here, while its reply,
        /// ActivationCodeRequest, is last in MsgID. The order of members differs between the two
        /// enums and carries no meaning, since every value is explicit.
        /// </summary>
        BasicMsg_Player_Sh_Actcode_Exchange_Award_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_SH_ACTCODE_EXCHANGE_AWARD_REQ,
        BasicMsg_Player_Vip_Clear_Copy_Times_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_COPY_TODTIMES_REQ,
        BasicMsg_Player_Vip_Clear_Arena_Challege_Times_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_ARENA_CHALLENGE_TIMES_REQ,
        /// <summary>
        /// By stem this request pairs with ChapterStateListRequest in MsgID (IOS_RECHARGE_RESP),
        /// not with a member whose name mentions recharge. GainChargeLogRequest holds a different
        /// id, APPLE_RECHARGE_LOG_NOTIFY_RESP.
        /// </summary>
        BasicMsg_Player_Ios_Recharge_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_IOS_RECHARGE_REQ,
        BasicMsg_Player_Activity_Finish_Award_Req = (int)sysaria.wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVITY_FINISH_AWARD_REQ
    }

    /// <summary>
    /// Ids of the requests sent to the account server.
    /// </summary>
    public enum BasicProtoBufSdkMsg
    {
        /// <summary>
        /// These two ids come from soltevia, the same enum as the first two members of MsgID, and
        /// are kept apart from BasicProtoBufGameMsg, whose ids come from wind_common and sysaria.
        /// </summary>
        BasicMsg_Sdk_Login_Req = (int)soltevia.solteviamsgid.GAME_SDK_LOGIC_HCSH_LOGIN_REQ,
        BasicMsg_Sdk_Register_Req = (int)soltevia.solteviamsgid.GAME_SDK_LOGIC_HCSH_REGISTER_REQ
    }

    /// <summary>
    /// A reply's ret: success, or a login code the server no longer knows (log in again).
    /// </summary>
    public enum ResultFlag
    {
        /// <summary>
        /// Only these two ret values have names here. Casting any other ret to ResultFlag still
        /// works in C#, but the result equals neither member and its ToString gives the bare
        /// number.
        /// </summary>
        ResultFlag_Success = (int)selrinix.albeza_errordef.ALBEZA_SUCCESS,
        /// <summary>
        /// Match this by its value, ALBEZA_ERROR_USER_DONT_LOGIN from selrinix.albeza_errordef, not
        /// by the member name, which uses different words from the protocol.
        /// </summary>
        ResultFlag_AccountIdInvalid = (int)selrinix.albeza_errordef.ALBEZA_ERROR_USER_DONT_LOGIN
    }
}
