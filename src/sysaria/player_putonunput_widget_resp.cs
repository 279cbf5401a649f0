/*
 * Carries a required ret and four optional uints in tags 3 to 6: wid, uwid, heroid and upheroid.
 * Each optional field defaults to 0, is omitted when 0, and reads back as 0 when missing. A
 * receiver therefore sees the same thing for an unset id and an id of 0. msgid is written only
 * when it differs from this message's own id.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_putonunput_widget_resp")]
	public class player_putonunput_widget_resp : global::ProtoBuf.IExtensible
	{
		public player_putonunput_widget_resp() {}
		
		/// <summary>
		/// An omitted tag 1 keeps this value, so it must stay equal to the DefaultValue below.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WIDGET_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_PUTONUNPUT_WIDGET_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		/// <summary>
		/// Required, so ret appears in every serialized message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private uint _wid;
		/// <summary>
		/// wid and uwid are encoded independently. With wid 9 and uwid 0, only the bytes 24 and 9
		/// appear for the pair.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="wid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint wid
		{
			get { return _wid; }
			set { _wid = value; }
		}
		private uint _uwid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="uwid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint uwid
		{
			get { return _uwid; }
			set { _uwid = value; }
		}
		private uint _heroid;
		/// <summary>
		/// heroid and upheroid use tags 5 and 6, with key bytes 40 and 48. Each is written only
		/// when non-zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private uint _upheroid;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="upheroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint upheroid
		{
			get { return _upheroid; }
			set { _upheroid = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Keeps tags that are not declared here, so a round trip does not drop them.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
