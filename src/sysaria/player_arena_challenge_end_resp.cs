/*
 * Carries the server's answer to the challenge-end request as a protobuf-net message. Only msgid
 * and ret are required. enemyid, isvictory, ishistory, historyboard and boardsn are optional
 * numbers that are left off the wire when zero, so a reader cannot tell an absent value from a
 * zero one. awardvect is a repeated field of itemdata entries under tag 7.
 */
namespace sysaria
{
  using ProtoBuf;
  [global::ProtoBuf.ProtoContract(Name = @"player_arena_challenge_end_resp")]
  [global::System.Serializable]
  public class player_arena_challenge_end_resp : global::ProtoBuf.IExtensible
  {
    public player_arena_challenge_end_resp() {}
    
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CHALLENGE_END_RESP;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CHALLENGE_END_RESP)]
    public wind_msgid msgid
    {
      get { return _msgid; }
      set { _msgid = value; }
    }
    /// <summary>
    /// Required, so it is always written, including when it is 0.
    /// </summary>
    private uint _ret;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Optional with a default of 0: the serializer skips it when it is 0, and a reader keeps its
    /// initial 0 when the tag is missing. The same holds for isvictory, ishistory, historyboard and
    /// boardsn below.
    /// </summary>
    private uint _enemyid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enemyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint enemyid
    {
      get { return _enemyid; }
      set { _enemyid = value; }
    }
    private uint _isvictory;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isvictory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint isvictory
    {
      get { return _isvictory; }
      set { _isvictory = value; }
    }
    private uint _ishistory;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ishistory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ishistory
    {
      get { return _ishistory; }
      set { _ishistory = value; }
    }
    private uint _historyboard;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"historyboard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint historyboard
    {
      get { return _historyboard; }
      set { _historyboard = value; }
    }
    /// <summary>
    /// Readonly with no setter, so the deserializer adds decoded entries to this existing list.
    /// Merging into a reused instance therefore appends to what is already there. An empty list
    /// produces no bytes for tag 7.
    /// </summary>
    private readonly global::System.Collections.Generic.List<itemdata> _awardvect = new global::System.Collections.Generic.List<itemdata>();
    [global::ProtoBuf.ProtoMember(7, Name=@"awardvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<itemdata> awardvect
    {
      get { return _awardvect; }
    }
  
    private uint _boardsn;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"boardsn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint boardsn
    {
      get { return _boardsn; }
      set { _boardsn = value; }
    }
    /// <summary>
    /// Extension store for undeclared tags, created only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
