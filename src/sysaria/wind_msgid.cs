#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using scg = global::System.Collections.Generic;
namespace sysaria {
  #region Enums
  /// <summary>
  /// The contract name is fixed in the attribute, so renaming the C# enum alone leaves the name
  /// protobuf-net uses for this contract unchanged. The underlying type is int by default, which
  /// holds the whole range 1000 to 1171. Casting any int to this type succeeds, even one outside
  /// that range; Enum.IsDefined is the check that tells a named member from an unnamed value.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"wind_msgid")]
  public enum wind_msgid {

    /// <summary>
    /// This is the lowest value. No member maps to 0, so default(wind_msgid), a fresh field of this
    /// type or a cast of 0 holds an unnamed value. When this enum is a protobuf field, 1000 is
    /// written as the varint bytes 0xE8 0x07: the low seven bits 0x68 get the continuation bit, and
    /// 1000 &gt;&gt; 7 = 7 gives the second byte.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_LOGIN_REQ", Value=1000)]
    GAME_MSGID_CLIENT_LOGIN_REQ = 1000,

    /// <summary>
    /// Same stem as 1000 and one value higher, so 1000 + 1 = 1001. That pairing is a naming
    /// convention only: no attribute links the two members. It also fails at several places below,
    /// such as 1004, 1093 and 1112.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_LOGIN_RESP", Value=1001)]
    GAME_MSGID_CLIENT_LOGIN_RESP = 1001,

    /// <summary>
    /// Values follow list position, not name groups. PRE_LOGIN takes 1002 and 1003, after LOGIN's
    /// 1000 and 1001. A range check over 1000 to 1003 therefore mixes both stems.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PRE_LOGIN_REQ", Value=1002)]
    GAME_MSGID_CLIENT_PRE_LOGIN_REQ = 1002,

    /// <summary>
    /// Renumbering a member, in both the constant and the attribute, changes its meaning for stored
    /// data. Data written with the old number then decodes as whatever member now holds that
    /// number, or as no member.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PRE_LOGIN_RESP", Value=1003)]
    GAME_MSGID_CLIENT_PRE_LOGIN_RESP = 1003,

    /// <summary>
    /// This RESP has no REQ of the same stem. Before it, REQ members sit on even values (1000,
    /// 1002). From 1005 they sit on odd ones, so the parity of a value tells nothing fixed about
    /// its suffix; only the name does.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_LOGIN_USERINFO_RESP", Value=1004)]
    GAME_MSGID_CLIENT_LOGIN_USERINFO_RESP = 1004,

    /// <summary>
    /// The neighbour rule resumes here with REQ on odd values: 1005 with 1006, 1007 with 1008. It
    /// holds without a break up to 1091 with 1092.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_REGROLE_REQ", Value=1005)]
    GAME_MSGID_CLIENT_REGROLE_REQ = 1005,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_REGROLE_RESP", Value=1006)]
    GAME_MSGID_CLIENT_REGROLE_RESP = 1006,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_GETALLHERO_REQ", Value=1007)]
    GAME_MSGID_CLIENT_GETALLHERO_REQ = 1007,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_GETALLHERO_RESP", Value=1008)]
    GAME_MSGID_CLIENT_GETALLHERO_RESP = 1008,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_INITHERO_REQ", Value=1009)]
    GAME_MSGID_CLIENT_INITHERO_REQ = 1009,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_INITHERO_RESP", Value=1010)]
    GAME_MSGID_CLIENT_INITHERO_RESP = 1010,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_HEROMAINFIGHT_REQ", Value=1011)]
    GAME_MSGID_CLIENT_HEROMAINFIGHT_REQ = 1011,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_HEROMAINFIGHT_RESP", Value=1012)]
    GAME_MSGID_CLIENT_HEROMAINFIGHT_RESP = 1012,

    /// <summary>
    /// The INTDUNG stem is spread out. START is at 1013, END at 1021, SWEEPING at 1023 and
    /// FAILED_PASS at 1116. Grouping these by value needs each number listed, because no single
    /// range covers them without taking in other stems.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_START_INTDUNG_REQ", Value=1013)]
    GAME_MSGID_CLIENT_START_INTDUNG_REQ = 1013,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_START_INTDUNG_RESP", Value=1014)]
    GAME_MSGID_CLIENT_START_INTDUNG_RESP = 1014,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_BUYITEM_REQ", Value=1015)]
    GAME_MSGID_CLIENT_BUYITEM_REQ = 1015,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_BUYITEM_RESP", Value=1016)]
    GAME_MSGID_CLIENT_BUYITEM_RESP = 1016,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_GETALLITEM_REQ", Value=1017)]
    GAME_MSGID_CLIENT_GETALLITEM_REQ = 1017,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_GETALLITEM_RESP", Value=1018)]
    GAME_MSGID_CLIENT_GETALLITEM_RESP = 1018,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PASSCOPY_LIST_REQ", Value=1019)]
    GAME_MSGID_CLIENT_PASSCOPY_LIST_REQ = 1019,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PASSCOPY_LIST_RESP", Value=1020)]
    GAME_MSGID_CLIENT_PASSCOPY_LIST_RESP = 1020,

    /// <summary>
    /// END pairs with 1022 by the +1 rule, eight values after START_INTDUNG_REQ at 1013. The
    /// PASSCOPY_LIST pair at 1019/1020 sits between them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_END_INTDUNG_REQ", Value=1021)]
    GAME_MSGID_CLIENT_END_INTDUNG_REQ = 1021,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_END_INTDUNG_RESP", Value=1022)]
    GAME_MSGID_CLIENT_END_INTDUNG_RESP = 1022,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_SWEEPING_INTDUNG_REQ", Value=1023)]
    GAME_MSGID_CLIENT_SWEEPING_INTDUNG_REQ = 1023,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_SWEEPING_INTDUNG_RESP", Value=1024)]
    GAME_MSGID_CLIENT_SWEEPING_INTDUNG_RESP = 1024,

    /// <summary>
    /// Members with the HERO stem lie in two bands. ADVANCED and FRAGMENT_ACTIVE are at 1025 to
    /// 1030 and STAR_UP at 1033/1034. HERO_UPLEVEL is at 1109/1110 and HERO_SKILL_UPLEVEL at
    /// 1113/1114.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_REQ", Value=1025)]
    GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_REQ = 1025,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_RESP", Value=1026)]
    GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_RESP = 1026,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_HERO_ADVANCED_UPLEVEL_REQ", Value=1027)]
    GAME_MSGID_CLIENT_HERO_ADVANCED_UPLEVEL_REQ = 1027,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_HERO_ADVANCED_UPLEVEL_RESP", Value=1028)]
    GAME_MSGID_CLIENT_HERO_ADVANCED_UPLEVEL_RESP = 1028,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_HERO_FRAGMENT_ACTIVE_REQ", Value=1029)]
    GAME_MSGID_CLIENT_HERO_FRAGMENT_ACTIVE_REQ = 1029,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_HERO_FRAGMENT_ACTIVE_RESP", Value=1030)]
    GAME_MSGID_CLIENT_HERO_FRAGMENT_ACTIVE_RESP = 1030,

    /// <summary>
    /// BEST_COPY_PASS_LIST at 1031/1032 has a stem separate from PASSCOPY_LIST at 1019/1020. The
    /// two are distinct members with their own numbers, despite the similar words.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_BEST_COPY_PASS_LIST_REQ", Value=1031)]
    GAME_MSGID_CLIENT_BEST_COPY_PASS_LIST_REQ = 1031,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_BEST_COPY_PASS_LIST_RESP", Value=1032)]
    GAME_MSGID_CLIENT_BEST_COPY_PASS_LIST_RESP = 1032,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_HERO_STAR_UP_REQ", Value=1033)]
    GAME_MSGID_CLIENT_HERO_STAR_UP_REQ = 1033,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_HERO_STAR_UP_RESP", Value=1034)]
    GAME_MSGID_CLIENT_HERO_STAR_UP_RESP = 1034,

    /// <summary>
    /// LOGIN_BYCODE is at 1035/1036, apart from the other login-named values at 1000 to 1004. A
    /// range test for login messages over 1000 to 1004 does not include it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_LOGIN_BYCODE_REQ", Value=1035)]
    GAME_MSGID_CLIENT_LOGIN_BYCODE_REQ = 1035,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_LOGIN_BYCODE_RESP", Value=1036)]
    GAME_MSGID_CLIENT_LOGIN_BYCODE_RESP = 1036,

    /// <summary>
    /// The nickname and head-image members form a run of three pairs: RAND_NICK at 1037/1038,
    /// CHANGE_NICK at 1039/1040 and CHANGE_HEADIMG at 1041/1042. HEADFRAME continues the run at
    /// 1043/1044.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_RAND_NICK_REQ", Value=1037)]
    GAME_MSGID_CLIENT_PLAYER_RAND_NICK_REQ = 1037,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_RAND_NICK_RESP", Value=1038)]
    GAME_MSGID_CLIENT_PLAYER_RAND_NICK_RESP = 1038,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_CHANGE_NICK_REQ", Value=1039)]
    GAME_MSGID_CLIENT_PLAYER_CHANGE_NICK_REQ = 1039,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_CHANGE_NICK_RESP", Value=1040)]
    GAME_MSGID_CLIENT_PLAYER_CHANGE_NICK_RESP = 1040,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADIMG_REQ", Value=1041)]
    GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADIMG_REQ = 1041,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADIMG_RESP", Value=1042)]
    GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADIMG_RESP = 1042,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADFRAME_REQ", Value=1043)]
    GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADFRAME_REQ = 1043,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADFRAME_RESP", Value=1044)]
    GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADFRAME_RESP = 1044,

    /// <summary>
    /// The building-related stems fill 1045 to 1064 in ten consecutive pairs. Among them,
    /// BUILDING_UPLEVEL (1045) and TIMEBUILD_UPLEVEL (1055) are separate stems with separate
    /// numbers.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_BUILDING_UPLEVEL_REQ", Value=1045)]
    GAME_MSGID_CLIENT_PLAYER_BUILDING_UPLEVEL_REQ = 1045,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_BUILDING_UPLEVEL_RESP", Value=1046)]
    GAME_MSGID_CLIENT_PLAYER_BUILDING_UPLEVEL_RESP = 1046,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_BUILDING_RESOURCE_REQ", Value=1047)]
    GAME_MSGID_CLIENT_PLAYER_BUILDING_RESOURCE_REQ = 1047,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_BUILDING_RESOURCE_RESP", Value=1048)]
    GAME_MSGID_CLIENT_PLAYER_BUILDING_RESOURCE_RESP = 1048,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_INIT_EXTRAINFO_REQ", Value=1049)]
    GAME_MSGID_CLIENT_PLAYER_INIT_EXTRAINFO_REQ = 1049,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_INIT_EXTRAINFO_RESP", Value=1050)]
    GAME_MSGID_CLIENT_PLAYER_INIT_EXTRAINFO_RESP = 1050,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_RESOURCE_GAIN_REQ", Value=1051)]
    GAME_MSGID_CLIENT_PLAYER_RESOURCE_GAIN_REQ = 1051,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_RESOURCE_GAIN_RESP", Value=1052)]
    GAME_MSGID_CLIENT_PLAYER_RESOURCE_GAIN_RESP = 1052,

    /// <summary>
    /// RESOURCE_CHANGE_ROBOT at 1053/1054 follows RESOURCE_GAIN at 1051/1052. Both keep the
    /// REQ-odd, RESP-even placement of this stretch.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_RESOURCE_CHANGE_ROBOT_REQ", Value=1053)]
    GAME_MSGID_CLIENT_PLAYER_RESOURCE_CHANGE_ROBOT_REQ = 1053,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_RESOURCE_CHANGE_ROBOT_RESP", Value=1054)]
    GAME_MSGID_CLIENT_PLAYER_RESOURCE_CHANGE_ROBOT_RESP = 1054,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_TIMEBUILD_UPLEVEL_REQ", Value=1055)]
    GAME_MSGID_CLIENT_PLAYER_TIMEBUILD_UPLEVEL_REQ = 1055,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_TIMEBUILD_UPLEVEL_RESP", Value=1056)]
    GAME_MSGID_CLIENT_PLAYER_TIMEBUILD_UPLEVEL_RESP = 1056,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_TIME_BUILDING_REQ", Value=1057)]
    GAME_MSGID_CLIENT_PLAYER_TIME_BUILDING_REQ = 1057,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_TIME_BUILDING_RESP", Value=1058)]
    GAME_MSGID_CLIENT_PLAYER_TIME_BUILDING_RESP = 1058,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_REQ", Value=1059)]
    GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_REQ = 1059,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_RESP", Value=1060)]
    GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_RESP = 1060,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_INFO_REQ", Value=1061)]
    GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_INFO_REQ = 1061,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_INFO_RESP", Value=1062)]
    GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_INFO_RESP = 1062,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_MAKEITEM_REQ", Value=1063)]
    GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_MAKEITEM_REQ = 1063,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_MAKEITEM_RESP", Value=1064)]
    GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_MAKEITEM_RESP = 1064,

    /// <summary>
    /// The weapon stems (1065 to 1070) and widget stems (1071 to 1076) use the same three actions
    /// in the same order: UPLEVEL, SELL, PUTONUNPUT. Each widget value is therefore the matching
    /// weapon value plus 6, for example 1065 + 6 = 1071 and 1069 + 6 = 1075.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_WEAPON_UPLEVEL_REQ", Value=1065)]
    GAME_MSGID_CLIENT_PLAYER_WEAPON_UPLEVEL_REQ = 1065,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_WEAPON_UPLEVEL_RESP", Value=1066)]
    GAME_MSGID_CLIENT_PLAYER_WEAPON_UPLEVEL_RESP = 1066,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_SELL_WEAPON_REQ", Value=1067)]
    GAME_MSGID_CLIENT_PLAYER_SELL_WEAPON_REQ = 1067,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_SELL_WEAPON_RESP", Value=1068)]
    GAME_MSGID_CLIENT_PLAYER_SELL_WEAPON_RESP = 1068,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WEAPON_REQ", Value=1069)]
    GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WEAPON_REQ = 1069,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WEAPON_RESP", Value=1070)]
    GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WEAPON_RESP = 1070,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_WIDGET_UPLEVEL_REQ", Value=1071)]
    GAME_MSGID_CLIENT_PLAYER_WIDGET_UPLEVEL_REQ = 1071,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_WIDGET_UPLEVEL_RESP", Value=1072)]
    GAME_MSGID_CLIENT_PLAYER_WIDGET_UPLEVEL_RESP = 1072,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_SELL_WIDGET_REQ", Value=1073)]
    GAME_MSGID_CLIENT_PLAYER_SELL_WIDGET_REQ = 1073,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_SELL_WIDGET_RESP", Value=1074)]
    GAME_MSGID_CLIENT_PLAYER_SELL_WIDGET_RESP = 1074,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WIDGET_REQ", Value=1075)]
    GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WIDGET_REQ = 1075,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WIDGET_RESP", Value=1076)]
    GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WIDGET_RESP = 1076,

    /// <summary>
    /// The pet stems fill 1077 to 1090 in seven pairs. GET_PET_LIST comes first, then ACTIVED,
    /// EQUIPED, UPRANK, UPSTAR, UPLEVEL and HERO_HOLD_OFF_PET.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_GET_PET_LIST_REQ", Value=1077)]
    GAME_MSGID_CLIENT_PLAYER_GET_PET_LIST_REQ = 1077,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_GET_PET_LIST_RESP", Value=1078)]
    GAME_MSGID_CLIENT_PLAYER_GET_PET_LIST_RESP = 1078,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ACTIVED_PET_REQ", Value=1079)]
    GAME_MSGID_CLIENT_PLAYER_ACTIVED_PET_REQ = 1079,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ACTIVED_PET_RESP", Value=1080)]
    GAME_MSGID_CLIENT_PLAYER_ACTIVED_PET_RESP = 1080,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PET_EQUIPED_REQ", Value=1081)]
    GAME_MSGID_CLIENT_PLAYER_PET_EQUIPED_REQ = 1081,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PET_EQUIPED_RESP", Value=1082)]
    GAME_MSGID_CLIENT_PLAYER_PET_EQUIPED_RESP = 1082,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PET_UPRANK_REQ", Value=1083)]
    GAME_MSGID_CLIENT_PLAYER_PET_UPRANK_REQ = 1083,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PET_UPRANK_RESP", Value=1084)]
    GAME_MSGID_CLIENT_PLAYER_PET_UPRANK_RESP = 1084,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PET_UPSTAR_REQ", Value=1085)]
    GAME_MSGID_CLIENT_PLAYER_PET_UPSTAR_REQ = 1085,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PET_UPSTAR_RESP", Value=1086)]
    GAME_MSGID_CLIENT_PLAYER_PET_UPSTAR_RESP = 1086,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PET_UPLEVEL_REQ", Value=1087)]
    GAME_MSGID_CLIENT_PLAYER_PET_UPLEVEL_REQ = 1087,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PET_UPLEVEL_RESP", Value=1088)]
    GAME_MSGID_CLIENT_PLAYER_PET_UPLEVEL_RESP = 1088,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_HERO_HOLD_OFF_PET_REQ", Value=1089)]
    GAME_MSGID_CLIENT_PLAYER_HERO_HOLD_OFF_PET_REQ = 1089,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_HERO_HOLD_OFF_PET_RESP", Value=1090)]
    GAME_MSGID_CLIENT_PLAYER_HERO_HOLD_OFF_PET_RESP = 1090,

    /// <summary>
    /// USE_ITEM_ACTION pairs 1091 with 1092. The two members that follow are both RESP with no REQ
    /// of their own stem. Because two values are taken, REQ members are still on odd values at
    /// 1095.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_USE_ITEM_ACTION_REQ", Value=1091)]
    GAME_MSGID_CLIENT_PLAYER_USE_ITEM_ACTION_REQ = 1091,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_USE_ITEM_ACTION_RESP", Value=1092)]
    GAME_MSGID_CLIENT_PLAYER_USE_ITEM_ACTION_RESP = 1092,

    /// <summary>
    /// This is a lone RESP, and so is 1094 after it. Their request-side value 1091 belongs to the
    /// USE_ITEM_ACTION stem, not to a USE_ADD stem.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_USE_ADD_WEAPON_RESP", Value=1093)]
    GAME_MSGID_CLIENT_PLAYER_USE_ADD_WEAPON_RESP = 1093,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_USE_ADD_WIDGET_RESP", Value=1094)]
    GAME_MSGID_CLIENT_PLAYER_USE_ADD_WIDGET_RESP = 1094,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_SELL_ITEM_REQ", Value=1095)]
    GAME_MSGID_CLIENT_PLAYER_SELL_ITEM_REQ = 1095,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_SELL_ITEM_RESP", Value=1096)]
    GAME_MSGID_CLIENT_PLAYER_SELL_ITEM_RESP = 1096,

    /// <summary>
    /// The ULIMIT_RUNGUN stems fill 1097 to 1106 in numeric order: INITINFO, START, BUYITEM, END,
    /// then USEITEM. USEITEM comes after END by number, so value order is not the order of the
    /// words in their names.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_INITINFO_REQ", Value=1097)]
    GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_INITINFO_REQ = 1097,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_INITINFO_RESP", Value=1098)]
    GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_INITINFO_RESP = 1098,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_START_ULIMIT_RUNGUN_REQ", Value=1099)]
    GAME_MSGID_CLIENT_PLAYER_START_ULIMIT_RUNGUN_REQ = 1099,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_START_ULIMIT_RUNGUN_RESP", Value=1100)]
    GAME_MSGID_CLIENT_PLAYER_START_ULIMIT_RUNGUN_RESP = 1100,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_BUYITEM_REQ", Value=1101)]
    GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_BUYITEM_REQ = 1101,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_BUYITEM_RESP", Value=1102)]
    GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_BUYITEM_RESP = 1102,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_END_ULIMIT_RUNGUN_REQ", Value=1103)]
    GAME_MSGID_CLIENT_PLAYER_END_ULIMIT_RUNGUN_REQ = 1103,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_END_ULIMIT_RUNGUN_RESP", Value=1104)]
    GAME_MSGID_CLIENT_PLAYER_END_ULIMIT_RUNGUN_RESP = 1104,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ULIMIT_USEITEM_RUNGUN_REQ", Value=1105)]
    GAME_MSGID_CLIENT_PLAYER_ULIMIT_USEITEM_RUNGUN_REQ = 1105,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ULIMIT_USEITEM_RUNGUN_RESP", Value=1106)]
    GAME_MSGID_CLIENT_PLAYER_ULIMIT_USEITEM_RUNGUN_RESP = 1106,

    /// <summary>
    /// BATTLE_ARRAY_SET at 1107/1108 is a different stem from DEFEND_ARRAY_SET at 1122/1123. Each
    /// has its own pair of values.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_BATTLE_ARRAY_SET_REQ", Value=1107)]
    GAME_MSGID_CLIENT_PLAYER_BATTLE_ARRAY_SET_REQ = 1107,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_BATTLE_ARRAY_SET_RESP", Value=1108)]
    GAME_MSGID_CLIENT_PLAYER_BATTLE_ARRAY_SET_RESP = 1108,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_HERO_UPLEVEL_REQ", Value=1109)]
    GAME_MSGID_CLIENT_PLAYER_HERO_UPLEVEL_REQ = 1109,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_HERO_UPLEVEL_RESP", Value=1110)]
    GAME_MSGID_CLIENT_PLAYER_HERO_UPLEVEL_RESP = 1110,

    /// <summary>
    /// This REQ has no RESP of its stem. Its +1 neighbour, 1112, is ADD_HERO_SKILL_RESP, a
    /// different stem. Computing a response as request + 1 would therefore pair these two unrelated
    /// names.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_PAUSE_INTUNG_ULIMIT_REQ", Value=1111)]
    GAME_MSGID_CLIENT_PLAYER_PAUSE_INTUNG_ULIMIT_REQ = 1111,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ADD_HERO_SKILL_RESP", Value=1112)]
    GAME_MSGID_CLIENT_PLAYER_ADD_HERO_SKILL_RESP = 1112,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_HERO_SKILL_UPLEVEL_REQ", Value=1113)]
    GAME_MSGID_CLIENT_PLAYER_HERO_SKILL_UPLEVEL_REQ = 1113,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_HERO_SKILL_UPLEVEL_RESP", Value=1114)]
    GAME_MSGID_CLIENT_PLAYER_HERO_SKILL_UPLEVEL_RESP = 1114,

    /// <summary>
    /// Three REQ members in a row, 1115, 1116 and 1117, have no RESP of their stems. After them,
    /// REQ members move to even values, starting with VIEW_BILLBOARD at 1118.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_LOGOUT_REQ", Value=1115)]
    GAME_MSGID_CLIENT_LOGOUT_REQ = 1115,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_FAILED_PASS_INTDUNG_REQ", Value=1116)]
    GAME_MSGID_CLIENT_FAILED_PASS_INTDUNG_REQ = 1116,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_SET_NEW_GUIDESN_REQ", Value=1117)]
    GAME_MSGID_CLIENT_PLAYER_SET_NEW_GUIDESN_REQ = 1117,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIEW_BILLBOARD_REQ", Value=1118)]
    GAME_MSGID_CLIENT_PLAYER_VIEW_BILLBOARD_REQ = 1118,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIEW_BILLBOARD_RESP", Value=1119)]
    GAME_MSGID_CLIENT_PLAYER_VIEW_BILLBOARD_RESP = 1119,

    /// <summary>
    /// VIEW_DETAILINFO pairs 1120 with 1121, keeping REQ on even values. That holds until the lone
    /// RESP at 1140.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIEW_DETAILINFO_REQ", Value=1120)]
    GAME_MSGID_CLIENT_PLAYER_VIEW_DETAILINFO_REQ = 1120,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIEW_DETAILINFO_RESP", Value=1121)]
    GAME_MSGID_CLIENT_PLAYER_VIEW_DETAILINFO_RESP = 1121,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_DEFEND_ARRAY_SET_REQ", Value=1122)]
    GAME_MSGID_CLIENT_PLAYER_DEFEND_ARRAY_SET_REQ = 1122,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_DEFEND_ARRAY_SET_RESP", Value=1123)]
    GAME_MSGID_CLIENT_PLAYER_DEFEND_ARRAY_SET_RESP = 1123,

    /// <summary>
    /// The arena stems fill 1124 to 1133 in five pairs. The arena-named
    /// VIP_CLEAR_ARENA_CHALLENGE_TIMES stem is much later, at 1162/1163.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ARENA_INIT_INFO_REQ", Value=1124)]
    GAME_MSGID_CLIENT_PLAYER_ARENA_INIT_INFO_REQ = 1124,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ARENA_INIT_INFO_RESP", Value=1125)]
    GAME_MSGID_CLIENT_PLAYER_ARENA_INIT_INFO_RESP = 1125,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ARENA_START_CHALLENGE_REQ", Value=1126)]
    GAME_MSGID_CLIENT_PLAYER_ARENA_START_CHALLENGE_REQ = 1126,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ARENA_START_CHALLENGE_RESP", Value=1127)]
    GAME_MSGID_CLIENT_PLAYER_ARENA_START_CHALLENGE_RESP = 1127,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ARENA_CHALLENGE_END_REQ", Value=1128)]
    GAME_MSGID_CLIENT_PLAYER_ARENA_CHALLENGE_END_REQ = 1128,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ARENA_CHALLENGE_END_RESP", Value=1129)]
    GAME_MSGID_CLIENT_PLAYER_ARENA_CHALLENGE_END_RESP = 1129,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ARENA_CLEAR_CHALLENGECDTIME_REQ", Value=1130)]
    GAME_MSGID_CLIENT_PLAYER_ARENA_CLEAR_CHALLENGECDTIME_REQ = 1130,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ARENA_CLEAR_CHALLENGECDTIME_RESP", Value=1131)]
    GAME_MSGID_CLIENT_PLAYER_ARENA_CLEAR_CHALLENGECDTIME_RESP = 1131,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIEW_ARENA_CHALLENGE_REC_REQ", Value=1132)]
    GAME_MSGID_CLIENT_PLAYER_VIEW_ARENA_CHALLENGE_REC_REQ = 1132,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIEW_ARENA_CHALLENGE_REC_RESP", Value=1133)]
    GAME_MSGID_CLIENT_PLAYER_VIEW_ARENA_CHALLENGE_REC_RESP = 1133,

    /// <summary>
    /// The RAND_SHOP stems fill 1134 to 1139 in three pairs: VIEW, BUY and MANUAL_REFRESH.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIEW_RAND_SHOPINFO_REQ", Value=1134)]
    GAME_MSGID_CLIENT_PLAYER_VIEW_RAND_SHOPINFO_REQ = 1134,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIEW_RAND_SHOPINFO_RESP", Value=1135)]
    GAME_MSGID_CLIENT_PLAYER_VIEW_RAND_SHOPINFO_RESP = 1135,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_BUY_RAND_SHOP_ITEM_REQ", Value=1136)]
    GAME_MSGID_CLIENT_PLAYER_BUY_RAND_SHOP_ITEM_REQ = 1136,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_BUY_RAND_SHOP_ITEM_RESP", Value=1137)]
    GAME_MSGID_CLIENT_PLAYER_BUY_RAND_SHOP_ITEM_RESP = 1137,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_MANUAL_REFRESH_RAND_SHOP_ITEM_REQ", Value=1138)]
    GAME_MSGID_CLIENT_PLAYER_MANUAL_REFRESH_RAND_SHOP_ITEM_REQ = 1138,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_MANUAL_REFRESH_RAND_SHOP_ITEM_RESP", Value=1139)]
    GAME_MSGID_CLIENT_PLAYER_MANUAL_REFRESH_RAND_SHOP_ITEM_RESP = 1139,

    /// <summary>
    /// This is a lone RESP with no REQ of its stem. Because one value is taken, REQ members go back
    /// to odd values with VIEW_MAIL_BRIEF_INFO at 1141.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_RED_SPOT_NOTIFICATION_RESP", Value=1140)]
    GAME_MSGID_CLIENT_PLAYER_RED_SPOT_NOTIFICATION_RESP = 1140,

    /// <summary>
    /// The mail stems pair 1141/1142 and 1143/1144. The task stems that follow pair 1145/1146 and
    /// 1147/1148.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIEW_MAIL_BRIEF_INFO_REQ", Value=1141)]
    GAME_MSGID_CLIENT_PLAYER_VIEW_MAIL_BRIEF_INFO_REQ = 1141,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIEW_MAIL_BRIEF_INFO_RESP", Value=1142)]
    GAME_MSGID_CLIENT_PLAYER_VIEW_MAIL_BRIEF_INFO_RESP = 1142,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_MAIL_RECEIVE_AWARD_REQ", Value=1143)]
    GAME_MSGID_CLIENT_PLAYER_MAIL_RECEIVE_AWARD_REQ = 1143,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_MAIL_RECEIVE_AWARD_RESP", Value=1144)]
    GAME_MSGID_CLIENT_PLAYER_MAIL_RECEIVE_AWARD_RESP = 1144,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_GET_ALL_TASKITEM_REQ", Value=1145)]
    GAME_MSGID_CLIENT_PLAYER_GET_ALL_TASKITEM_REQ = 1145,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_GET_ALL_TASKITEM_RESP", Value=1146)]
    GAME_MSGID_CLIENT_PLAYER_GET_ALL_TASKITEM_RESP = 1146,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_RECEIVE_TASK_AWARD_REQ", Value=1147)]
    GAME_MSGID_CLIENT_PLAYER_RECEIVE_TASK_AWARD_REQ = 1147,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_RECEIVE_TASK_AWARD_RESP", Value=1148)]
    GAME_MSGID_CLIENT_PLAYER_RECEIVE_TASK_AWARD_RESP = 1148,

    /// <summary>
    /// The chat stems fill 1149 to 1152 as two pairs. The NOTIFY member at 1153 ends with neither
    /// REQ nor RESP.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_INIT_CHAT_CHANNEL_REQ", Value=1149)]
    GAME_MSGID_CLIENT_PLAYER_INIT_CHAT_CHANNEL_REQ = 1149,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_INIT_CHAT_CHANNEL_RESP", Value=1150)]
    GAME_MSGID_CLIENT_PLAYER_INIT_CHAT_CHANNEL_RESP = 1150,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_REQ", Value=1151)]
    GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_REQ = 1151,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_RESP", Value=1152)]
    GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_RESP = 1152,

    /// <summary>
    /// This suffix is NOTIFY, so a check on the REQ or RESP suffix matches neither. Taking one
    /// value here moves REQ members back to even values from the lottery pair at 1154.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_CHAT_INFO_NOTIFY", Value=1153)]
    GAME_MSGID_CLIENT_PLAYER_CHAT_INFO_NOTIFY = 1153,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_INIT_LOTTERY_VIEW_REQ", Value=1154)]
    GAME_MSGID_CLIENT_PLAYER_INIT_LOTTERY_VIEW_REQ = 1154,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_INIT_LOTTERY_VIEW_RESP", Value=1155)]
    GAME_MSGID_CLIENT_PLAYER_INIT_LOTTERY_VIEW_RESP = 1155,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_LOTTERY_BUY_REQ", Value=1156)]
    GAME_MSGID_CLIENT_PLAYER_LOTTERY_BUY_REQ = 1156,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_LOTTERY_BUY_RESP", Value=1157)]
    GAME_MSGID_CLIENT_PLAYER_LOTTERY_BUY_RESP = 1157,

    /// <summary>
    /// The VIP stems fill 1158 to 1163 in three pairs: BUY_GOLDBYDIAMOND, CLEAR_COPY_TODTIMES and
    /// CLEAR_ARENA_CHALLENGE_TIMES.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIP_BUY_GOLDBYDIAMOND_REQ", Value=1158)]
    GAME_MSGID_CLIENT_PLAYER_VIP_BUY_GOLDBYDIAMOND_REQ = 1158,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIP_BUY_GOLDBYDIAMOND_RESP", Value=1159)]
    GAME_MSGID_CLIENT_PLAYER_VIP_BUY_GOLDBYDIAMOND_RESP = 1159,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_COPY_TODTIMES_REQ", Value=1160)]
    GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_COPY_TODTIMES_REQ = 1160,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_COPY_TODTIMES_RESP", Value=1161)]
    GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_COPY_TODTIMES_RESP = 1161,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_ARENA_CHALLENGE_TIMES_REQ", Value=1162)]
    GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_ARENA_CHALLENGE_TIMES_REQ = 1162,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_ARENA_CHALLENGE_TIMES_RESP", Value=1163)]
    GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_ARENA_CHALLENGE_TIMES_RESP = 1163,

    /// <summary>
    /// A second NOTIFY-suffixed member, with no REQ or RESP of its stem. After it, REQ members sit
    /// on odd values again at 1165.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ADD_WP_WD_PET_HERO_NOTIFY", Value=1164)]
    GAME_MSGID_CLIENT_PLAYER_ADD_WP_WD_PET_HERO_NOTIFY = 1164,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_IOS_RECHARGE_REQ", Value=1165)]
    GAME_MSGID_CLIENT_PLAYER_IOS_RECHARGE_REQ = 1165,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_IOS_RECHARGE_RESP", Value=1166)]
    GAME_MSGID_CLIENT_PLAYER_IOS_RECHARGE_RESP = 1166,

    /// <summary>
    /// This name holds NOTIFY but ends in RESP, so a suffix test counts it as RESP while a search
    /// for NOTIFY also matches it. It has no REQ, and REQ members move to even values from 1168.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_APPLE_RECHARGE_LOG_NOTIFY_RESP", Value=1167)]
    GAME_MSGID_CLIENT_PLAYER_APPLE_RECHARGE_LOG_NOTIFY_RESP = 1167,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ACTIVITY_FINISH_AWARD_REQ", Value=1168)]
    GAME_MSGID_CLIENT_PLAYER_ACTIVITY_FINISH_AWARD_REQ = 1168,

    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_ACTIVITY_FINISH_AWARD_RESP", Value=1169)]
    GAME_MSGID_CLIENT_PLAYER_ACTIVITY_FINISH_AWARD_RESP = 1169,

    /// <summary>
    /// SH_ACTCODE_EXCHANGE_AWARD pairs 1170 with 1171 by the +1 rule. Together with
    /// ACTIVITY_FINISH_AWARD at 1168/1169, it ends the list with two regular pairs.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_SH_ACTCODE_EXCHANGE_AWARD_REQ", Value=1170)]
    GAME_MSGID_CLIENT_PLAYER_SH_ACTCODE_EXCHANGE_AWARD_REQ = 1170,

    /// <summary>
    /// This is the highest value, and it has no trailing comma, so appending a member needs a comma
    /// here; the next unused value is 1172. As a protobuf varint, 1171 is written as 0x93 0x09,
    /// since 1171 = 9 × 128 + 19. Every value from 1000 to 1171 falls between 128 and 16383, so
    /// each takes exactly two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_CLIENT_PLAYER_SH_ACTCODE_EXCHANGE_AWARD_RESP", Value=1171)]
    GAME_MSGID_CLIENT_PLAYER_SH_ACTCODE_EXCHANGE_AWARD_RESP = 1171
  }

  #endregion
  
}

#endregion Designer generated code
