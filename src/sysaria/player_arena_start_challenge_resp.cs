/*
 * Reply to the start-challenge request: the required ret under tag 2, an optional uuid string
 * under tag 3, and a repeated enemy list of player_herobrief_item under tag 4.
 */
namespace sysaria
{
  using ProtoBuf;
  [global::ProtoBuf.ProtoContract(Name = @"player_arena_start_challenge_resp")]
  [global::System.Serializable]
  public class player_arena_start_challenge_resp : global::ProtoBuf.IExtensible
  {
    public player_arena_start_challenge_resp() {}
    
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_START_CHALLENGE_RESP;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_START_CHALLENGE_RESP)]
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
    /// Starts as an empty string, and its DefaultValue is also empty. An empty uuid is therefore
    /// left off the wire, and a reader that finds no tag 3 keeps the empty string instead of null.
    /// </summary>
    private string _uuid = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string uuid
    {
      get { return _uuid; }
      set { _uuid = value; }
    }
    /// <summary>
    /// Each entry is a full player_herobrief_item with its own nested lists. The list is created
    /// with the object and never replaced, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<player_herobrief_item> _enemy = new global::System.Collections.Generic.List<player_herobrief_item>();
    [global::ProtoBuf.ProtoMember(4, Name=@"enemy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<player_herobrief_item> enemy
    {
      get { return _enemy; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
