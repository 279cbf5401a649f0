/*
 * Asks for a player's challenge records, sending msgid under tag 1 and the required playerid under
 * tag 2; apart from the msgid constant, its fields match player_arena_clear_challengecdtime_req.
 */
namespace sysaria
{
  using ProtoBuf;
  /// <summary>
  /// 查看个人挑战记录
  /// </summary>
  [ProtoBuf.ProtoContract(Name = @"player_view_arena_challenge_rec_req")]
  [global::System.Serializable]
  public class player_view_arena_challenge_rec_req : global::ProtoBuf.IExtensible
  {
    public player_view_arena_challenge_rec_req() {}
    
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_ARENA_CHALLENGE_REC_REQ;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_ARENA_CHALLENGE_REC_REQ)]
    public wind_msgid msgid
    {
      get { return _msgid; }
      set { _msgid = value; }
    }
    /// <summary>
    /// Required, so the id is written even when 0, encoded as an unsigned varint.
    /// </summary>
    private uint _playerid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
