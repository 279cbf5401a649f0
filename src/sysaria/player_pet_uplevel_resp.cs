/*
 * Carries a required ret plus three optional uints: petid, level and gold. Each optional field
 * defaults to 0, is written only when non-zero, and reads back as 0 when missing. A level of 0 and
 * a missing level therefore look the same to the receiver. msgid is skipped while it equals this
 * message's id.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_pet_uplevel_resp")]
	public class player_pet_uplevel_resp : global::ProtoBuf.IExtensible
	{
		public player_pet_uplevel_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPLEVEL_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_UPLEVEL_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		/// <summary>
		/// This is the only value always present, so it is the one field a reader can count on.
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
		private uint _level;
		/// <summary>
		/// A level of 10 becomes the bytes 32 and 10, and a level of 0 writes nothing for tag 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _gold;
		/// <summary>
		/// A gold of 1000 needs two varint bytes, 232 and 7, after the key byte 40. That makes
		/// three bytes in all.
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
		/// Unrecognised tags are kept here so they survive a round trip.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
