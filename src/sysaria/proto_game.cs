/*
 * Declares the enum types that game messages carry through protobuf-net. Each enum and member is
 * tagged so the serializer writes the member's numeric Value and uses Name as its schema name.
 * Only the numbers travel on the wire, so each member's Value must stay equal to its C# value and
 * agree with the peer that reads these messages. Renaming a C# member alone leaves the wire format
 * unchanged. The enums hold no state and need no call order; other code sets them as message
 * fields.
 */
namespace sysaria
{
  [global::ProtoBuf.ProtoContract(Name=@"puton_off_enum")]
  public enum puton_off_enum
  {
    /// <summary>
    /// Zero is default(puton_off_enum), so a field of this type that is never assigned reads as
    /// ERROR_PARA rather than either action.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ERROR_PARA", Value=0)] ERROR_PARA = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"PUT_ON_TYPE", Value=1)]
    PUT_ON_TYPE = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"PUT_OFF_TYPE", Value=2)]
    PUT_OFF_TYPE = 2
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"red_spot_notify_type")]
  public enum red_spot_notify_type
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"HAS_NEW_MAIL_NOTIFY_TYPE", Value=1)]
    HAS_NEW_MAIL_NOTIFY_TYPE = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"HAS_DOT_RECV_TASK_NOTIFY_TYPE", Value=2)]
    HAS_DOT_RECV_TASK_NOTIFY_TYPE = 2,
    
    /// <summary>
    /// Values 3 and 4 are skipped here, and default(red_spot_notify_type) is 0, which names no
    /// member of this enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"HAS_BEEN_ATTACK_INARENA_NOTIFY_TYPE", Value=5)]
    HAS_BEEN_ATTACK_INARENA_NOTIFY_TYPE = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"HAS_BEEN_FREE_LOTTERY_NOTIFY_TYPE", Value=6)]
    HAS_BEEN_FREE_LOTTERY_NOTIFY_TYPE = 6
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"build_type")]
  public enum build_type
  {
    
    /// <summary>
    /// Numbering starts at 1, so default(build_type) is 0 and matches no building type.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"BUILDING_TYPE_RES", Value=1)]
    BUILDING_TYPE_RES = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BUILDING_TYPE_DESPOT", Value=2)]
    BUILDING_TYPE_DESPOT = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BUILDING_TYPE_SPEEDED", Value=3)]
    BUILDING_TYPE_SPEEDED = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"BUILDING_TYPE_WEAPON", Value=4)]
    BUILDING_TYPE_WEAPON = 4
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"view_detailinfo_type")]
  public enum view_detailinfo_type
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"VIEW_DETAILINFO_TYPE_FIGHT", Value=1)]
    VIEW_DETAILINFO_TYPE_FIGHT = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"VIEW_DETAILINFO_TYPE_REAL_ULIMIT", Value=2)]
    VIEW_DETAILINFO_TYPE_REAL_ULIMIT = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"VIEW_DETAILINFO_TYPE_DAILY_ULIMIT", Value=3)]
    VIEW_DETAILINFO_TYPE_DAILY_ULIMIT = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"VIEW_DETAILINFO_TYPE_ARENA_REAL", Value=4)]
    VIEW_DETAILINFO_TYPE_ARENA_REAL = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"VIEW_DETAILINFO_TYPE_ARENA_DAILY", Value=5)]
    VIEW_DETAILINFO_TYPE_ARENA_DAILY = 5
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"arena_fight_type")]
  public enum arena_fight_type
  {
    
    /// <summary>
    /// ARENA_FIGHT_TYPE_NORMAL is 0 and so is also the value default(arena_fight_type) gives.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_FIGHT_TYPE_NORMAL", Value=0)]
    ARENA_FIGHT_TYPE_NORMAL = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_FIGHT_TYPE_BEEN", Value=1)]
    ARENA_FIGHT_TYPE_BEEN = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ARENA_FIGHT_TYPE_CHALLENGE", Value=2)]
    ARENA_FIGHT_TYPE_CHALLENGE = 2
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"chat_channel_id")]
  public enum chat_channel_id
  {
    /// <summary>
    /// This is the only negative value in these enums; protobuf encodes a negative int32 enum as a
    /// ten-byte varint, while default(chat_channel_id) gives the DEFAULT member below rather than
    /// NONE.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"CHAT_CHANNEL_ID_NONE", Value=-1)] CHAT_CHANNEL_ID_NONE = -1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CHAT_CHANNEL_ID_DEFAULT", Value=0)]
    CHAT_CHANNEL_ID_DEFAULT = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"CHAT_CHANNEL_ID_WORLD", Value=1)]
    CHAT_CHANNEL_ID_WORLD = 1
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"player_activity_type")]
  public enum player_activity_type
  {
    
    /// <summary>
    /// This enum has a single member valued 1, so default(player_activity_type), which is 0, names
    /// none.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_TYPE_RECHARGE", Value=1)]
    ACTIVITY_TYPE_RECHARGE = 1
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"player_activity_subtype")]
  public enum player_activity_subtype
  {
    
    /// <summary>
    /// Unlike the type enum, subtypes start at 0, so SINGLE is also the zero default.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_SUB_TYPE_RECHARGE_SINGLE", Value=0)]
    ACTIVITY_SUB_TYPE_RECHARGE_SINGLE = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_SUB_TYPE_RECHARGE_TOTAL", Value=1)]
    ACTIVITY_SUB_TYPE_RECHARGE_TOTAL = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"ACTIVITY_SUB_TYPE_RECHARGE_FIRST", Value=2)]
    ACTIVITY_SUB_TYPE_RECHARGE_FIRST = 2
  }  
}
