/*
 * Carries the outcome of activating a pet: a required ret and optional petid and gold. All
 * optional fields default to 0, and protobuf-net skips any field that equals its default. A zero
 * petid or gold is therefore never sent, and a reader cannot tell it apart from an absent one.
 * msgid is also omitted while it holds this message's own id.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_actived_pet_resp")]
	public class player_actived_pet_resp : global::ProtoBuf.IExtensible
	{
		public player_actived_pet_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVED_PET_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVED_PET_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		/// <summary>
		/// This is the only uint here that is written every time, so a reader always gets an
		/// explicit ret, even when it is 0.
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
		private uint _gold;
		/// <summary>
		/// Values are written as plain varints: a gold of 100 takes one byte, and 300 takes two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
