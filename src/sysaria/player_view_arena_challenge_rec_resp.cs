/*
 * Defines two protobuf-net messages. arena_challenge_rec_item is one record of a past challenge,
 * and player_view_arena_challenge_rec_resp returns those records as the repeated viewvect field.
 * Each record holds eight required numbers under tags 2 to 9, followed by the optional headimg,
 * headframe, level and nick under tags 10 to 13. The response carries only msgid and the list, so
 * an empty result is a message with no tag-2 entries.
 */
namespace sysaria
{
  using ProtoBuf;
  /// <summary>
  /// Tag numbering in this record begins at 2, and tag 1 is not used. Existing numbers must stay
  /// fixed for peers to keep decoding records.
  /// </summary>
  [ProtoBuf.ProtoContract(Name = @"arena_challenge_rec_item")]
  [global::System.Serializable]
  public class arena_challenge_rec_item : global::ProtoBuf.IExtensible
  {
    public arena_challenge_rec_item() {}
    
    private uint _playerid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerid
    {
      get { return _playerid; }
      set { _playerid = value; }
    }
    private uint _enemy;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"enemy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enemy
    {
      get { return _enemy; }
      set { _enemy = value; }
    }
    /// <summary>
    /// pbboard, paboard, enbboard and enaboard are four separate required uints under tags 4 to 7.
    /// Each is written even when 0.
    /// </summary>
    private uint _pbboard;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pbboard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pbboard
    {
      get { return _pbboard; }
      set { _pbboard = value; }
    }
    private uint _paboard;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"paboard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint paboard
    {
      get { return _paboard; }
      set { _paboard = value; }
    }
    private uint _enbboard;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"enbboard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enbboard
    {
      get { return _enbboard; }
      set { _enbboard = value; }
    }
    private uint _enaboard;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"enaboard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint enaboard
    {
      get { return _enaboard; }
      set { _enaboard = value; }
    }
    /// <summary>
    /// Required uint under tag 8; the class puts no limit on its range, and its meaning is left to
    /// the code that reads it.
    /// </summary>
    private uint _flag;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    /// <summary>
    /// A raw 32-bit unsigned number. The class does not convert it to any time type, so callers
    /// interpret the value themselves.
    /// </summary>
    private uint _cltime;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"cltime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cltime
    {
      get { return _cltime; }
      set { _cltime = value; }
    }
    /// <summary>
    /// From here on the fields are optional. headimg, headframe and level are omitted when 0, so a
    /// record without them costs no bytes for tags 10 to 12.
    /// </summary>
    private uint _headimg;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"headimg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint headimg
    {
      get { return _headimg; }
      set { _headimg = value; }
    }
    private uint _headframe;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint headframe
    {
      get { return _headframe; }
      set { _headframe = value; }
    }
    private uint _level;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Starts as an empty string that matches its DefaultValue. An empty nick is not written, and a
    /// missing tag 13 reads back as empty rather than null.
    /// </summary>
    private string _nick = string.Empty;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nick
    {
      get { return _nick; }
      set { _nick = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [ProtoBuf.ProtoContract(Name = @"player_view_arena_challenge_rec_resp")]
  [global::System.Serializable]
  public class player_view_arena_challenge_rec_resp : global::ProtoBuf.IExtensible
  {
    public player_view_arena_challenge_rec_resp() {}
    
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_ARENA_CHALLENGE_REC_RESP;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_ARENA_CHALLENGE_REC_RESP)]
    public wind_msgid msgid
    {
      get { return _msgid; }
      set { _msgid = value; }
    }
    /// <summary>
    /// Repeated tag 2 of arena_challenge_rec_item. Entries keep their wire order, and each is
    /// encoded as a nested length-prefixed message. With no setter, the deserializer adds entries
    /// into this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<arena_challenge_rec_item> _viewvect = new global::System.Collections.Generic.List<arena_challenge_rec_item>();
    [global::ProtoBuf.ProtoMember(2, Name=@"viewvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<arena_challenge_rec_item> viewvect
    {
      get { return _viewvect; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
