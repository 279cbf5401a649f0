/*
 * Declares protobuf-net contracts for building messages: a reply carrying a warehouse level, an
 * info request and reply for the make building, and a make-item request and reply. Requests carry
 * a required playerid, and the make-item request also carries a required makeid. Replies carry
 * optional values that read back as 0 when absent, plus a required ret in the make-item reply.
 * Each msgid starts at its own wind_msgid value and is written only when changed, and unknown tags
 * are kept in a lazily created extension object.
 */
namespace sysaria
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_warehouse_building_resp")]
	public partial class player_warehouse_building_resp : global::ProtoBuf.IExtensible
	{
		public player_warehouse_building_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// level is the only payload and is optional with DefaultValue(0), and msgid also matches
		/// its default. A freshly built instance with level 0 therefore serialises to zero bytes,
		/// and decoding those zero bytes still yields both initial values.
		/// </summary>
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_makebuilding_info_req")]
	public partial class player_makebuilding_info_req : global::ProtoBuf.IExtensible
	{
		public player_makebuilding_info_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_INFO_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_INFO_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required, so it is written even when 0. Apart from msgid, this is the request's only
		/// field.
		/// </summary>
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
	
	/// <summary>
	/// openmake: recipes unlocked beyond those of the building level.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_makebuilding_info_resp")]
	public partial class player_makebuilding_info_resp : global::ProtoBuf.IExtensible
	{
		public player_makebuilding_info_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_INFO_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_INFO_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Optional with DefaultValue(0): a level of 0 is not sent and reads back as 0.
		/// </summary>
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// Repeated uint tag 3, unpacked, so each id is written as its own tag-3 varint and an
		/// empty list writes nothing. The list is readonly and has no setter, so decoding appends
		/// to this instance. An id that appears twice in the stream becomes two entries, since
		/// nothing here removes duplicates.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _openmake = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(3, Name=@"openmake", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> openmake
		{
			get { return _openmake; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_makebuilding_makeitem_req")]
	public partial class player_makebuilding_makeitem_req : global::ProtoBuf.IExtensible
	{
		public player_makebuilding_makeitem_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_MAKEITEM_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_MAKEITEM_REQ)]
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
		/// Both playerid and makeid are required and written even at 0, so a makeid of 0 reaches
		/// the receiver as an explicit value rather than being dropped.
		/// </summary>
		private uint _makeid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"makeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint makeid
		{
			get { return _makeid; }
			set { _makeid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_makebuilding_makeitem_resp")]
	public partial class player_makebuilding_makeitem_resp : global::ProtoBuf.IExtensible
	{
		public player_makebuilding_makeitem_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_MAKEITEM_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAKEBUILDING_MAKEITEM_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required, so it is written at any value, including 0.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// makeid, weaponid and weaponnum are optional with DefaultValue(0). A reply that sets only
		/// ret, for example ret 5 with the rest left at 0, writes tag 2 alone, and the reader sees
		/// 0 in all three.
		/// </summary>
		private uint _makeid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"makeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint makeid
		{
			get { return _makeid; }
			set { _makeid = value; }
		}
		private uint _weaponid = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"weaponid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint weaponid
		{
			get { return _weaponid; }
			set { _weaponid = value; }
		}
		private uint _weaponnum = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"weaponnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint weaponnum
		{
			get { return _weaponnum; }
			set { _weaponnum = value; }
		}
		/// <summary>
		/// Tags a reply carries beyond those declared here are kept in this object. A message with
		/// extra tags can then be read and rewritten without losing them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
