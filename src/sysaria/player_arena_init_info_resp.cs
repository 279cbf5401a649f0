/*
 * A protobuf-net message with msgid, the required selfpower, times, selfboard, nextenemy and
 * historyboard, and the repeated enemy list of player_arena_init_info_item entries under tag 5.
 * The required numbers are always written even when zero. The list writes one tag-5 record per
 * entry and nothing when it is empty.
 */
namespace sysaria
{
  using ProtoBuf;
  /// <summary>
  /// arena基本信息查看
  /// </summary>
  [ProtoBuf.ProtoContract(Name = @"player_arena_init_info_resp")]
  [global::System.Serializable]
  public class player_arena_init_info_resp : global::ProtoBuf.IExtensible
  {
    public player_arena_init_info_resp() {}
    
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_INIT_INFO_RESP;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_INIT_INFO_RESP)]
    public wind_msgid msgid
    {
      get { return _msgid; }
      set { _msgid = value; }
    }
    /// <summary>
    /// Required uint under tag 2, written as an unsigned varint even when 0. times and selfboard
    /// below follow the same rule under tags 3 and 4.
    /// </summary>
    private uint _selfpower;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"selfpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint selfpower
    {
      get { return _selfpower; }
      set { _selfpower = value; }
    }
    private uint _times;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint times
    {
      get { return _times; }
      set { _times = value; }
    }
    private uint _selfboard;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"selfboard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint selfboard
    {
      get { return _selfboard; }
      set { _selfboard = value; }
    }
    /// <summary>
    /// Declared between selfboard and nextenemy so that its tag 5 falls between theirs. The
    /// serializer keeps entry order, and with no setter, decoded entries are added to this list in
    /// place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<player_arena_init_info_item> _enemy = new global::System.Collections.Generic.List<player_arena_init_info_item>();
    [global::ProtoBuf.ProtoMember(5, Name=@"enemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<player_arena_init_info_item> enemy
    {
      get { return _enemy; }
    }
  
    private uint _nextenemy;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"nextenemy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint nextenemy
    {
      get { return _nextenemy; }
      set { _nextenemy = value; }
    }
    /// <summary>
    /// Required like the other numbers here. The same name is optional in
    /// player_arena_challenge_end_resp, where it is omitted when 0.
    /// </summary>
    private uint _historyboard;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"historyboard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint historyboard
    {
      get { return _historyboard; }
      set { _historyboard = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
