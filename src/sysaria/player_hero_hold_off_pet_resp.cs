/*
 * Reports the result of a hold-off action on pets and heroes. It has one required ret and four
 * optional ids in tags 3 to 6. Each optional id defaults to 0, so it is written only when
 * non-zero, and a missing tag reads back as 0. A receiver that needs to know whether an id was set
 * cannot learn it from these fields alone, because 0 and absent look the same. msgid follows the
 * same rule against its own message id.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_hero_hold_off_pet_resp")]
	public class player_hero_hold_off_pet_resp : global::ProtoBuf.IExtensible
	{
		public player_hero_hold_off_pet_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_HOLD_OFF_PET_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_HOLD_OFF_PET_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		/// <summary>
		/// ret is required, so it is always present in the output, even as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private uint _onpetid;
		/// <summary>
		/// The two ids in tags 3 and 4 are independent. Setting onpetid to 12 and offpetid to 0
		/// writes only tag 3, as byte 24 followed by 12.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="onpetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint onpetid
		{
			get { return _onpetid; }
			set { _onpetid = value; }
		}
		private uint _offpetid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="offpetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint offpetid
		{
			get { return _offpetid; }
			set { _offpetid = value; }
		}
		private uint _onheroid;
		/// <summary>
		/// Tags 5 and 6 follow the same rule: with onheroid 0 and offheroid 7, only bytes 48 and 7
		/// are emitted for this pair.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="onheroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint onheroid
		{
			get { return _onheroid; }
			set { _onheroid = value; }
		}
		private uint _offheroid;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="offheroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint offheroid
		{
			get { return _offheroid; }
			set { _offheroid = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Holds any unrecognised tags so that re-serializing the object keeps them.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
