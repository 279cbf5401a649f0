/*
 * Protocol Buffers message contracts for the arena, serialized by protobuf-net. They are a request
 * for the arena's initial data, a per-opponent record, and a request and response for setting a
 * three-hero defence lineup. Each request and response carries msgid as field 1, preset to its own
 * message id, so a new instance is already labelled. The ProtoMember numbers, not the property
 * names, fix the wire format, so client and server agree only while those numbers stay unchanged.
 * Each class keeps an extension object, so fields it does not know survive a read followed by a
 * write.
 */
namespace sysaria
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_arena_init_info_req")]
	public partial class player_arena_init_info_req : global::ProtoBuf.IExtensible
	{
		public player_arena_init_info_req() {}
		
		/// <summary>
		/// Initialised to this message's id and marked with the same DefaultValue, so protobuf-net
		/// leaves field 1 off the wire while it still holds that value. A reader that finds no
		/// field 1 keeps the preset id.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_INIT_INFO_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ARENA_INIT_INFO_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _playerid;
		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it is 0. TwosComplement on a
		/// uint is the plain varint, so values below 128 take one byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// Holds fields read from the wire that this class has no member for, so they are written
		/// back on serialization. GetExtensionObject creates it only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// An arena opponent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_arena_init_info_item")]
	public partial class player_arena_init_info_item : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike the request and response classes, this record has no msgid, and its numbering
		/// starts with playerid at 1.
		/// </summary>
		public player_arena_init_info_item() {}
		
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// Starts as the empty string to match its DefaultValue, so an empty nick is not written,
		/// and a message without field 2 reads back as "" rather than null.
		/// </summary>
		private string _nick = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		private uint _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _headimg;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"headimg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint headimg
		{
			get { return _headimg; }
			set { _headimg = value; }
		}
		private uint _headframe;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint headframe
		{
			get { return _headframe; }
			set { _headframe = value; }
		}
		private uint _fightpower;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"fightpower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint fightpower
		{
			get { return _fightpower; }
			set { _fightpower = value; }
		}
		private uint _boardsn;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"boardsn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint boardsn
		{
			get { return _boardsn; }
			set { _boardsn = value; }
		}
		/// <summary>
		/// Sent as the enum's integer value, with the same varint encoding as the uint fields.
		/// </summary>
		private arena_fight_type _isbefighted;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"isbefighted", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public arena_fight_type isbefighted
		{
			get { return _isbefighted; }
			set { _isbefighted = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_defend_array_set_req")]
	public partial class player_defend_array_set_req : global::ProtoBuf.IExtensible
	{
		public player_defend_array_set_req() {}
		
		/// <summary>
		/// Uses the same msgid scheme as the init request, with this request's own id as its
		/// default.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_DEFEND_ARRAY_SET_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_DEFEND_ARRAY_SET_REQ)]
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
		/// The three lineup slots are required, so all three are always written, 0 included.
		/// </summary>
		private uint _array_hero_1;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"array_hero_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint array_hero_1
		{
			get { return _array_hero_1; }
			set { _array_hero_1 = value; }
		}
		private uint _array_hero_2;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"array_hero_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint array_hero_2
		{
			get { return _array_hero_2; }
			set { _array_hero_2 = value; }
		}
		private uint _array_hero_3;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"array_hero_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint array_hero_3
		{
			get { return _array_hero_3; }
			set { _array_hero_3 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_defend_array_set_resp")]
	public partial class player_defend_array_set_resp : global::ProtoBuf.IExtensible
	{
		public player_defend_array_set_resp() {}
		
		/// <summary>
		/// Preset to the response's id, so a response that arrives without field 1 still reports
		/// its own type.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_DEFEND_ARRAY_SET_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_DEFEND_ARRAY_SET_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// ret is required and always present, while the three hero fields after it are optional.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional with a default of 0, so a slot equal to 0 is not written, and a response
		/// without it reads as 0. An absent slot and a slot of 0 therefore look the same to the
		/// reader.
		/// </summary>
		private uint _array_hero_1 = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"array_hero_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint array_hero_1
		{
			get { return _array_hero_1; }
			set { _array_hero_1 = value; }
		}
		private uint _array_hero_2 = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"array_hero_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint array_hero_2
		{
			get { return _array_hero_2; }
			set { _array_hero_2 = value; }
		}
		private uint _array_hero_3 = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"array_hero_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint array_hero_3
		{
			get { return _array_hero_3; }
			set { _array_hero_3 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface implementation, so protobuf-net reaches the extension
		/// store through IExtensible rather than through a public member of the class.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
