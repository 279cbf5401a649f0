/*
 * Defines the numeric result codes of the selrinix namespace as a protobuf-net enum, where zero
 * marks success and every value from 1 to 146 carries an ALBEZA_ERROR_ prefix. Each member has a
 * ProtoEnum attribute whose Name repeats the identifier and whose Value repeats the C# constant,
 * so the in-memory integer and the serialized integer agree. The type holds no logic: other code
 * compares or switches on members, and protobuf-net writes each member as its number. Because the
 * numbers form the contract with whatever reads the serialized data, new members belong at the end
 * and existing values and names stay fixed.
 */
namespace selrinix

{
	/// <summary>
	/// The protobuf wire format carries only the integer of each member, never a type or member
	/// name, so this Name string and the per-member Name strings matter for schema generation and
	/// name-based lookups, not for the encoded bytes.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"albeza_errordef")]
	public enum albeza_errordef
	{
		
		/// <summary>
		/// Zero is what default(albeza_errordef) yields in C#, so an enum field that was never
		/// assigned reads as ALBEZA_SUCCESS. Code that builds a result must therefore set an error
		/// member explicitly, or the zero value will report success.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_SUCCESS", Value=0)]
		ALBEZA_SUCCESS = 0,
		/// <summary>
		/// Numbering starts at 1 and rises by exactly one per member through 146, with no gaps and
		/// no duplicates, giving 147 members in total, so the next free value is 147. C# lets any
		/// int be cast to this enum, so a cast such as (albeza_errordef)200 compiles and produces a
		/// value with no named member, whose ToString is "200".
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_LOGIN_BLOCKED", Value=1)]
		ALBEZA_ERROR_LOGIN_BLOCKED = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_LOGIN_NOTREGROLE", Value=2)]
		ALBEZA_ERROR_LOGIN_NOTREGROLE = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PARSE_PB_PROXY", Value=3)]
		ALBEZA_ERROR_PARSE_PB_PROXY = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_DB_ERROR", Value=4)]
		ALBEZA_ERROR_DB_ERROR = 4,
		/// <summary>
		/// The value 5 is one of two codes whose names both mention a repeated nick; the other is
		/// 39. They are separate numbers, so a check against one member never matches the other.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_REGROLE_REPEATNICK", Value=5)]
		ALBEZA_ERROR_REGROLE_REPEATNICK = 5,
		/// <summary>
		/// Values 6, 10 and 71 all have names about text length or characters, and each is its own
		/// integer, so a handler that tests for one of them does not catch the other two.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_INCLUDE_INVALID_CHAR", Value=6)]
		ALBEZA_ERROR_INCLUDE_INVALID_CHAR = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_REGROLE_USERIDPWD_EMPTY", Value=7)]
		ALBEZA_ERROR_REGROLE_USERIDPWD_EMPTY = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_CSVCONFIG", Value=8)]
		ALBEZA_ERROR_HERO_CSVCONFIG = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_NOT_REGISTER", Value=9)]
		ALBEZA_ERROR_NOT_REGISTER = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_STRING_OVERLENGTH", Value=10)]
		ALBEZA_ERROR_STRING_OVERLENGTH = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ITEM_CSVCONFIG", Value=11)]
		ALBEZA_ERROR_ITEM_CSVCONFIG = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_NUMBER_IS_ZEROORMAX", Value=12)]
		ALBEZA_ERROR_NUMBER_IS_ZEROORMAX = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_USER_DONT_LOGIN", Value=13)]
		ALBEZA_ERROR_USER_DONT_LOGIN = 13,
		/// <summary>
		/// Codes with ENDCOPY in the name are not one block: they are 14 through 19, 21, 22 and 27,
		/// while 20 (COPY_CONFIG_NOTEXIST) sits among them. Testing a numeric range such as 14 to
		/// 22 would include 20 and leave out 27, so match individual members instead.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ENDCOPY_DIF_COPYID", Value=14)]
		ALBEZA_ERROR_ENDCOPY_DIF_COPYID = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ENDCOPY_DIF_COPYSTAR", Value=15)]
		ALBEZA_ERROR_ENDCOPY_DIF_COPYSTAR = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ENDCOPY_DIF_FIGHTHERO", Value=16)]
		ALBEZA_ERROR_ENDCOPY_DIF_FIGHTHERO = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ENDCOPY_DIF_UUID", Value=17)]
		ALBEZA_ERROR_ENDCOPY_DIF_UUID = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ENDCOPY_HERO_DOESNT_EXIST", Value=18)]
		ALBEZA_ERROR_ENDCOPY_HERO_DOESNT_EXIST = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ENDCOPY_HERO_REMHP_OVER", Value=19)]
		ALBEZA_ERROR_ENDCOPY_HERO_REMHP_OVER = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_COPY_CONFIG_NOTEXIST", Value=20)]
		ALBEZA_ERROR_COPY_CONFIG_NOTEXIST = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ENDCOPY_AWARD_ITEMNUM", Value=21)]
		ALBEZA_ERROR_ENDCOPY_AWARD_ITEMNUM = 21,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ENDCOPY_DROPITEM_CFG_NOTEXIST", Value=22)]
		ALBEZA_ERROR_ENDCOPY_DROPITEM_CFG_NOTEXIST = 22,
		/// <summary>
		/// STARTCOPY codes are 23, 24, 28, 29 and 30, with SWEEPINGCOPY at 25 and 26 and ENDCOPY at
		/// 27 placed between them. Grouping by number alone therefore mixes families, and the names
		/// are the only grouping the enum offers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_STARTCOPY_BEFSTAR_NOTPASS", Value=23)]
		ALBEZA_ERROR_STARTCOPY_BEFSTAR_NOTPASS = 23,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_STARTCOPY_DAILYTIMES_OVER", Value=24)]
		ALBEZA_ERROR_STARTCOPY_DAILYTIMES_OVER = 24,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_SWEEPINGCOPY_TIMES_OVER", Value=25)]
		ALBEZA_ERROR_SWEEPINGCOPY_TIMES_OVER = 25,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_SWEEPINGCOPY_NOT_PASS", Value=26)]
		ALBEZA_ERROR_SWEEPINGCOPY_NOT_PASS = 26,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ENDCOPY_NOT_PASS", Value=27)]
		ALBEZA_ERROR_ENDCOPY_NOT_PASS = 27,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_STARTCOPY_BEFORE_COPY_NOTPASS", Value=28)]
		ALBEZA_ERROR_STARTCOPY_BEFORE_COPY_NOTPASS = 28,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_STARTCOPY_BASE_LEVEL", Value=29)]
		ALBEZA_ERROR_STARTCOPY_BASE_LEVEL = 29,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_STARTCOPY_LACK_ENCRYSTAL", Value=30)]
		ALBEZA_ERROR_STARTCOPY_LACK_ENCRYSTAL = 30,
		/// <summary>
		/// HERO codes are spread across the list at 8, 31 to 33, 35 to 38, 63 and 95 to 97, with
		/// PROPS_ITEM_LACK at 34 breaking the first run. A new hero-related code still takes the
		/// next free number at the end, not a slot near these.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_RANKUP_ITEMEQUIP_ITEMNOT", Value=31)]
		ALBEZA_ERROR_HERO_RANKUP_ITEMEQUIP_ITEMNOT = 31,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_RANKUP_ITEMEQUIP_HADEQUIPED", Value=32)]
		ALBEZA_ERROR_HERO_RANKUP_ITEMEQUIP_HADEQUIPED = 32,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_IS_ACTIVED", Value=33)]
		ALBEZA_ERROR_HERO_IS_ACTIVED = 33,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PROPS_ITEM_LACK", Value=34)]
		ALBEZA_ERROR_PROPS_ITEM_LACK = 34,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_RANKUP_ISMAX", Value=35)]
		ALBEZA_ERROR_HERO_RANKUP_ISMAX = 35,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_RANKUP_PROPS_ISINVALID", Value=36)]
		ALBEZA_ERROR_HERO_RANKUP_PROPS_ISINVALID = 36,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_LESS_LEVEL", Value=37)]
		ALBEZA_ERROR_HERO_LESS_LEVEL = 37,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_STAR_ISMAX", Value=38)]
		ALBEZA_ERROR_HERO_STAR_ISMAX = 38,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_NICK_REPEATED", Value=39)]
		ALBEZA_ERROR_PLAYER_NICK_REPEATED = 39,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_CHANGENICK_DIAMOND_LACK", Value=40)]
		ALBEZA_ERROR_PLAYER_CHANGENICK_DIAMOND_LACK = 40,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_HEADIMG_NOT_CONFIG", Value=41)]
		ALBEZA_ERROR_PLAYER_HEADIMG_NOT_CONFIG = 41,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_CHANGE_HEADIMG_IS_SAME", Value=42)]
		ALBEZA_ERROR_PLAYER_CHANGE_HEADIMG_IS_SAME = 42,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_CHANGE_HEADIMG_CONDITION_NOTSUIT", Value=43)]
		ALBEZA_ERROR_PLAYER_CHANGE_HEADIMG_CONDITION_NOTSUIT = 43,
		/// <summary>
		/// Code must refer to this member by exactly the spelling shown, because the identifier and
		/// the Name string both end in HEADFRAME_IS_SAM, unlike value 42, whose name ends in
		/// IS_SAME.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_CHANGE_HEADFRAME_IS_SAM", Value=44)]
		ALBEZA_ERROR_PLAYER_CHANGE_HEADFRAME_IS_SAM = 44,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_CHANGE_HEADFRAME_CONDITION_NOTSUIT", Value=45)]
		ALBEZA_ERROR_PLAYER_CHANGE_HEADFRAME_CONDITION_NOTSUIT = 45,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_HEADFRAME_NOT_CONFIG", Value=46)]
		ALBEZA_ERROR_PLAYER_HEADFRAME_NOT_CONFIG = 46,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_BASE_BUILDING_NOTEXIST", Value=47)]
		ALBEZA_ERROR_PLAYER_BASE_BUILDING_NOTEXIST = 47,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_IS_MAX_LEVEL", Value=48)]
		ALBEZA_ERROR_PLAYER_IS_MAX_LEVEL = 48,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_BUILD_UPLEVEL_NOT_CONFIG", Value=49)]
		ALBEZA_ERROR_PLAYER_BUILD_UPLEVEL_NOT_CONFIG = 49,
		/// <summary>
		/// Codes about producing resources are 50, 53, 54, 57 and 58, so their shared theme gives
		/// no contiguous range to test against.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_PRODUCE_RESOURCE_NOTROBOT", Value=50)]
		ALBEZA_ERROR_PLAYER_PRODUCE_RESOURCE_NOTROBOT = 50,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_TIMEBUILD_UPLEVEL_TYPE", Value=51)]
		ALBEZA_ERROR_PLAYER_TIMEBUILD_UPLEVEL_TYPE = 51,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_TIMEBUILD_UPLEVEL_NOTCONFIG", Value=52)]
		ALBEZA_ERROR_PLAYER_TIMEBUILD_UPLEVEL_NOTCONFIG = 52,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PRODUCE_RES_NOT_OPEN", Value=53)]
		ALBEZA_ERROR_PRODUCE_RES_NOT_OPEN = 53,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PRODUCE_RES_OVER_MAXROBOT", Value=54)]
		ALBEZA_ERROR_PRODUCE_RES_OVER_MAXROBOT = 54,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_MAKEBUILD_MAKEITEM_NOT_OPEN", Value=55)]
		ALBEZA_ERROR_MAKEBUILD_MAKEITEM_NOT_OPEN = 55,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_MAKEBUILD_MAKEITEM_NOT_CONFIG", Value=56)]
		ALBEZA_ERROR_MAKEBUILD_MAKEITEM_NOT_CONFIG = 56,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PRODUCE_RES_TIME_LESSTHAN_MINUNIT", Value=57)]
		ALBEZA_ERROR_PRODUCE_RES_TIME_LESSTHAN_MINUNIT = 57,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PRODUCE_RES_ROBOT_OR_RESCOUNT", Value=58)]
		ALBEZA_ERROR_PRODUCE_RES_ROBOT_OR_RESCOUNT = 58,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_NOTHAS_WEAPON", Value=59)]
		ALBEZA_ERROR_PLAYER_NOTHAS_WEAPON = 59,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_WEAPON_CONFIG_NOTEXIST", Value=60)]
		ALBEZA_ERROR_PLAYER_WEAPON_CONFIG_NOTEXIST = 60,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_LEVEL_IS_MAX", Value=61)]
		ALBEZA_ERROR_PLAYER_LEVEL_IS_MAX = 61,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_PUTON_UNPUT_MODEL", Value=62)]
		ALBEZA_ERROR_PLAYER_PUTON_UNPUT_MODEL = 62,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_IS_NOTEXIST", Value=63)]
		ALBEZA_ERROR_HERO_IS_NOTEXIST = 63,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_PUTON_SAME_WEAPON", Value=64)]
		ALBEZA_ERROR_PLAYER_PUTON_SAME_WEAPON = 64,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_PUTON_TYPE_HERORTYPE", Value=65)]
		ALBEZA_ERROR_PLAYER_PUTON_TYPE_HERORTYPE = 65,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_UNPUTON_HERO_NOTSUIT", Value=66)]
		ALBEZA_ERROR_PLAYER_UNPUTON_HERO_NOTSUIT = 66,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_HADBEEN_PUTON", Value=67)]
		ALBEZA_ERROR_PLAYER_HADBEEN_PUTON = 67,
		/// <summary>
		/// The value 68 is the only member that combines PLAYER with COPY_END in its name; it
		/// stands apart from the ENDCOPY group near 14, so any switch handling that group must list
		/// it separately.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_COPY_END_FIGHTVALUE_NOTSAME", Value=68)]
		ALBEZA_ERROR_PLAYER_COPY_END_FIGHTVALUE_NOTSAME = 68,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_HASNOT_WIDGET", Value=69)]
		ALBEZA_ERROR_PLAYER_HASNOT_WIDGET = 69,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_CONFIG_NOTEXIST", Value=70)]
		ALBEZA_ERROR_PLAYER_CONFIG_NOTEXIST = 70,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_CHARACTER_LENGTH_OR_CHAR_INVALID", Value=71)]
		ALBEZA_ERROR_CHARACTER_LENGTH_OR_CHAR_INVALID = 71,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_PET_HAD_BEEN_ACTIVED", Value=72)]
		ALBEZA_ERROR_PLAYER_PET_HAD_BEEN_ACTIVED = 72,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_GOLD_LACK", Value=73)]
		ALBEZA_ERROR_PLAYER_GOLD_LACK = 73,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_PET_NOT_BEEN_ACTIVED", Value=74)]
		ALBEZA_ERROR_PLAYER_PET_NOT_BEEN_ACTIVED = 74,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PET_RANKUP_ISMAX", Value=75)]
		ALBEZA_ERROR_PET_RANKUP_ISMAX = 75,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PET_RANKUP_CONFIG_NOTEXIST", Value=76)]
		ALBEZA_ERROR_PET_RANKUP_CONFIG_NOTEXIST = 76,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PET_EQUIP_POSITION_ERROR", Value=77)]
		ALBEZA_ERROR_PET_EQUIP_POSITION_ERROR = 77,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PET_UPRANK_EQUIP_NOTSUIT", Value=78)]
		ALBEZA_ERROR_PET_UPRANK_EQUIP_NOTSUIT = 78,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PET_PUTON_EQUIP_REPEATED", Value=79)]
		ALBEZA_ERROR_PET_PUTON_EQUIP_REPEATED = 79,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PET_STAR_ISMAX", Value=80)]
		ALBEZA_ERROR_PET_STAR_ISMAX = 80,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PET_REPEATED_HOLDON", Value=81)]
		ALBEZA_ERROR_PET_REPEATED_HOLDON = 81,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PET_HADNOT_HOLDON", Value=82)]
		ALBEZA_ERROR_PET_HADNOT_HOLDON = 82,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PET_GIVEUP_NOT_SAME", Value=83)]
		ALBEZA_ERROR_PET_GIVEUP_NOT_SAME = 83,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_INVALID_ACTION", Value=84)]
		ALBEZA_ERROR_PLAYER_INVALID_ACTION = 84,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_HAD_OPENED_MAKEITEM", Value=85)]
		ALBEZA_ERROR_PLAYER_HAD_OPENED_MAKEITEM = 85,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_ITEM_DONT_SELL", Value=86)]
		ALBEZA_ERROR_PLAYER_ITEM_DONT_SELL = 86,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_MAKE_BUILDING_LVL_LACK", Value=87)]
		ALBEZA_ERROR_PLAYER_MAKE_BUILDING_LVL_LACK = 87,
		/// <summary>
		/// ULIMIT codes form a contiguous run from 88 through 92. One more member with ULIMIT in
		/// its name sits far away at 123, so a range check on 88 to 92 would leave it out.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_ULIMIT_ITEM_OVER_MAX", Value=88)]
		ALBEZA_ERROR_PLAYER_ULIMIT_ITEM_OVER_MAX = 88,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_ULIMIT_COPY_MODEL_ERROR", Value=89)]
		ALBEZA_ERROR_PLAYER_ULIMIT_COPY_MODEL_ERROR = 89,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_ULIMIT_DONT_START", Value=90)]
		ALBEZA_ERROR_PLAYER_ULIMIT_DONT_START = 90,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_ULIMIT_ITEM_LACK", Value=91)]
		ALBEZA_ERROR_PLAYER_ULIMIT_ITEM_LACK = 91,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_ULIMIT_ITEM_NOT_USE", Value=92)]
		ALBEZA_ERROR_PLAYER_ULIMIT_ITEM_NOT_USE = 92,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PLAYER_BATTLE_ARRAY_NOT_OPEN", Value=93)]
		ALBEZA_ERROR_PLAYER_BATTLE_ARRAY_NOT_OPEN = 93,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_PET_LEVLE_NOT_ENOUGH", Value=94)]
		ALBEZA_ERROR_PET_LEVLE_NOT_ENOUGH = 94,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_SKILL_NOT_EXIST", Value=95)]
		ALBEZA_ERROR_HERO_SKILL_NOT_EXIST = 95,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_SKILL_LEVEL_OVER_THAN", Value=96)]
		ALBEZA_ERROR_HERO_SKILL_LEVEL_OVER_THAN = 96,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_HERO_SKILL_CONFIG_NOT_EXIST", Value=97)]
		ALBEZA_ERROR_HERO_SKILL_CONFIG_NOT_EXIST = 97,
		/// <summary>
		/// The value 98 follows the HERO_SKILL run at 95 to 97 and comes before the SDK codes. It
		/// is a separate number from ALBEZA_ERROR_ACTIVITY_UNKNOWN at 144, even though both names
		/// mention an unknown condition.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_CALL_SERVICES_UNKNOWN_ERROR", Value=98)]
		ALBEZA_ERROR_CALL_SERVICES_UNKNOWN_ERROR = 98,
		/// <summary>
		/// SDK codes run without gaps from 99 through 104, and the five whose names include
		/// GALVETOR take 100 through 104.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_SDK_PARSER_RET_JSON_ERROR", Value=99)]
		ALBEZA_ERROR_SDK_PARSER_RET_JSON_ERROR = 99,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_SDK_GALVETOR_LOGIN_ACCOUNT_NOTEXIST", Value=100)]
		ALBEZA_ERROR_SDK_GALVETOR_LOGIN_ACCOUNT_NOTEXIST = 100,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_SDK_GALVETOR_LOGIN_OTHER_ERROR", Value=101)]
		ALBEZA_ERROR_SDK_GALVETOR_LOGIN_OTHER_ERROR = 101,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_SDK_GALVETOR_REGIST_ACCOUNT_OTHER_ERROR", Value=102)]
		ALBEZA_ERROR_SDK_GALVETOR_REGIST_ACCOUNT_OTHER_ERROR = 102,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_SDK_GALVETOR_REGIST_ACCOUNT_REPEATED_ERROR", Value=103)]
		ALBEZA_ERROR_SDK_GALVETOR_REGIST_ACCOUNT_REPEATED_ERROR = 103,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_SDK_GALVETOR_LOGIN_ACCOUNT_PWD_FAULT", Value=104)]
		ALBEZA_ERROR_SDK_GALVETOR_LOGIN_ACCOUNT_PWD_FAULT = 104,
		/// <summary>
		/// The two INPUT codes, 105 for the password and 106 for the account, are adjacent but
		/// separate from the REGROLE_USERIDPWD_EMPTY code at 7. Checks for empty and for invalid
		/// credentials therefore return different numbers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_INPUT_PWD_INVALID", Value=105)]
		ALBEZA_ERROR_INPUT_PWD_INVALID = 105,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_INPUT_ACCOUNT_INVALID", Value=106)]
		ALBEZA_ERROR_INPUT_ACCOUNT_INVALID = 106,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_END_INTDUNG_GOLD_OVER_MAX", Value=107)]
		ALBEZA_ERROR_END_INTDUNG_GOLD_OVER_MAX = 107,
		/// <summary>
		/// ARENA codes occupy one unbroken run from 108 through 118: start-challenge checks at 108
		/// to 113, end-challenge checks at 114 and 115, and the random shop at 116 to 118. A name
		/// with AREN rather than ARENA appears later at 136, and code must spell it that way.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_START_CHALLENGE_CDTIME", Value=108)]
		ALBEZA_ERROR_ARENA_START_CHALLENGE_CDTIME = 108,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_START_CHALLENGE_OVER_DAILYTIMES", Value=109)]
		ALBEZA_ERROR_ARENA_START_CHALLENGE_OVER_DAILYTIMES = 109,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_START_CHALLENGE_IN_OTHERFIGHT", Value=110)]
		ALBEZA_ERROR_ARENA_START_CHALLENGE_IN_OTHERFIGHT = 110,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_START_CHALLENGE_ENEMY_NOTEXIST", Value=111)]
		ALBEZA_ERROR_ARENA_START_CHALLENGE_ENEMY_NOTEXIST = 111,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_START_CHALLENGE_ENEMY_BEEN", Value=112)]
		ALBEZA_ERROR_ARENA_START_CHALLENGE_ENEMY_BEEN = 112,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_START_CHALLENGE_ENEMY_NOT_INQUEUE", Value=113)]
		ALBEZA_ERROR_ARENA_START_CHALLENGE_ENEMY_NOT_INQUEUE = 113,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_END_CHALLENGE_INVALID", Value=114)]
		ALBEZA_ERROR_ARENA_END_CHALLENGE_INVALID = 114,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_END_CHALLENGE_VICTORY_BUT_OVERTIME", Value=115)]
		ALBEZA_ERROR_ARENA_END_CHALLENGE_VICTORY_BUT_OVERTIME = 115,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_RAND_SHOP_NOT_EXIST", Value=116)]
		ALBEZA_ERROR_ARENA_RAND_SHOP_NOT_EXIST = 116,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_RAND_SHOP_ITEMID_NOT_EXIST", Value=117)]
		ALBEZA_ERROR_ARENA_RAND_SHOP_ITEMID_NOT_EXIST = 117,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ARENA_RAND_SHOP_ITEMID_BEEN_SELLED", Value=118)]
		ALBEZA_ERROR_ARENA_RAND_SHOP_ITEMID_BEEN_SELLED = 118,
		/// <summary>
		/// MAIL has the single code 119, and the TASK codes follow directly at 120, 121 and 122.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_MAIL_DONT_EXIST", Value=119)]
		ALBEZA_ERROR_MAIL_DONT_EXIST = 119,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_TASK_DONT_EXIST", Value=120)]
		ALBEZA_ERROR_TASK_DONT_EXIST = 120,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_TASK_DONT_FINISH", Value=121)]
		ALBEZA_ERROR_TASK_DONT_FINISH = 121,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_TASK_HAD_BEEN_RECEIVED", Value=122)]
		ALBEZA_ERROR_TASK_HAD_BEEN_RECEIVED = 122,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ULIMIT_MODEL_BUY_RNDITEM_NOT", Value=123)]
		ALBEZA_ERROR_ULIMIT_MODEL_BUY_RNDITEM_NOT = 123,
		/// <summary>
		/// The four CHAT codes take 124 through 127 in a row. Like every member here, each one is
		/// serialized only as its integer, so reordering these lines without keeping the Value
		/// arguments and constants would change what readers decode.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_CHAT_CONTENT_TOO_LENGTH", Value=124)]
		ALBEZA_ERROR_CHAT_CONTENT_TOO_LENGTH = 124,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_CHAT_CONTENT_LEVEL_SO_LITTLE", Value=125)]
		ALBEZA_ERROR_CHAT_CONTENT_LEVEL_SO_LITTLE = 125,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_CHAT_CONTENT_CHAT_SO_QUICKLY", Value=126)]
		ALBEZA_ERROR_CHAT_CONTENT_CHAT_SO_QUICKLY = 126,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_CHAT_CONTENT_CHAT_DIAMOND_LACK", Value=127)]
		ALBEZA_ERROR_CHAT_CONTENT_CHAT_DIAMOND_LACK = 127,
		/// <summary>
		/// LOTTERY codes are 128 and 129, and VIP codes run from 130 through 137. In that VIP run,
		/// 134 and 135 concern copy clears, while 136 and 137 concern arena clears.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_LOTTERY_NOT_EXIST", Value=128)]
		ALBEZA_ERROR_LOTTERY_NOT_EXIST = 128,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_LOTTERY_FREE_IN_COLDING", Value=129)]
		ALBEZA_ERROR_LOTTERY_FREE_IN_COLDING = 129,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_VIP_CONFIG_NOT_EXIST", Value=130)]
		ALBEZA_ERROR_VIP_CONFIG_NOT_EXIST = 130,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_VIP_BATCH_BUY_VIP_LEVEL_LESS", Value=131)]
		ALBEZA_ERROR_VIP_BATCH_BUY_VIP_LEVEL_LESS = 131,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_VIP_BUY_TIMES_OVER_TODTIMES", Value=132)]
		ALBEZA_ERROR_VIP_BUY_TIMES_OVER_TODTIMES = 132,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_VIP_LEVEL_LESS", Value=133)]
		ALBEZA_ERROR_VIP_LEVEL_LESS = 133,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_VIP_COPY_CLEARS_ISOVER", Value=134)]
		ALBEZA_ERROR_VIP_COPY_CLEARS_ISOVER = 134,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_VIP_COPY_CLEARS_LESS_TODTIMES", Value=135)]
		ALBEZA_ERROR_VIP_COPY_CLEARS_LESS_TODTIMES = 135,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_VIP_AREN_CLEARS_ISOVER", Value=136)]
		ALBEZA_ERROR_VIP_AREN_CLEARS_ISOVER = 136,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_VIP_ARENA_CLEARS_LESS_TODTIMES", Value=137)]
		ALBEZA_ERROR_VIP_ARENA_CLEARS_LESS_TODTIMES = 137,
		/// <summary>
		/// The four RECHARGE codes take 138 through 141. Each is only an integer on the wire, so
		/// any code outside this enum that stores or compares these numbers depends on them staying
		/// fixed.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_APPLE_RECHARGE_ORDER_CHECK_FAIL", Value=138)]
		ALBEZA_ERROR_APPLE_RECHARGE_ORDER_CHECK_FAIL = 138,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_APPLE_RECHARGE_MONTH_PERIOD_OVER", Value=139)]
		ALBEZA_ERROR_APPLE_RECHARGE_MONTH_PERIOD_OVER = 139,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_APPLE_RECHARGE_PRODUCTID_NOTEXIST_CSVCFG", Value=140)]
		ALBEZA_ERROR_APPLE_RECHARGE_PRODUCTID_NOTEXIST_CSVCFG = 140,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_APPLE_RECHARGE_CHEAT_USEREPEAT_RECEIPTBASE", Value=141)]
		ALBEZA_ERROR_APPLE_RECHARGE_CHEAT_USEREPEAT_RECEIPTBASE = 141,
		/// <summary>
		/// ACTIVITY codes are 142 to 144 and ACTCODE codes are 145 and 146. Together these six
		/// values close the list.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ACTIVITY_NOT_FINISHED", Value=142)]
		ALBEZA_ERROR_ACTIVITY_NOT_FINISHED = 142,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ACTIVITY_FINISHED_AWARD_RECEIVED", Value=143)]
		ALBEZA_ERROR_ACTIVITY_FINISHED_AWARD_RECEIVED = 143,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ACTIVITY_UNKNOWN", Value=144)]
		ALBEZA_ERROR_ACTIVITY_UNKNOWN = 144,
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ACTCODE_EXCHANGE_AWARD_CALL_URL_ERROR", Value=145)]
		ALBEZA_ERROR_ACTCODE_EXCHANGE_AWARD_CALL_URL_ERROR = 145,
		/// <summary>
		/// This is the last member, with the highest value, 146, and it has no trailing comma.
		/// Appending a member means adding a comma here, then giving the new entry the value 147 in
		/// both the ProtoEnum Value and the constant, with a Name string equal to its identifier as
		/// on the other lines.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ALBEZA_ERROR_ACTCODE_EXCHANGE_AWARD_RETURN_ERROR", Value=146)]
		ALBEZA_ERROR_ACTCODE_EXCHANGE_AWARD_RETURN_ERROR = 146
	}
	
}
