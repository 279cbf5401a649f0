/*
 * Defines the protobuf-net contracts for the ulimit rungun mode: fetching its starting info,
 * starting a run, buying and using mode items, and ending a run with per-level results. Every
 * request here carries a required playerid as field 2. Every response except the init-info one
 * carries a required ret there, and each message puts a defaulted msgid in field 1. The nested
 * types player_ulimit_item_info_data, player_ulimit_billboard_data, ulimit_killboss_data and
 * player_end_ulimit_level_cacul_item fill the repeated fields of the larger messages. Each class
 * is passive data whose wire layout is fixed by its ProtoMember numbers.
 */
namespace sysaria
{
	/// <summary>
	/// An endless-mode item with its count.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_ulimit_item_info_data")]
	public partial class player_ulimit_item_info_data : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This element type is shared by the init-info response, the use-item request and the
		/// use-item response. Both of its fields are required, so an entry with num 0 is still
		/// written in full.
		/// </summary>
		public player_ulimit_item_info_data() {}
		
		private uint _itemid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private uint _num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint num
		{
			get { return _num; }
			set { _num = value; }
		}
		/// <summary>
		/// As in every message here, unknown tags land in this store and are kept when the object
		/// is serialised again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A top player of the endless-mode board.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_ulimit_billboard_data")]
	public partial class player_ulimit_billboard_data : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// In a billboard entry, nick is optional with an empty-string default, so an empty nick is
		/// not encoded and decodes back as "" rather than null. playerid, headimg and headframe are
		/// required, so they are always written.
		/// </summary>
		public player_ulimit_billboard_data() {}
		
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private string _nick = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		/// <summary>
		/// headimg and headframe are plain uints. These classes attach no range or lookup to them,
		/// so any value round-trips unchanged.
		/// </summary>
		private uint _headimg;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"headimg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint headimg
		{
			get { return _headimg; }
			set { _headimg = value; }
		}
		private uint _headframe;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint headframe
		{
			get { return _headframe; }
			set { _headframe = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_ulimit_rungun_initinfo_req")]
	public partial class player_ulimit_rungun_initinfo_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The init-info request sends nothing but the player id next to its msgid.
		/// </summary>
		public player_ulimit_rungun_initinfo_req() {}
		
		/// <summary>
		/// The msgid initializer equals its DefaultValue here as in every message in this mode, so
		/// field 1 is normally absent from the encoded bytes and the receiver relies on its own
		/// initializer.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_INITINFO_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_INITINFO_REQ)]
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
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_ulimit_rungun_initinfo_resp")]
	public partial class player_ulimit_rungun_initinfo_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The init-info response has no ret field. Its four uint scalars are optional and default
		/// to 0, so a player with no stored record decodes as zeros with two empty lists.
		/// </summary>
		public player_ulimit_rungun_initinfo_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_INITINFO_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_INITINFO_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// bestscore and bestbill, followed by lastbscore and lastbbill, form two pairs of the same
		/// shape. Each value of 0 is left off the wire and reads back as 0.
		/// </summary>
		private uint _bestscore = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bestscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint bestscore
		{
			get { return _bestscore; }
			set { _bestscore = value; }
		}
		private uint _bestbill = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bestbill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint bestbill
		{
			get { return _bestbill; }
			set { _bestbill = value; }
		}
		private uint _lastbscore = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastbscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint lastbscore
		{
			get { return _lastbscore; }
			set { _lastbscore = value; }
		}
		private uint _lastbbill = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastbbill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint lastbbill
		{
			get { return _lastbbill; }
			set { _lastbbill = value; }
		}
		/// <summary>
		/// These are repeated billboard entries in wire order. No entry carries a rank field, so a
		/// reader's only ordering is the position of the entry in the list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<player_ulimit_billboard_data> _billvect = new global::System.Collections.Generic.List<player_ulimit_billboard_data>();
		[global::ProtoBuf.ProtoMember(6, Name=@"billvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<player_ulimit_billboard_data> billvect
		{
			get { return _billvect; }
		}
		/// <summary>
		/// Item counts here use the same element shape that the use-item request and response
		/// exchange, so one type describes the counts in all three messages.
		/// </summary>
		private readonly global::System.Collections.Generic.List<player_ulimit_item_info_data> _itemvect = new global::System.Collections.Generic.List<player_ulimit_item_info_data>();
		[global::ProtoBuf.ProtoMember(7, Name=@"itemvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<player_ulimit_item_info_data> itemvect
		{
			get { return _itemvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_start_ulimit_rungun_req")]
	public partial class player_start_ulimit_rungun_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The start request carries the player id and a list of uint values under the name hero.
		/// </summary>
		public player_start_ulimit_rungun_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_START_ULIMIT_RUNGUN_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_START_ULIMIT_RUNGUN_REQ)]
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
		/// hero is a repeated uint encoded as TwosComplement varints. Because IsPacked is not set,
		/// each value is written under its own tag 3; for example, three entries produce three
		/// separate tag-3 fields.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _hero = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(3, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> hero
		{
			get { return _hero; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Distances to beat: own best (maxdisyes), today's (maxdistod) and today's best player's (pmaxdtod).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_start_ulimit_rungun_resp")]
	public partial class player_start_ulimit_rungun_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// In the start response, ret is the only required field. uuid, boxvect and the distance
		/// and profile fields are all optional, so a failed start can carry ret alone.
		/// </summary>
		public player_start_ulimit_rungun_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_START_ULIMIT_RUNGUN_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_START_ULIMIT_RUNGUN_RESP)]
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
		/// uuid starts as "" rather than null, matching its DefaultValue. An unset uuid is
		/// therefore omitted on send and comes back as an empty string.
		/// </summary>
		private string _uuid = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string uuid
		{
			get { return _uuid; }
			set { _uuid = value; }
		}
		/// <summary>
		/// boxvect is another unpacked uint list. These classes give its values no meaning beyond
		/// their order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _boxvect = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(4, Name=@"boxvect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> boxvect
		{
			get { return _boxvect; }
		}
		/// <summary>
		/// The three distance fields below each default to 0 and are omitted when 0, so a reader
		/// cannot tell an absent distance from a distance of 0.
		/// </summary>
		private uint _maxdisyes = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maxdisyes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint maxdisyes
		{
			get { return _maxdisyes; }
			set { _maxdisyes = value; }
		}
		private uint _maxdistod = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxdistod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint maxdistod
		{
			get { return _maxdistod; }
			set { _maxdistod = value; }
		}
		private uint _pmaxdtod = default(uint);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pmaxdtod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint pmaxdtod
		{
			get { return _pmaxdtod; }
			set { _pmaxdtod = value; }
		}
		/// <summary>
		/// pmdtod_headimg, pmdtod_headframe and pmdtod_nick mirror the headimg, headframe and nick
		/// fields of player_ulimit_billboard_data. Here they are flattened into the response as
		/// optional fields instead of nested, so each one defaults independently.
		/// </summary>
		private uint _pmdtod_headimg = default(uint);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pmdtod_headimg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint pmdtod_headimg
		{
			get { return _pmdtod_headimg; }
			set { _pmdtod_headimg = value; }
		}
		private uint _pmdtod_headframe = default(uint);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"pmdtod_headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint pmdtod_headframe
		{
			get { return _pmdtod_headframe; }
			set { _pmdtod_headframe = value; }
		}
		/// <summary>
		/// The nick field here also starts as "" to match its DefaultValue, so a missing nick never
		/// decodes as null.
		/// </summary>
		private string _pmdtod_nick = "";
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pmdtod_nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string pmdtod_nick
		{
			get { return _pmdtod_nick; }
			set { _pmdtod_nick = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_ulimit_rungun_buyitem_req")]
	public partial class player_ulimit_rungun_buyitem_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// In the buy request, itemid and num are both required. A request with num 0 is still
		/// encoded and sent, because these classes do not check the count.
		/// </summary>
		public player_ulimit_rungun_buyitem_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_BUYITEM_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_BUYITEM_REQ)]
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
		private uint _itemid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private uint _num;
		/// <summary>
		/// num is unsigned, so only counts from 0 to uint.MaxValue can be expressed.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint num
		{
			get { return _num; }
			set { _num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_ulimit_rungun_buyitem_resp")]
	public partial class player_ulimit_rungun_buyitem_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The buy response returns ret and an optional itemid but has no count field, so the
		/// quantity bought is not echoed back in this message.
		/// </summary>
		public player_ulimit_rungun_buyitem_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_BUYITEM_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_RUNGUN_BUYITEM_RESP)]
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
		private uint _itemid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A boss killed in an endless level and the time it took.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ulimit_killboss_data")]
	public partial class ulimit_killboss_data : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// In a boss entry, bossid and spendtime are both required. spendtime is a uint whose unit
		/// these classes do not state.
		/// </summary>
		public ulimit_killboss_data() {}
		
		private uint _bossid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint bossid
		{
			get { return _bossid; }
			set { _bossid = value; }
		}
		private uint _spendtime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"spendtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint spendtime
		{
			get { return _spendtime; }
			set { _spendtime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One finished endless level; flag 2 marks the last one.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_end_ulimit_level_cacul_item")]
	public partial class player_end_ulimit_level_cacul_item : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// In a per-level result, ulid and flag are required scalars, while monstervect, bossvect
		/// and itemcollectlist may each be empty. protobuf-net writes nothing for an empty list.
		/// </summary>
		public player_end_ulimit_level_cacul_item() {}
		
		private uint _ulid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ulid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ulid
		{
			get { return _ulid; }
			set { _ulid = value; }
		}
		private uint _flag;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		/// <summary>
		/// monstervect is an unpacked uint list, written as one tag-3 varint per entry in list
		/// order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _monstervect = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(3, Name=@"monstervect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> monstervect
		{
			get { return _monstervect; }
		}
		/// <summary>
		/// bossvect nests ulimit_killboss_data entries, each a length-delimited sub-message with
		/// its own required bossid and spendtime.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulimit_killboss_data> _bossvect = new global::System.Collections.Generic.List<ulimit_killboss_data>();
		[global::ProtoBuf.ProtoMember(4, Name=@"bossvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ulimit_killboss_data> bossvect
		{
			get { return _bossvect; }
		}
		/// <summary>
		/// itemcollectlist reuses the end_intdung_itemcollect element type, so item collection in a
		/// level is reported in that shared shape.
		/// </summary>
		private readonly global::System.Collections.Generic.List<end_intdung_itemcollect> _itemcollectlist = new global::System.Collections.Generic.List<end_intdung_itemcollect>();
		[global::ProtoBuf.ProtoMember(5, Name=@"itemcollectlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<end_intdung_itemcollect> itemcollectlist
		{
			get { return _itemcollectlist; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_end_ulimit_rungun_req")]
	public partial class player_end_ulimit_rungun_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The end request is the largest message in this mode. It carries the run summary in
		/// required scalar fields and the per-level detail in caculvect.
		/// </summary>
		public player_end_ulimit_rungun_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_END_ULIMIT_RUNGUN_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_END_ULIMIT_RUNGUN_REQ)]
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
		/// This hero list has the same unpacked uint encoding as the one in
		/// player_start_ulimit_rungun_req.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _hero = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(3, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> hero
		{
			get { return _hero; }
		}
		/// <summary>
		/// Unlike the start response's uuid, this field has no initializer and no DefaultValue, so
		/// it is null rather than "" in a fresh object. Being required, any value that is set is
		/// always written.
		/// </summary>
		private string _uuid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string uuid
		{
			get { return _uuid; }
			set { _uuid = value; }
		}
		/// <summary>
		/// caculvect holds one player_end_ulimit_level_cacul_item per finished level, in wire
		/// order. These classes do not check how many entries carry a given flag value, or where
		/// those entries sit.
		/// </summary>
		private readonly global::System.Collections.Generic.List<player_end_ulimit_level_cacul_item> _caculvect = new global::System.Collections.Generic.List<player_end_ulimit_level_cacul_item>();
		[global::ProtoBuf.ProtoMember(5, Name=@"caculvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<player_end_ulimit_level_cacul_item> caculvect
		{
			get { return _caculvect; }
		}
		/// <summary>
		/// snkscore, disscore, totalspend and distance are required uints. Each is written even
		/// when it is 0, and a negative value cannot be represented.
		/// </summary>
		private uint _snkscore;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"snkscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint snkscore
		{
			get { return _snkscore; }
			set { _snkscore = value; }
		}
		private uint _disscore;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"disscore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint disscore
		{
			get { return _disscore; }
			set { _disscore = value; }
		}
		private uint _totalspend;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"totalspend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint totalspend
		{
			get { return _totalspend; }
			set { _totalspend = value; }
		}
		private uint _distance;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint distance
		{
			get { return _distance; }
			set { _distance = value; }
		}
		/// <summary>
		/// gameopaccum is a nested message with no initializer, so it is null in a fresh object. On
		/// decode, protobuf-net creates a game_proper_cacul_item only when tag 10 is present in the
		/// bytes.
		/// </summary>
		private game_proper_cacul_item _gameopaccum;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"gameopaccum", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public game_proper_cacul_item gameopaccum
		{
			get { return _gameopaccum; }
			set { _gameopaccum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// resvect holds the new bank amounts (resid 2: gold).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_end_ulimit_rungun_resp")]
	public partial class player_end_ulimit_rungun_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// In the end response, only ret is required. The score, billboard, level, exp and addexp
		/// fields are optional and default to 0, and the message ends with three reward and
		/// resource lists.
		/// </summary>
		public player_end_ulimit_rungun_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_END_ULIMIT_RUNGUN_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_END_ULIMIT_RUNGUN_RESP)]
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
		private uint _score = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint score
		{
			get { return _score; }
			set { _score = value; }
		}
		private uint _billboard = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"billboard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint billboard
		{
			get { return _billboard; }
			set { _billboard = value; }
		}
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _exp = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// addexp is sent beside exp. These classes do not relate the two, so any sum or
		/// consistency check is left to the code that reads them.
		/// </summary>
		private uint _addexp = default(uint);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"addexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint addexp
		{
			get { return _addexp; }
			set { _addexp = value; }
		}
		/// <summary>
		/// resvect holds res_item_data entries, appended by the serializer through the getter. An
		/// empty list means no resource totals were sent.
		/// </summary>
		private readonly global::System.Collections.Generic.List<res_item_data> _resvect = new global::System.Collections.Generic.List<res_item_data>();
		[global::ProtoBuf.ProtoMember(8, Name=@"resvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<res_item_data> resvect
		{
			get { return _resvect; }
		}
		/// <summary>
		/// itemaward and lvlupaward use the same itemdata element type but arrive under separate
		/// tags 9 and 10. A reader tells the two award groups apart only by which list an entry
		/// lands in.
		/// </summary>
		private readonly global::System.Collections.Generic.List<itemdata> _itemaward = new global::System.Collections.Generic.List<itemdata>();
		[global::ProtoBuf.ProtoMember(9, Name=@"itemaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<itemdata> itemaward
		{
			get { return _itemaward; }
		}
		private readonly global::System.Collections.Generic.List<itemdata> _lvlupaward = new global::System.Collections.Generic.List<itemdata>();
		[global::ProtoBuf.ProtoMember(10, Name=@"lvlupaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<itemdata> lvlupaward
		{
			get { return _lvlupaward; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_ulimit_useitem_rungun_req")]
	public partial class player_ulimit_useitem_rungun_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The use-item request sends the items to use as player_ulimit_item_info_data entries,
		/// each a required itemid and num pair.
		/// </summary>
		public player_ulimit_useitem_rungun_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_USEITEM_RUNGUN_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_USEITEM_RUNGUN_REQ)]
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
		/// uitemvect is read-only like the other lists: callers add entries, and an empty list
		/// sends a request with only the player id.
		/// </summary>
		private readonly global::System.Collections.Generic.List<player_ulimit_item_info_data> _uitemvect = new global::System.Collections.Generic.List<player_ulimit_item_info_data>();
		[global::ProtoBuf.ProtoMember(3, Name=@"uitemvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<player_ulimit_item_info_data> uitemvect
		{
			get { return _uitemvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// uitemvect: new counts of the endless items; subitemvect: bag items consumed.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_ulimit_useitem_rungun_resp")]
	public partial class player_ulimit_useitem_rungun_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The use-item response pairs a required ret with two independent lists.
		/// </summary>
		public player_ulimit_useitem_rungun_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_USEITEM_RUNGUN_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ULIMIT_USEITEM_RUNGUN_RESP)]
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
		private readonly global::System.Collections.Generic.List<player_ulimit_item_info_data> _uitemvect = new global::System.Collections.Generic.List<player_ulimit_item_info_data>();
		[global::ProtoBuf.ProtoMember(3, Name=@"uitemvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<player_ulimit_item_info_data> uitemvect
		{
			get { return _uitemvect; }
		}
		/// <summary>
		/// Both lists decode independently. Nothing in these classes ties an entry in subitemvect
		/// to one in uitemvect by position or id.
		/// </summary>
		private readonly global::System.Collections.Generic.List<itemdata> _subitemvect = new global::System.Collections.Generic.List<itemdata>();
		[global::ProtoBuf.ProtoMember(4, Name=@"subitemvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<itemdata> subitemvect
		{
			get { return _subitemvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
