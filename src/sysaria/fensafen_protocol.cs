/*
 * Defines protobuf-net message contracts for hero data and for starting and ending an intdung run;
 * each class only carries data through property accessors over private backing fields. The request
 * and reply classes put a wind_msgid in field 1 that defaults to the class's own id, then scalar
 * fields and repeated lists. getallhero_resp nests getallhero_item records, and end_intdung_req
 * nests end_intdung_remhero, end_intdung_itemcollect and game_proper_cacul_item. Every class
 * implements IExtensible, so fields that arrive with undeclared numbers are kept per instance and
 * written back out. Field numbers, not property names, identify data in the binary encoding, so
 * both ends must agree on them.
 */
namespace sysaria {
  /// <summary>
  /// One hero record inside getallhero_resp.herolist. Every scalar here is IsRequired, so
  /// protobuf-net writes each one even when its value is 0. A field missing from the input is never
  /// assigned, so it keeps the 0 that a uint field starts with.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"getallhero_item")]
  public class getallhero_item : global::ProtoBuf.IExtensible {
    private uint _id;
    /// <summary>
    /// TwosComplement on a uint gives a plain base-128 varint. For example, id = 1 encodes as tag
    /// 0x08 followed by value 0x01. A value of 300 needs two value bytes, 0xAC 0x02, and the full
    /// 32-bit range needs at most five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id {
      get { return _id; }
      set { _id = value; }
    }
    private uint _heroid;
    /// <summary>
    /// heroid is a separate field from id (field 2 against field 1), so the two can hold different
    /// values in one record; the class does not relate them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint heroid {
      get { return _heroid; }
      set { _heroid = value; }
    }
    private uint _herotype;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"herotype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint herotype {
      get { return _herotype; }
      set { _herotype = value; }
    }
    private uint _star;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint star {
      get { return _star; }
      set { _star = value; }
    }
    private uint _rank;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank {
      get { return _rank; }
      set { _rank = value; }
    }
    private uint _exp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exp {
      get { return _exp; }
      set { _exp = value; }
    }
    private uint _level;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// suit_1 through suit_6 are six separate scalar fields numbered 8 to 13, not one list. Each
    /// slot therefore keeps a fixed field number, and a 0 in any slot is still written.
    /// </summary>
    private uint _suit_1;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"suit_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint suit_1 {
      get { return _suit_1; }
      set { _suit_1 = value; }
    }
    private uint _suit_2;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"suit_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint suit_2 {
      get { return _suit_2; }
      set { _suit_2 = value; }
    }
    private uint _suit_3;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"suit_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint suit_3 {
      get { return _suit_3; }
      set { _suit_3 = value; }
    }
    private uint _suit_4;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"suit_4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint suit_4 {
      get { return _suit_4; }
      set { _suit_4 = value; }
    }
    private uint _suit_5;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"suit_5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint suit_5 {
      get { return _suit_5; }
      set { _suit_5 = value; }
    }
    private uint _suit_6;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"suit_6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint suit_6 {
      get { return _suit_6; }
      set { _suit_6 = value; }
    }
    private uint _isfight;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"isfight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint isfight {
      get { return _isfight; }
      set { _isfight = value; }
    }
    private uint _energy;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint energy {
      get { return _energy; }
      set { _energy = value; }
    }
    private uint _energylimit;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"energylimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint energylimit {
      get { return _energylimit; }
      set { _energylimit = value; }
    }
    private uint _hp;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hp {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// Numbering jumps from hp at 17 to attack at 19, and nothing in this class declares 18. A
    /// field 18 arriving from the wire is stored in extensionObject rather than in a property.
    /// </summary>
    private uint _attack;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attack {
      get { return _attack; }
      set { _attack = value; }
    }
    private uint _defense;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defense {
      get { return _defense; }
      set { _defense = value; }
    }
    private uint _crit;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint crit {
      get { return _crit; }
      set { _crit = value; }
    }
    private uint _critdam;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"critdam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint critdam {
      get { return _critdam; }
      set { _critdam = value; }
    }
    private uint _maxhp;
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"maxhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxhp {
      get { return _maxhp; }
      set { _maxhp = value; }
    }
    /// <summary>
    /// Repeated members are get-only lists created with the object, and protobuf-net fills them by
    /// adding elements. Deserializing into an instance that already holds items therefore appends
    /// rather than replaces, and callers populate the list with Add.
    /// </summary>
    private readonly global::System.Collections.Generic.List<weapon_item_data> _weaponvect = new global::System.Collections.Generic.List<weapon_item_data>();
    /// <summary>
    /// IsPacked is not set, so each element is written as its own length-prefixed field 24 entry,
    /// in list order. An empty list writes nothing, so a reader cannot tell an empty list from an
    /// absent one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, Name = @"weaponvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<weapon_item_data> weaponvect {
      get { return _weaponvect; }
    }
  
    private readonly global::System.Collections.Generic.List<widget_item_data> _widgetvect = new global::System.Collections.Generic.List<widget_item_data>();
    [global::ProtoBuf.ProtoMember(25, Name = @"widgetvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<widget_item_data> widgetvect {
      get { return _widgetvect; }
    }
  
    /// <summary>
    /// Optional nested message. While it is null it is left out of the output, and a reader that
    /// finds no field 26 leaves it null, so consumers must check it before use.
    /// </summary>
    private user_pet_info_item _petitem = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"petitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public user_pet_info_item petitem {
      get { return _petitem; }
      set { _petitem = value; }
    }
    /// <summary>
    /// Like weaponvect, field 27 appears once per skill entry, and the entries are read back in the
    /// order they were written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<user_hero_skill_itemdata> _skillvect = new global::System.Collections.Generic.List<user_hero_skill_itemdata>();
    [global::ProtoBuf.ProtoMember(27, Name = @"skillvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<user_hero_skill_itemdata> skillvect {
      get { return _skillvect; }
    }
  
    /// <summary>
    /// Store for the bytes of any fields this class does not declare. It is created only on demand
    /// and belongs to this instance alone.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, reachable only through an IExtensible reference. The
    /// Extensible helper allocates the store through the ref when createIfMissing is true. When it
    /// is false and nothing was stored, the helper returns no store.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply holding a result code and the full hero list. An empty herolist means field 3 never
  /// appears in the encoded bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"getallhero_resp")]
  public class getallhero_resp : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The initializer and DefaultValue name the same enum member, and field 1 is optional. While
    /// msgid keeps that value, protobuf-net omits it. A reader that sees no field 1 keeps the
    /// initializer, so the id survives a round trip at no byte cost. Any other value is written
    /// explicitly.
    /// </summary>
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_GETALLHERO_RESP;
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_GETALLHERO_RESP)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public wind_msgid msgid {
      get { return _msgid; }
      set { _msgid = value; }
    }
    private uint _ret;
    /// <summary>
    /// ret is required and has no initializer, so a 0 is still written as two bytes: tag 0x10, then
    /// value 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ret {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Each hero becomes one length-prefixed field 3 entry whose payload is a whole
    /// getallhero_item, including its own nested lists and pet record.
    /// </summary>
    private readonly global::System.Collections.Generic.List<getallhero_item> _herolist = new global::System.Collections.Generic.List<getallhero_item>();
    [global::ProtoBuf.ProtoMember(3, Name = @"herolist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<getallhero_item> herolist {
      get { return _herolist; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request naming a player and one hero; both ids are always written. As with the other msgid
  /// fields, field 1 is omitted while it equals GAME_MSGID_CLIENT_INITHERO_REQ.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"initplayerhero_req")]
  public class initplayerhero_req : global::ProtoBuf.IExtensible {
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_INITHERO_REQ;
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_INITHERO_REQ)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public wind_msgid msgid {
      get { return _msgid; }
      set { _msgid = value; }
    }
    private uint _playerid;
    /// <summary>
    /// playerid and heroid are fields 2 and 3. With msgid left at its default, these two are the
    /// whole encoded message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerid {
      get { return _playerid; }
      set { _playerid = value; }
    }
    private uint _heroid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint heroid {
      get { return _heroid; }
      set { _heroid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply whose only explicit content is the result code. The message id is implied by its
  /// default, the RESP member, and is not written unless changed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"initplayerhero_resp")]
  public class initplayerhero_resp : global::ProtoBuf.IExtensible {
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_INITHERO_RESP;
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_INITHERO_RESP)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public wind_msgid msgid {
      get { return _msgid; }
      set { _msgid = value; }
    }
    private uint _ret;
    /// <summary>
    /// Required like the other ret fields, so the message is never empty on the wire even when the
    /// code is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ret {
      get { return _ret; }
      set { _ret = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same field layout as initplayerhero_req, with playerid at 2 and heroid at 3. While both msgid
  /// values stay at their defaults, the two messages encode to identical bytes for the same ids. A
  /// reader must know from context which class to deserialize into.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"heromainfight_req")]
  public class heromainfight_req : global::ProtoBuf.IExtensible {
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_HEROMAINFIGHT_REQ;
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_HEROMAINFIGHT_REQ)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public wind_msgid msgid {
      get { return _msgid; }
      set { _msgid = value; }
    }
    private uint _playerid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerid {
      get { return _playerid; }
      set { _playerid = value; }
    }
    private uint _heroid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint heroid {
      get { return _heroid; }
      set { _heroid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying a player, a copyid and copystar pair, and the list of hero ids used. All
  /// scalars are required and always written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"start_intdung_req")]
  public class start_intdung_req : global::ProtoBuf.IExtensible {
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_START_INTDUNG_REQ;
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_START_INTDUNG_REQ)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public wind_msgid msgid {
      get { return _msgid; }
      set { _msgid = value; }
    }
    private uint _playerid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerid {
      get { return _playerid; }
      set { _playerid = value; }
    }
    private uint _copyid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint copyid {
      get { return _copyid; }
      set { _copyid = value; }
    }
    private uint _copystar;
    /// <summary>
    /// copystar is required, so a 0 is still written as tag 0x20 followed by value 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"copystar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint copystar {
      get { return _copystar; }
      set { _copystar = value; }
    }
    /// <summary>
    /// Hero ids as a repeated uint: one varint entry tagged with field 5 per id, not packed, with
    /// order kept. This class does not filter duplicates, so two equal ids are written twice.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _hero = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name = @"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> hero {
      get { return _hero; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike the other replies, every field after ret is optional. copyid and copystar are skipped
  /// when 0 and uuid is skipped when it equals its default, so a reply with only ret set encodes
  /// just field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"start_intdung_resp")]
  public class start_intdung_resp : global::ProtoBuf.IExtensible {
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_START_INTDUNG_RESP;
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_START_INTDUNG_RESP)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public wind_msgid msgid {
      get { return _msgid; }
      set { _msgid = value; }
    }
    private uint _ret;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ret {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// A missing field 3 leaves copyid at 0, so a reader cannot tell a sent 0 from an absent value.
    /// </summary>
    private uint _copyid = default(uint);
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint copyid {
      get { return _copyid; }
      set { _copyid = value; }
    }
    /// <summary>
    /// uuid starts non-null and equal to its DefaultValue, so a reply without field 4 still gives a
    /// non-null string. Any other value is written as a length-prefixed UTF-8 string.
    /// </summary>
    private string _uuid = "";
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uuid {
      get { return _uuid; }
      set { _uuid = value; }
    }
    private uint _copystar = default(uint);
    /// <summary>
    /// Same rule as copyid: 0 is both the initial value and the value omitted on write.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"copystar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint copystar {
      get { return _copystar; }
      set { _copystar = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One entry of end_intdung_req.remhero. All four values are required, so each entry carries all
  /// four fields even when they are 0. An all-zero entry is 8 bytes inside its length prefix.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"end_intdung_remhero")]
  public class end_intdung_remhero : global::ProtoBuf.IExtensible {
    private uint _remhero;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"remhero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint remhero {
      get { return _remhero; }
      set { _remhero = value; }
    }
    private uint _remhp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"remhp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint remhp {
      get { return _remhp; }
      set { _remhp = value; }
    }
    private uint _attack;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attack {
      get { return _attack; }
      set { _attack = value; }
    }
    private uint _defense;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defense {
      get { return _defense; }
      set { _defense = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Nine counters nested as end_intdung_req.gameopaccum. All are required, so an all-zero instance
  /// still encodes as nine fields of one tag byte and one value byte each, 18 bytes in total before
  /// the parent's length prefix.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"game_proper_cacul_item")]
  public class game_proper_cacul_item : global::ProtoBuf.IExtensible {
    private uint _jumptimes;
    /// <summary>
    /// Fields 1 to 9 all fit in a single tag byte, because field numbers below 16 with varint wire
    /// type encode in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"jumptimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint jumptimes {
      get { return _jumptimes; }
      set { _jumptimes = value; }
    }
    private uint _floattimes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"floattimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint floattimes {
      get { return _floattimes; }
      set { _floattimes = value; }
    }
    private uint _faccumtimes;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"faccumtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint faccumtimes {
      get { return _faccumtimes; }
      set { _faccumtimes = value; }
    }
    private uint _shoottimes;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"shoottimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint shoottimes {
      get { return _shoottimes; }
      set { _shoottimes = value; }
    }
    private uint _shaccumtimes;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"shaccumtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint shaccumtimes {
      get { return _shaccumtimes; }
      set { _shaccumtimes = value; }
    }
    private uint _pskilltimes;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"pskilltimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pskilltimes {
      get { return _pskilltimes; }
      set { _pskilltimes = value; }
    }
    private uint _sucpsktimes;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"sucpsktimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sucpsktimes {
      get { return _sucpsktimes; }
      set { _sucpsktimes = value; }
    }
    private uint _swherotimes;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"swherotimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint swherotimes {
      get { return _swherotimes; }
      set { _swherotimes = value; }
    }
    private uint _sucswhtimes;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"sucswhtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sucswhtimes {
      get { return _sucswhtimes; }
      set { _sucswhtimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One itemid and num pair in end_intdung_req.itemcollectlist. Nothing here merges entries, so
  /// two entries with the same itemid stay separate.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"end_intdung_itemcollect")]
  public class end_intdung_itemcollect : global::ProtoBuf.IExtensible {
    private uint _itemid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemid {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private uint _num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint num {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Largest message here: required scalars, four repeated lists and a nested record. copyid,
  /// copystar, hero and uuid share names with start_intdung_req and start_intdung_resp, but no code
  /// in these classes links them, so any pairing is up to callers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"end_intdung_req")]
  public class end_intdung_req : global::ProtoBuf.IExtensible {
    private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_END_INTDUNG_REQ;
    /// <summary>
    /// Omitted on write while it equals GAME_MSGID_CLIENT_END_INTDUNG_REQ, as in the other classes.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_END_INTDUNG_REQ)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public wind_msgid msgid {
      get { return _msgid; }
      set { _msgid = value; }
    }
    private uint _playerid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerid {
      get { return _playerid; }
      set { _playerid = value; }
    }
    private uint _copyid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint copyid {
      get { return _copyid; }
      set { _copyid = value; }
    }
    private uint _copystar;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"copystar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint copystar {
      get { return _copystar; }
      set { _copystar = value; }
    }
    /// <summary>
    /// Encoded like start_intdung_req.hero: one field 5 varint per id, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _hero = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name = @"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> hero {
      get { return _hero; }
    }
  
    /// <summary>
    /// Required but with no initializer, so uuid is null until assigned, unlike
    /// start_intdung_resp.uuid, which starts non-null.
    /// </summary>
    private string _uuid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uuid {
      get { return _uuid; }
      set { _uuid = value; }
    }
    private uint _killmnum;
    /// <summary>
    /// killmnum is a separate required count and is not derived from kmboss or kmonster; this class
    /// does not keep them consistent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"killmnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint killmnum {
      get { return _killmnum; }
      set { _killmnum = value; }
    }
    /// <summary>
    /// One length-prefixed field 8 entry per end_intdung_remhero, each encoded as its own
    /// sub-message. Entries are appended on read, like the other lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<end_intdung_remhero> _remhero = new global::System.Collections.Generic.List<end_intdung_remhero>();
    [global::ProtoBuf.ProtoMember(8, Name = @"remhero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<end_intdung_remhero> remhero {
      get { return _remhero; }
    }
  
    private uint _remtime;
    /// <summary>
    /// Required scalars such as remtime and lasthero are always written, so a 0 costs two bytes
    /// each.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"remtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint remtime {
      get { return _remtime; }
      set { _remtime = value; }
    }
    private uint _lasthero;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"lasthero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lasthero {
      get { return _lasthero; }
      set { _lasthero = value; }
    }
    /// <summary>
    /// kmboss and kmonster are two separate repeated uint lists, fields 11 and 12. As an example,
    /// kmboss holding 5, 7 and 200 writes tag 0x58 three times with values 0x05, 0x07 and 0xC8
    /// 0x01, 7 bytes in all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _kmboss = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(11, Name = @"kmboss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> kmboss {
      get { return _kmboss; }
    }
  
    private readonly global::System.Collections.Generic.List<uint> _kmonster = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(12, Name = @"kmonster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> kmonster {
      get { return _kmonster; }
    }
  
    private uint _distance;
    /// <summary>
    /// distance is required, so it is written even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint distance {
      get { return _distance; }
      set { _distance = value; }
    }
    /// <summary>
    /// Each collected pair becomes one length-prefixed field 14 entry. An empty list writes
    /// nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<end_intdung_itemcollect> _itemcollectlist = new global::System.Collections.Generic.List<end_intdung_itemcollect>();
    [global::ProtoBuf.ProtoMember(14, Name = @"itemcollectlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<end_intdung_itemcollect> itemcollectlist {
      get { return _itemcollectlist; }
    }
  
    private uint _profititem;
    /// <summary>
    /// profititem and goldprofit are independent required fields, fields 15 and 16; nothing here
    /// computes them from itemcollectlist.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"profititem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint profititem {
      get { return _profititem; }
      set { _profititem = value; }
    }
    private uint _goldprofit;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"goldprofit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint goldprofit {
      get { return _goldprofit; }
      set { _goldprofit = value; }
    }
    /// <summary>
    /// The nested tally starts null. Reading a message that contains field 17 creates a
    /// game_proper_cacul_item here and fills it from the length-prefixed bytes.
    /// </summary>
    private game_proper_cacul_item _gameopaccum = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"gameopaccum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public game_proper_cacul_item gameopaccum {
      get { return _gameopaccum; }
      set { _gameopaccum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Same per-instance extension store as the other classes, so undeclared fields of
    /// end_intdung_req survive a read and write cycle.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
