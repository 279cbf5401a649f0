/*
 * Protobuf-net request with two fields: msgid under tag 1, which is written only when changed from
 * its initial constant, and the required playerid under tag 2. Apart from unknown-field storage it
 * holds no other state.
 */
namespace sysaria
{
  using ProtoBuf;
  /// <summary>
  /// 清理冷却
  /// </summary>
  [ProtoBuf.ProtoContract(Name = @"player_arena_clear_challengecdtime_req")]
  [global::System.Serializable]
  public class player_arena_clear_challengecdtime_req : global::ProtoBuf.IExtensible
  {
    public player_arena_clear_challengecdtime_req() {}
    
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CLEAR_CHALLENGECDTIME_REQ;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CLEAR_CHALLENGECDTIME_REQ)]
    public wind_msgid msgid
    {
      get { return _msgid; }
      set { _msgid = value; }
    }
    /// <summary>
    /// Required, so it is written even when 0. As a uint it ranges from 0 to 4294967295 and is
    /// encoded as an unsigned varint.
    /// </summary>
    private uint _playerid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }
    /// <summary>
    /// Stores tags this class does not declare; null until GetExtensionObject is called with
    /// createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
