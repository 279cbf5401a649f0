/*
 * Request message for starting an arena challenge, with msgid under tag 1 and two required ids,
 * playerid and enemyid, under tags 2 and 3. These three tags match the first three of
 * player_arena_challenge_end_req, which adds its result fields after them.
 */
namespace sysaria
{
  using ProtoBuf;
  /// <summary>
  /// 开始挑战
  /// </summary>
  [ProtoBuf.ProtoContract(Name = @"player_arena_start_challenge_req")]
  [global::System.Serializable]
  public class player_arena_start_challenge_req : global::ProtoBuf.IExtensible
  {
    public player_arena_start_challenge_req() {}
    
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_START_CHALLENGE_REQ;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_START_CHALLENGE_REQ)]
    public wind_msgid msgid
    {
      get { return _msgid; }
      set { _msgid = value; }
    }
    private uint _playerid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }
    /// <summary>
    /// Required uint, so a value of 0 is still sent and the receiver sees an explicit 0 rather than
    /// an absent field.
    /// </summary>
    private uint _enemyid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"enemyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enemyid
    {
      get { return _enemyid; }
      set { _enemyid = value; }
    }
    /// <summary>
    /// Keeps tags read from the wire that this class does not declare, created lazily through
    /// GetExtensionObject.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
