/*
 * Holds one message that names a player and a pet, and protobuf-net writes it as three tagged
 * varint fields. msgid starts at this message's own id, and it is left off the wire while it still
 * equals that id. playerid and petid are written every time, even when they are zero.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_actived_pet_req")]
	public class player_actived_pet_req : global::ProtoBuf.IExtensible
	{
		public player_actived_pet_req() {}
		
		/// <summary>
		/// When tag 1 is missing on read, this initializer's value stays in place. It must
		/// therefore stay equal to the DefaultValue below, or an omitted id would read back as a
		/// different one.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVED_PET_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVED_PET_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _playerid;
		/// <summary>
		/// This field is required, so a playerid of 0 is still sent as tag byte 16 (field 2 times
		/// 8, wire type 0) followed by one zero byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private uint _petid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="petid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint petid
		{
			get { return _petid; }
			set { _petid = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Tags that this class does not declare are kept here when read and written back out, so a
		/// round trip keeps them.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
