/*
 * Carries a required ret and two optional uints, petid and rank. Each optional field defaults to
 * 0: it is left out when 0 and read back as 0 when absent. Because of that, a receiver cannot tell
 * a zero rank from a missing one. msgid is skipped while it holds this message's own id.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_pet_uprank_resp")]
	public class player_pet_uprank_resp : global::ProtoBuf.IExtensible
	{
		public player_pet_uprank_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPRANK_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPRANK_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		/// <summary>
		/// Required, so even a ret of 0 is sent, as bytes 16 and 0.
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
		private uint _rank;
		/// <summary>
		/// A rank of 3 is written as bytes 32 and 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown tags are kept here and written back out.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
