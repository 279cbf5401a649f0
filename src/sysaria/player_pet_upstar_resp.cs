/*
 * Returns a required ret with optional petid, star and gold. Each optional field defaults to 0, so
 * it is written only when non-zero. A missing tag reads back as 0, which makes zero and absent
 * indistinguishable. msgid is omitted while it keeps its initial id.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_pet_upstar_resp")]
	public class player_pet_upstar_resp : global::ProtoBuf.IExtensible
	{
		public player_pet_upstar_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPSTAR_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPSTAR_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		/// <summary>
		/// This is the only field always on the wire, because it is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private uint _petid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="petid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint petid
		{
			get { return _petid; }
			set { _petid = value; }
		}
		private uint _star;
		/// <summary>
		/// A star of 5 is written as bytes 32 and 5, and a star of 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint star
		{
			get { return _star; }
			set { _star = value; }
		}
		private uint _gold;
		/// <summary>
		/// Tag 5 has key byte 40. A gold of 200 needs two varint bytes, 200 and 1, because it is
		/// above 127.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown fields read from the stream are held here for re-serialization.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
