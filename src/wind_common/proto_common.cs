/*
 * Holds protobuf-net enums with message ids, a break reason and one numeric definition; as with
 * the game enums, only each member's numeric Value is serialized.
 */
namespace wind_common
{
  [global::ProtoBuf.ProtoContract(Name=@"wind_commonmsgid")]
  public enum wind_commonmsgid
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_CONNECT_FORWARDING_SUCCESS", Value=1)]
    GAME_CONNECT_FORWARDING_SUCCESS = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_DISCONNECT_FORWARDING", Value=2)]
    GAME_DISCONNECT_FORWARDING = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_HEART_BEAT", Value=3)]
    GAME_MSGID_HEART_BEAT = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"GAME_MSGID_SERVER_BROKEN_CLIENT", Value=4)]
    GAME_MSGID_SERVER_BROKEN_CLIENT = 4
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"break_reason")]
  public enum break_reason
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_IN_OTHER", Value=1)]
    LOGIN_IN_OTHER = 1
  }

  [global::ProtoBuf.ProtoContract(Name=@"global_define")]
  public enum global_define {
    /// <summary>
    /// The 20 is stored as an enum member rather than a const, so code that uses it as a length
    /// must cast it to int.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"HEAD_SERIALIZE_LENGTH", Value = 20)]
    HEAD_SERIALIZE_LENGTH = 20
  }
}
