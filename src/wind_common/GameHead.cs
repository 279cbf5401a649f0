/*
 * Protocol-buffer contracts for a header and for connection-forwarding, heartbeat and
 * server-broken messages, serialized with protobuf-net. protohead declares four required uint
 * fields with FixedSize encoding. The other classes follow the pattern of an optional msgid preset
 * to its own wind_commonmsgid value, plus required payload fields. Each class keeps an extension
 * object, so undeclared fields are kept across a read and a re-write.
 */
namespace wind_common
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"protohead")]
	public partial class protohead : global::ProtoBuf.IExtensible
	{
		public protohead() {}
		
		private uint _msgid;
		/// <summary>
		/// FixedSize on a uint writes fixed32: one key byte and four value bytes. Because all four
		/// fields are required, the header always encodes to 20 bytes, whatever the values are.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Nothing here computes msglen; whatever value the caller sets is what gets written.
		/// </summary>
		private uint _msglen;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"msglen", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint msglen
		{
			get { return _msglen; }
			set { _msglen = value; }
		}
		private uint _flag;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint flag
		{
			get { return _flag; }
			set { _flag = value; }
		}
		private uint _tranid;
		/// <summary>
		/// tranid here is fixed32, while transid in conn_tran_resp and disconn_tran_req is a
		/// varint, so the same number encodes to different sizes. For example, 5 takes four bytes
		/// here and one byte there.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"tranid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint tranid
		{
			get { return _tranid; }
			set { _tranid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"conn_tran_resp")]
	public partial class conn_tran_resp : global::ProtoBuf.IExtensible
	{
		public conn_tran_resp() {}
		
		/// <summary>
		/// Defaults to the forwarding-success id. protobuf-net omits msgid on write when it equals
		/// this DefaultValue.
		/// </summary>
		private wind_commonmsgid _msgid = wind_commonmsgid.GAME_CONNECT_FORWARDING_SUCCESS;
		[global::System.ComponentModel.DefaultValue(wind_commonmsgid.GAME_CONNECT_FORWARDING_SUCCESS)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public wind_commonmsgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _transid;
		/// <summary>
		/// Required, so transid is written even when it is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"transid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint transid
		{
			get { return _transid; }
			set { _transid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"heartbeat_req")]
	public partial class heartbeat_req : global::ProtoBuf.IExtensible
	{
		public heartbeat_req() {}
		
		/// <summary>
		/// Because msgid is optional and left at its DefaultValue, a new heartbeat_req serializes
		/// to zero bytes. Only a different msgid produces any output.
		/// </summary>
		private wind_commonmsgid _msgid = wind_commonmsgid.GAME_MSGID_HEART_BEAT;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_commonmsgid.GAME_MSGID_HEART_BEAT)]
		public wind_commonmsgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/* only sent from client to server */
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"disconn_tran_req")]
	public partial class disconn_tran_req : global::ProtoBuf.IExtensible
	{
		public disconn_tran_req() {}
		
		private wind_commonmsgid _msgid = wind_commonmsgid.GAME_DISCONNECT_FORWARDING;
		[global::System.ComponentModel.DefaultValue(wind_commonmsgid.GAME_DISCONNECT_FORWARDING)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public wind_commonmsgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _transid;
		/// <summary>
		/// Same required varint transid in field 2 as in conn_tran_resp.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"transid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint transid
		{
			get { return _transid; }
			set { _transid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"svrbroken_client_resp")]
	public partial class svrbroken_client_resp : global::ProtoBuf.IExtensible
	{
		public svrbroken_client_resp() {}
		
		private wind_commonmsgid _msgid = wind_commonmsgid.GAME_MSGID_SERVER_BROKEN_CLIENT;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_commonmsgid.GAME_MSGID_SERVER_BROKEN_CLIENT)]
		public wind_commonmsgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// break_reason is an enum sent as a varint of its numeric value. It is required, so it is
		/// written even when that value is 0.
		/// </summary>
		private break_reason _reason;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public break_reason reason
		{
			get { return _reason; }
			set { _reason = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Same on-demand extension store as the other contracts.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
