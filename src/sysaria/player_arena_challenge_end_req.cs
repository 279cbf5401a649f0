/*
 * Defines the protobuf-net message a client sends when an arena challenge ends. The sender fills
 * playerid, enemyid, uuid, spendtime, isvictory and gameopaccum, and the serializer writes them
 * under tags 2 to 6 and 10. Fields marked required are written even when zero. msgid under tag 1
 * is written only when it differs from its initial constant.
 */
namespace sysaria
{
  using ProtoBuf;
  /// <summary>
  /// 结束挑战
  /// </summary>
  [ProtoBuf.ProtoContract(Name = @"player_arena_challenge_end_req")]
  [global::System.Serializable]
  public class player_arena_challenge_end_req : global::ProtoBuf.IExtensible
  {
    public player_arena_challenge_end_req() {}
    
    /// <summary>
    /// The initializer and the DefaultValue attribute hold the same constant. An unchanged msgid is
    /// therefore left off the wire, and a reader still gets this value from its own initializer.
    /// Change both together.
    /// </summary>
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CHALLENGE_END_REQ;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CHALLENGE_END_REQ)]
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
    private uint _enemyid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"enemyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enemyid
    {
      get { return _enemyid; }
      set { _enemyid = value; }
    }
    /// <summary>
    /// Starts as null, unlike the uuid in player_arena_start_challenge_resp, which starts as an
    /// empty string.
    /// </summary>
    private string _uuid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uuid
    {
      get { return _uuid; }
      set { _uuid = value; }
    }
    private uint _spendtime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"spendtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint spendtime
    {
      get { return _spendtime; }
      set { _spendtime = value; }
    }
    private uint _isvictory;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"isvictory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint isvictory
    {
      get { return _isvictory; }
      set { _isvictory = value; }
    }
    /// <summary>
    /// A nested game_proper_cacul_item message under tag 10 that starts as null. Tags 7 to 9 are
    /// not used by this class, and existing tag numbers must stay fixed for peers to keep reading
    /// the fields.
    /// </summary>
    private game_proper_cacul_item _gameopaccum;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"gameopaccum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public game_proper_cacul_item gameopaccum
    {
      get { return _gameopaccum; }
      set { _gameopaccum = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so they survive a
    /// read and rewrite. GetExtensionObject creates it lazily, and only when createIfMissing is
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
