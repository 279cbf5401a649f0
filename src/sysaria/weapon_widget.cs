/*
 * Defines protobuf-net message contracts for client–server exchanges about weapons and widgets:
 * uplevel, sell and putonunput. Each exchange has a request class and a matching response class.
 * Every request carries required playerid and wid fields and a msgid that starts at its own enum
 * value; the putonunput requests also carry heroid and isput. Every response carries a required
 * ret and a set of optional uint fields that default to zero. The classes hold data only, and
 * every class keeps the fields it does not know in an extension store, so a read followed by a
 * write keeps them.
 */
namespace sysaria
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_weapon_uplevel_req")]
	public partial class player_weapon_uplevel_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Empty constructor. protobuf-net calls it by default when it builds a message from bytes,
		/// so the field initializers below, and above all the msgid preset, are applied before any
		/// wire values overwrite them.
		/// </summary>
		public player_weapon_uplevel_req() {}
		
		/// <summary>
		/// Starts at this message's own id, so a freshly built request is tagged correctly and the
		/// sender only has to fill playerid and wid.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_WEAPON_UPLEVEL_REQ;
		/// <summary>
		/// Optional field 1 whose DefaultValue equals the initializer. protobuf-net leaves out any
		/// member whose value equals its DefaultValue, so a normally built message writes no msgid
		/// bytes and the reader gets the value back from the initializer. The two must stay
		/// identical: if they differ, a msgid set to the DefaultValue is dropped on write and read
		/// back as the initializer's value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_WEAPON_UPLEVEL_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required member, so it is written even when it is 0. The optional zero-default fields of
		/// the responses are not.
		/// </summary>
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// wid is field 3 in every request here. Field numbers are the wire identity, so renaming a
		/// property is harmless, but renumbering breaks peers built against the old numbers.
		/// </summary>
		private uint _wid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		/// <summary>
		/// Holds fields this contract does not recognise, captured on read and written back on
		/// write, so a message passed through unchanged keeps data added by a newer schema.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation keeps this off the public surface.
		/// Extensible.GetExtensionObject creates the store only when createIfMissing is true, so
		/// messages without unknown fields never allocate one.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// gold is the player's new gold amount.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_weapon_uplevel_resp")]
	public partial class player_weapon_uplevel_resp : global::ProtoBuf.IExtensible
	{
		public player_weapon_uplevel_resp() {}
		
		/// <summary>
		/// Starts at the RESP id and follows the same DefaultValue pattern as the request, so
		/// whoever builds a reply need not set msgid.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_WEAPON_UPLEVEL_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_WEAPON_UPLEVEL_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required field 2, written even when its value is 0, so it is present in every serialized
		/// response of this type.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional with DefaultValue 0, so a wid of 0 is not serialized. A reader sees 0 both when
		/// the sender set 0 and when it left the field out, so 0 cannot mean anything different
		/// from absence here.
		/// </summary>
		private uint _wid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		/// <summary>
		/// Worked case: with ret=0, wid=7, level=3 and gold=0, the bytes hold only field 2
		/// (required, even though 0), field 3 and field 4. Both msgid and gold are skipped because
		/// they equal their defaults, and the reader restores both from the initializers.
		/// </summary>
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// As a uint, gold can never be negative. With TwosComplement a uint is a plain varint, so
		/// values from 0 to uint.MaxValue take one to five bytes.
		/// </summary>
		private uint _gold = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		/// <summary>
		/// Same lazily created unknown-field store as in the request classes.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_sell_weapon_req")]
	public partial class player_sell_weapon_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same three-field shape as player_weapon_uplevel_req. Only the msgid initializer differs.
		/// </summary>
		public player_sell_weapon_req() {}
		
		/// <summary>
		/// Because msgid is omitted while it holds this preset, a sell request and an uplevel
		/// request with the same playerid and wid serialize to identical bytes. The reader has to
		/// know which type to deserialize from something outside this body.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WEAPON_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WEAPON_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// playerid and wid keep field numbers 2 and 3, matching the other requests, so one
		/// encoding of these two ids works for all of them.
		/// </summary>
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private uint _wid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_sell_weapon_resp")]
	public partial class player_sell_weapon_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Carries ret, wid and gold but no level, so it is shorter than the uplevel replies.
		/// </summary>
		public player_sell_weapon_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WEAPON_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WEAPON_RESP)]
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
		private uint _wid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		/// <summary>
		/// gold is field 4 here but field 5 in the uplevel replies. Field numbers belong to each
		/// message, so code that copies raw fields between message types must not assume a shared
		/// number.
		/// </summary>
		private uint _gold = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_putonunput_weapon_req")]
	public partial class player_putonunput_weapon_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Adds heroid and isput to the usual playerid and wid. All four are required, so each one
		/// is written even when it is 0.
		/// </summary>
		public player_putonunput_weapon_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WEAPON_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WEAPON_REQ)]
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
		private uint _wid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		/// <summary>
		/// heroid is required field 4, so unlike the optional heroid of the response it is always
		/// on the wire.
		/// </summary>
		private uint _heroid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		/// <summary>
		/// isput has no initializer, so a new request starts at (puton_off_enum)0. Because it is
		/// required, that value is serialized even if the caller never assigns it, so forgetting to
		/// set it sends 0 rather than leaving the field out.
		/// </summary>
		private puton_off_enum _isput;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isput", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public puton_off_enum isput
		{
			get { return _isput; }
			set { _isput = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same layout as player_putonunput_widget_resp: uwid was taken off, upheroid lost its weapon.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_putonunput_weapon_resp")]
	public partial class player_putonunput_weapon_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// All four ids in this reply are optional with DefaultValue 0, so only the nonzero ones
		/// reach the wire besides ret.
		/// </summary>
		public player_putonunput_weapon_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WEAPON_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WEAPON_RESP)]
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
		/// For example, with ret=0, wid=5, heroid=2 and uwid=upheroid=0, fields 2, 3 and 5 are
		/// written and fields 4 and 6 are left out, so the reader sees uwid and upheroid as 0.
		/// </summary>
		private uint _wid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		/// <summary>
		/// Field 4 sits between wid and heroid. Readers match by number, not by declaration order,
		/// so reordering these properties in source does not change compatibility.
		/// </summary>
		private uint _uwid = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"uwid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint uwid
		{
			get { return _uwid; }
			set { _uwid = value; }
		}
		private uint _heroid = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		/// <summary>
		/// Field 6, the highest number in this file. Any new member of this message needs a number
		/// not used here.
		/// </summary>
		private uint _upheroid = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"upheroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint upheroid
		{
			get { return _upheroid; }
			set { _upheroid = value; }
		}
		/// <summary>
		/// Unknown-field store. A reply from a newer schema with extra fields keeps them if this
		/// object is written again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_widget_uplevel_req")]
	public partial class player_widget_uplevel_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Widget counterpart of player_weapon_uplevel_req with the same field numbers and types.
		/// Only the msgid initializer tells the two apart, and that value is left out of the bytes
		/// while it holds its preset.
		/// </summary>
		public player_widget_uplevel_req() {}
		
		/// <summary>
		/// Starts at the widget uplevel id. It must match the DefaultValue below for the same
		/// reason as in the weapon request.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_WIDGET_UPLEVEL_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_WIDGET_UPLEVEL_REQ)]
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
		private uint _wid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_widget_uplevel_resp")]
	public partial class player_widget_uplevel_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same five members and numbers as player_weapon_uplevel_resp, so code handling one reply
		/// can mirror the other field for field.
		/// </summary>
		public player_widget_uplevel_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_WIDGET_UPLEVEL_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_WIDGET_UPLEVEL_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required field 2, as in every response here, and the only member a reader can count on
		/// finding in the bytes.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private uint _wid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		/// <summary>
		/// Optional level, so a level of 0 is left out and reads back as 0.
		/// </summary>
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _gold = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_sell_widget_req")]
	public partial class player_sell_widget_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Widget counterpart of player_sell_weapon_req. With msgid at its preset the encodings
		/// match byte for byte, as they do for the weapon pair.
		/// </summary>
		public player_sell_widget_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WIDGET_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WIDGET_REQ)]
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
		private uint _wid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_sell_widget_resp")]
	public partial class player_sell_widget_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same layout as player_sell_weapon_resp: ret required, and wid and gold optional with
		/// zero defaults, gold at field 4.
		/// </summary>
		public player_sell_widget_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WIDGET_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_WIDGET_RESP)]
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
		private uint _wid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		/// <summary>
		/// A gold of 0 is skipped on write, so a reader cannot tell an explicit zero from an absent
		/// field.
		/// </summary>
		private uint _gold = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_putonunput_widget_req")]
	public partial class player_putonunput_widget_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Widget counterpart of player_putonunput_weapon_req with the same four required ids and
		/// numbers 2 to 5.
		/// </summary>
		public player_putonunput_widget_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WIDGET_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WIDGET_REQ)]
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
		private uint _wid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		/// <summary>
		/// Required heroid, written even when 0, as in the weapon version.
		/// </summary>
		private uint _heroid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		/// <summary>
		/// No initializer, so it starts at (puton_off_enum)0 and is always serialized because it is
		/// required. Set it explicitly to avoid sending that zero value by accident.
		/// </summary>
		private puton_off_enum _isput;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isput", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public puton_off_enum isput
		{
			get { return _isput; }
			set { _isput = value; }
		}
		/// <summary>
		/// Unknown-field store, created only when needed, as in every class here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
