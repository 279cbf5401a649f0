/*
 * Defines protobuf-net message contracts for two request and response exchanges. A ranking board
 * page request is answered by a response holding player_billboard_item_data rows plus selfboardsn
 * and selfvalue. A player detail request is answered by a profile with a hero list. Each message
 * presets tag 1 to its own wind_msgid value, so a sender only fills the other fields. Requests
 * mark their numeric fields as required, while the responses mark theirs optional with zero
 * defaults, which changes what gets written for zeros. Every class keeps unrecognized fields in a
 * lazily created extension object, so those fields survive a read and rewrite.
 */
namespace sysaria
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_view_billboard_req")]
	public partial class player_view_billboard_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds an instance through this constructor before reading, so the field
		/// initializers, such as the preset msgid, stand in for any tag the stream leaves out.
		/// </summary>
		public player_view_billboard_req() {}
		
		/// <summary>
		/// Starts at this message's own id. With the matching DefaultValue, protobuf-net leaves tag
		/// 1 off the wire while it keeps that value, and the reader's initializer restores it, so
		/// only a changed id is actually written.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_BILLBOARD_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_BILLBOARD_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _playerid;
		/// <summary>
		/// IsRequired makes protobuf-net write this tag even for 0, so playerid 0 still costs two
		/// bytes: one key byte and one varint byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private uint _boardtype;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"boardtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint boardtype
		{
			get { return _boardtype; }
			set { _boardtype = value; }
		}
		private uint _page;
		/// <summary>
		/// TwosComplement on a uint is a plain varint, so page 5 takes one byte and page 300 takes
		/// two; a zero page is still sent because the field is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint page
		{
			get { return _page; }
			set { _page = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare. Extensible.GetExtensionObject
		/// creates it on first use when createIfMissing is true and otherwise returns what is
		/// stored, which may be null, so unknown data read from the wire is written back out on the
		/// next serialize.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One row of a ranking board.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_billboard_item_data")]
	public partial class player_billboard_item_data : global::ProtoBuf.IExtensible
	{
		public player_billboard_item_data() {}
		
		private uint _boardsn;
		/// <summary>
		/// Every numeric field of a row is required, so each row on the wire carries all six
		/// numbers even when they are zero; only nick can be left out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"boardsn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint boardsn
		{
			get { return _boardsn; }
			set { _boardsn = value; }
		}
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// Starts empty and is skipped on write while empty, so a reader sees the same empty string
		/// for an absent nick and an empty one.
		/// </summary>
		private string _nick = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		private uint _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _headimg;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"headimg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint headimg
		{
			get { return _headimg; }
			set { _headimg = value; }
		}
		private uint _headframe;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint headframe
		{
			get { return _headframe; }
			set { _headframe = value; }
		}
		private uint _value;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint value
		{
			get { return _value; }
			set { _value = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_view_billboard_resp")]
	public partial class player_view_billboard_resp : global::ProtoBuf.IExtensible
	{
		public player_view_billboard_resp() {}
		
		/// <summary>
		/// Preset to the response id in the same way as the request's msgid, and likewise omitted
		/// while unchanged.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_BILLBOARD_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_BILLBOARD_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Unlike in the request, boardtype and page are optional here. A value of 0 is not written
		/// and reads back as 0 from the initializer, so a reader cannot tell a zero from an absent
		/// field.
		/// </summary>
		private uint _boardtype = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boardtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint boardtype
		{
			get { return _boardtype; }
			set { _boardtype = value; }
		}
		private uint _page = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint page
		{
			get { return _page; }
			set { _page = value; }
		}
		/// <summary>
		/// totalpage, selfboardsn and selfvalue follow the same rule; a response that sets only
		/// boardtype 2 and page 1 reads back with these three at 0.
		/// </summary>
		private uint _totalpage = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"totalpage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint totalpage
		{
			get { return _totalpage; }
			set { _totalpage = value; }
		}
		private uint _selfboardsn = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"selfboardsn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint selfboardsn
		{
			get { return _selfboardsn; }
			set { _selfboardsn = value; }
		}
		private uint _selfvalue = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"selfvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint selfvalue
		{
			get { return _selfvalue; }
			set { _selfvalue = value; }
		}
		/// <summary>
		/// Repeated field at tag 7: each row goes out as its own length-delimited entry in list
		/// order and is appended here on read. There is no setter, so callers fill this list rather
		/// than replace it, and an empty list writes nothing at all.
		/// </summary>
		private readonly global::System.Collections.Generic.List<player_billboard_item_data> _boardvect = new global::System.Collections.Generic.List<player_billboard_item_data>();
		[global::ProtoBuf.ProtoMember(7, Name=@"boardvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<player_billboard_item_data> boardvect
		{
			get { return _boardvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_view_detailinfo_req")]
	public partial class player_view_detailinfo_req : global::ProtoBuf.IExtensible
	{
		public player_view_detailinfo_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_DETAILINFO_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_DETAILINFO_REQ)]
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
		/// The enum travels as its underlying integer in a varint; because it is required, it is
		/// written even when it holds the value 0.
		/// </summary>
		private view_detailinfo_type _viewtype;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"viewtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public view_detailinfo_type viewtype
		{
			get { return _viewtype; }
			set { _viewtype = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// An id with its level.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_detailinfo_idlevel_item")]
	public partial class player_detailinfo_idlevel_item : global::ProtoBuf.IExtensible
	{
		public player_detailinfo_idlevel_item() {}
		
		/// <summary>
		/// Both fields are required, so every item carries an id and a level, zeros included.
		/// </summary>
		private uint _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private uint _level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// param1/param2: the two board values named by RankConfig's tips.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_view_detailinfo_resp")]
	public partial class player_view_detailinfo_resp : global::ProtoBuf.IExtensible
	{
		public player_view_detailinfo_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_DETAILINFO_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_DETAILINFO_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// From here on every field of the response is optional: an empty nick and zero numbers are
		/// left off the wire and read back as their initial values.
		/// </summary>
		private string _nick = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _headimg = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"headimg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint headimg
		{
			get { return _headimg; }
			set { _headimg = value; }
		}
		private uint _headframe = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint headframe
		{
			get { return _headframe; }
			set { _headframe = value; }
		}
		private uint _param1 = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint param1
		{
			get { return _param1; }
			set { _param1 = value; }
		}
		private uint _param2 = default(uint);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint param2
		{
			get { return _param2; }
			set { _param2 = value; }
		}
		/// <summary>
		/// Repeated field at tag 8 with no setter. Entries are appended in wire order on read, and
		/// merging a second stream into the same instance adds to the existing entries rather than
		/// replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<player_herobrief_item> _herovect = new global::System.Collections.Generic.List<player_herobrief_item>();
		[global::ProtoBuf.ProtoMember(8, Name=@"herovect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<player_herobrief_item> herovect
		{
			get { return _herovect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
