/*
 * Declares the protobuf-net contracts for login and role registration: login_req and regrole_req
 * as requests, login_resp and regrole_resp as their replies, and login_userinfo_resp with profile
 * values and a bank list. ProtoMember binds each property to a wire tag, so the tag number, not
 * the declaration order, fixes the layout, and changing a tag breaks decoding on the other side.
 * Every class seeds msgid with its own wind_msgid value and declares that value as the default,
 * which keeps msgid off the wire unless it is changed. Tags a class does not declare are kept in a
 * lazily created extension object, so they survive a read and rewrite.
 */
namespace sysaria
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"login_req")]
	public partial class login_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds the instance through this parameterless constructor before reading
		/// the stream. The field initialisers below therefore run first and supply the value of any
		/// optional field the stream leaves out.
		/// </summary>
		public login_req() {}
		
		/// <summary>
		/// Seeded with this message's own id. The DefaultValue below is the same value, so
		/// protobuf-net writes tag 1 only after msgid has been changed. A reader that finds no tag
		/// 1 keeps this initialiser, so both ends still see GAME_MSGID_CLIENT_LOGIN_REQ.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_LOGIN_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_LOGIN_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required string with no initialiser, so it is null until assigned. DataFormat.Default
		/// encodes a string as length-prefixed UTF-8, so an empty string and a long one differ only
		/// in the prefix and payload.
		/// </summary>
		private string _userid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string userid
		{
			get { return _userid; }
			set { _userid = value; }
		}
		/// <summary>
		/// TwosComplement on a uint gives a plain varint, so values 0 to 127 take one byte and
		/// larger ones take more. Because channelid is required, it is written even when it is 0,
		/// unlike the optional uint members that carry DefaultValue(0).
		/// </summary>
		private uint _channelid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"channelid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint channelid
		{
			get { return _channelid; }
			set { _channelid = value; }
		}
		private string _ip;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ip
		{
			get { return _ip; }
			set { _ip = value; }
		}
		/// <summary>
		/// Holds any fields read from the stream whose tags this class does not declare. It stays
		/// null until protobuf-net calls GetExtensionObject with createIfMissing true, so messages
		/// without unknown tags never allocate one.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// inithero is 0 while the player has not chosen the first hero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"login_resp")]
	public partial class login_resp : global::ProtoBuf.IExtensible
	{
		public login_resp() {}
		
		/// <summary>
		/// Seeded with the reply id. As in login_req, it is left out of the stream while it still
		/// equals the DefaultValue.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_LOGIN_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_LOGIN_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// ret is required, so a result of 0 is still written. playerid and inithero below are
		/// optional with DefaultValue(0): the writer skips a 0 there, and the reader gets 0 from
		/// the initialiser, so a zero value and an absent one look the same.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private uint _playerid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private uint _inithero = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"inithero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint inithero
		{
			get { return _inithero; }
			set { _inithero = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pushed after login or register: the player's profile, bank and building levels.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"login_userinfo_resp")]
	public partial class login_userinfo_resp : global::ProtoBuf.IExtensible
	{
		public login_userinfo_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_LOGIN_USERINFO_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_LOGIN_USERINFO_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Each uint in this class, from id through isfstcharg, is optional with DefaultValue(0).
		/// For example, a player with level 0 and vip 3 sends tag 15 but no tag 4, and the reader's
		/// level stays at its initialiser 0, exactly as if level had never been set.
		/// </summary>
		private uint _id = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Starts as the empty string, not null. An empty nick matches the DefaultValue, so it is
		/// not written, and a reader that sees no tag 3 ends with an empty string; logincode
		/// follows the same rule.
		/// </summary>
		private string _nick = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _exp = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private string _logincode = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"logincode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string logincode
		{
			get { return _logincode; }
			set { _logincode = value; }
		}
		private uint _headimg = default(uint);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"headimg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint headimg
		{
			get { return _headimg; }
			set { _headimg = value; }
		}
		private uint _headframe = default(uint);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint headframe
		{
			get { return _headframe; }
			set { _headframe = value; }
		}
		private uint _guidesn = default(uint);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guidesn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint guidesn
		{
			get { return _guidesn; }
			set { _guidesn = value; }
		}
		/// <summary>
		/// array_hero_1 to array_hero_3 are three independent scalar tags, 10 to 12, not a repeated
		/// field. Each one reads back as 0 when it is not sent.
		/// </summary>
		private uint _array_hero_1 = default(uint);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"array_hero_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint array_hero_1
		{
			get { return _array_hero_1; }
			set { _array_hero_1 = value; }
		}
		private uint _array_hero_2 = default(uint);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"array_hero_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint array_hero_2
		{
			get { return _array_hero_2; }
			set { _array_hero_2 = value; }
		}
		private uint _array_hero_3 = default(uint);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"array_hero_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint array_hero_3
		{
			get { return _array_hero_3; }
			set { _array_hero_3 = value; }
		}
		private uint _genlevel = default(uint);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"genlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint genlevel
		{
			get { return _genlevel; }
			set { _genlevel = value; }
		}
		private uint _maxtimelevel = default(uint);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"maxtimelevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint maxtimelevel
		{
			get { return _maxtimelevel; }
			set { _maxtimelevel = value; }
		}
		private uint _vip = default(uint);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		private uint _frtrecv = default(uint);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"frtrecv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint frtrecv
		{
			get { return _frtrecv; }
			set { _frtrecv = value; }
		}
		private uint _isfstcharg = default(uint);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"isfstcharg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint isfstcharg
		{
			get { return _isfstcharg; }
			set { _isfstcharg = value; }
		}
		// the bank resources (resid is a BankItemID), read by BankInfo.CreatBank
		private readonly global::System.Collections.Generic.List<res_item_data> _bankvect = new global::System.Collections.Generic.List<res_item_data>();
		/// <summary>
		/// Repeated tag 18, not packed: each res_item_data element is written as its own
		/// length-prefixed sub-message, and an empty list writes nothing. The field is readonly and
		/// the property has no setter, so protobuf-net adds decoded elements to this existing list.
		/// Merging a second stream into the same instance appends to the entries already there
		/// instead of replacing them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, Name=@"bankvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<res_item_data> bankvect
		{
			get { return _bankvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"regrole_req")]
	public partial class regrole_req : global::ProtoBuf.IExtensible
	{
		public regrole_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_REGROLE_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_REGROLE_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// All five payload fields of this request, tags 2 to 6, are required and have no
		/// initialiser. The four strings stay null and channelid stays 0 until the caller assigns
		/// them.
		/// </summary>
		private string _userid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string userid
		{
			get { return _userid; }
			set { _userid = value; }
		}
		private string _nick;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		private string _pwd;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string pwd
		{
			get { return _pwd; }
			set { _pwd = value; }
		}
		private string _ip;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ip
		{
			get { return _ip; }
			set { _ip = value; }
		}
		/// <summary>
		/// The tag layout differs from login_req: channelid is tag 6 here but tag 3 there, and ip
		/// is tag 5 here but tag 4 there. Bytes of one message therefore do not decode into the
		/// other with matching fields.
		/// </summary>
		private uint _channelid;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"channelid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint channelid
		{
			get { return _channelid; }
			set { _channelid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"regrole_resp")]
	public partial class regrole_resp : global::ProtoBuf.IExtensible
	{
		public regrole_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_REGROLE_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_REGROLE_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// ret is required and written at any value. The optional playerid below is skipped at 0
		/// and reads back as 0 when absent.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private uint _playerid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
