/*
 * Protocol-buffer message contracts for the client's pre-login, login-by-code and logout
 * exchanges, serialized with protobuf-net. Every class has field 1, msgid, preset to its own
 * wind_msgid value, so a newly constructed message already carries its id. Required payload fields
 * follow: a logincode string in the two requests, a uint ret in the two responses, and playerid
 * plus ip in logout. Each class also keeps an extension object, so fields it does not declare
 * survive a read and a re-write.
 */
namespace sysaria
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"prelogin_req")]
	public partial class prelogin_req : global::ProtoBuf.IExtensible
	{
		public prelogin_req() {}
		
		/// <summary>
		/// The initializer and the DefaultValue below hold the same value. protobuf-net leaves out
		/// a field that equals its DefaultValue, so an untouched msgid is not written and a reader
		/// gets it back from this initializer.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PRE_LOGIN_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PRE_LOGIN_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private string _logincode;
		/// <summary>
		/// Field 2 uses the default string encoding, a length-prefixed UTF-8 value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"logincode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string logincode
		{
			get { return _logincode; }
			set { _logincode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Hands protobuf-net the per-instance store where unknown fields are kept; the store is
		/// created on demand when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"prelogin_resp")]
	public partial class prelogin_resp : global::ProtoBuf.IExtensible
	{
		public prelogin_resp() {}
		
		/// <summary>
		/// Same pattern as prelogin_req, with the response's own message id as the default.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PRE_LOGIN_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PRE_LOGIN_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		/// <summary>
		/// Required, so a ret of 0 is still written. TwosComplement encodes the uint as a plain
		/// varint; for example, 300 takes two bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"login_bycode_req")]
	public partial class login_bycode_req : global::ProtoBuf.IExtensible
	{
		public login_bycode_req() {}
		
		/// <summary>
		/// The attributes are in a different order than in prelogin_req, which has no effect. The
		/// message has the same field layout under a different default id.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_LOGIN_BYCODE_REQ;
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_LOGIN_BYCODE_REQ)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private string _logincode;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"logincode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string logincode
		{
			get { return _logincode; }
			set { _logincode = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"login_bycode_resp")]
	public partial class login_bycode_resp : global::ProtoBuf.IExtensible
	{
		public login_bycode_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_LOGIN_BYCODE_RESP;
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_LOGIN_BYCODE_RESP)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		/// <summary>
		/// Same layout as prelogin_resp: a required uint ret in field 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"logout_req")]
	public partial class logout_req : global::ProtoBuf.IExtensible
	{
		public logout_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_LOGOUT_REQ;
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_LOGOUT_REQ)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _playerid;
		/// <summary>
		/// Required, so playerid is written even when it is 0. The ip that follows is field 3, a
		/// length-prefixed string.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private string _ip;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ip
		{
			get { return _ip; }
			set { _ip = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
