/*
 * Server reply to the cooldown-clearing request, serialized with protobuf-net. The three payload
 * fields ret, diamond and nextenemy are all required, so each is written under tags 2 to 4 even
 * when zero. msgid is omitted while it still holds its initial constant.
 */
namespace sysaria
{
  using ProtoBuf;
  [global::ProtoBuf.ProtoContract(Name = @"player_arena_clear_challengecdtime_resp")]
  [global::System.Serializable]
  public class player_arena_clear_challengecdtime_resp : global::ProtoBuf.IExtensible
  {
    public player_arena_clear_challengecdtime_resp() {}
    
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CLEAR_CHALLENGECDTIME_RESP;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_CLEAR_CHALLENGECDTIME_RESP)]
    public wind_msgid msgid
    {
      get { return _msgid; }
      set { _msgid = value; }
    }
    private uint _ret;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Unsigned, so it cannot carry a negative amount. A value of 0 is still written because the
    /// field is required.
    /// </summary>
    private uint _diamond;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    /// <summary>
    /// Shares its name with nextenemy in player_arena_init_info_resp but sits under tag 4 here and
    /// tag 6 there. On the wire, fields are identified by tag, not by name.
    /// </summary>
    private uint _nextenemy;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"nextenemy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint nextenemy
    {
      get { return _nextenemy; }
      set { _nextenemy = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
