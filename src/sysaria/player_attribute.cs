/*
 * Declares protobuf-net contracts for profile changes: asking for a random nick, changing the
 * nick, head image and head frame, and setting guidesn. The change requests and the guidesn
 * request pair a required playerid with a required value. The replies return a required ret and
 * carry an optional value, which reads back as 0 or an empty string when the sender leaves it out.
 * Each msgid starts at its own wind_msgid value and is written only when changed. Unknown tags
 * land in a lazily created extension object, so they are not lost on a read and rewrite.
 */
namespace sysaria
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_rand_nick_req")]
	public partial class player_rand_nick_req : global::ProtoBuf.IExtensible
	{
		public player_rand_nick_req() {}
		
		/// <summary>
		/// This is the only field of player_rand_nick_req, and it equals its DefaultValue unless
		/// changed. A fresh instance therefore serialises to zero bytes, and a reader of an empty
		/// stream still gets this id from the initialiser.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_RAND_NICK_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_RAND_NICK_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_rand_nick_resp")]
	public partial class player_rand_nick_resp : global::ProtoBuf.IExtensible
	{
		public player_rand_nick_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_RAND_NICK_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_RAND_NICK_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Starts as the empty string and is skipped when empty. A reply without tag 2 therefore
		/// reads back with an empty nick, not null.
		/// </summary>
		private string _nick = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_change_nick_req")]
	public partial class player_change_nick_req : global::ProtoBuf.IExtensible
	{
		public player_change_nick_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_NICK_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_NICK_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required, so it is written even when 0. The same holds for playerid in the headimg,
		/// headframe and guidesn requests below.
		/// </summary>
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// Required string with no initialiser, so it is null until assigned. It uses tag 3, and
		/// the reply carries the resulting nick under tag 3 as an optional string.
		/// </summary>
		private string _newnick;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"newnick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string newnick
		{
			get { return _newnick; }
			set { _newnick = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// diamond is the balance left after paying for the change.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_change_nick_resp")]
	public partial class player_change_nick_resp : global::ProtoBuf.IExtensible
	{
		public player_change_nick_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_NICK_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_NICK_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required result code, written even when 0, and placed ahead of the optional nick and
		/// diamond.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional with an empty-string default: an empty nick is not sent, and a missing tag 3
		/// leaves the empty initialiser in place.
		/// </summary>
		private string _nick = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		/// <summary>
		/// Optional with DefaultValue(0): a balance of exactly 0 is not written. The reader gets 0
		/// from the initialiser, the same as for a reply that omits the field.
		/// </summary>
		private uint _diamond = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_change_headimg_req")]
	public partial class player_change_headimg_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net constructs the instance before reading, so the msgid initialiser and the
		/// zeroed uint fields supply the values for any tag the stream omits.
		/// </summary>
		public player_change_headimg_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADIMG_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADIMG_REQ)]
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
		/// Required here, so even headimg 0 is sent. In player_change_headimg_resp the same tag 3
		/// is optional with DefaultValue(0), so a reply holding headimg 0 carries no tag 3 at all.
		/// </summary>
		private uint _headimg;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"headimg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint headimg
		{
			get { return _headimg; }
			set { _headimg = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_change_headimg_resp")]
	public partial class player_change_headimg_resp : global::ProtoBuf.IExtensible
	{
		public player_change_headimg_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADIMG_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADIMG_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required result code, written at any value including 0.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private uint _headimg = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headimg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint headimg
		{
			get { return _headimg; }
			set { _headimg = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_change_headframe_req")]
	public partial class player_change_headframe_req : global::ProtoBuf.IExtensible
	{
		public player_change_headframe_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADFRAME_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADFRAME_REQ)]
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
		/// Required in the request, while the reply's headframe is optional and skipped at 0, the
		/// same split as for headimg.
		/// </summary>
		private uint _headframe;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint headframe
		{
			get { return _headframe; }
			set { _headframe = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_change_headframe_resp")]
	public partial class player_change_headframe_resp : global::ProtoBuf.IExtensible
	{
		public player_change_headframe_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADFRAME_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHANGE_HEADFRAME_RESP)]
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
		/// Optional: a headframe of 0 is not written and reads back as 0.
		/// </summary>
		private uint _headframe = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint headframe
		{
			get { return _headframe; }
			set { _headframe = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_set_new_guidesn_req")]
	public partial class player_set_new_guidesn_req : global::ProtoBuf.IExtensible
	{
		public player_set_new_guidesn_req() {}
		
		/// <summary>
		/// Seeded with the guidesn request id and left out of the stream while unchanged.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_SET_NEW_GUIDESN_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_SET_NEW_GUIDESN_REQ)]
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
		/// sn is required and varint-encoded, so it is written even when 0. For example, the value
		/// 300 takes two varint bytes after the tag byte.
		/// </summary>
		private uint _sn;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint sn
		{
			get { return _sn; }
			set { _sn = value; }
		}
		/// <summary>
		/// Unknown tags read into this request are stored here and written back when it is
		/// serialised again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
