/*
 * Request message with msgid under tag 1 and two required ids, playerid and shopid, under tags 2
 * and 3. Its layout mirrors player_arena_start_challenge_req, with shopid in place of enemyid.
 */
namespace sysaria
{
  using ProtoBuf;
  [global::ProtoBuf.ProtoContract(Name = @"player_view_rand_shopinfo_req")]
  [global::System.Serializable]
  public class player_view_rand_shopinfo_req : global::ProtoBuf.IExtensible
  {
    public player_view_rand_shopinfo_req() {}
    
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_RAND_SHOPINFO_REQ;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_RAND_SHOPINFO_REQ)]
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
    /// Required, so a shopid of 0 is still sent explicitly under tag 3 rather than left absent.
    /// </summary>
    private uint _shopid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"shopid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint shopid
    {
      get { return _shopid; }
      set { _shopid = value; }
    }
    /// <summary>
    /// Lazily created store for unknown tags, returned by GetExtensionObject; it stays null until a
    /// caller asks with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
