/*
 * Names only a player. msgid defaults to this message's id and is omitted on the wire while it
 * keeps that value. playerid is always written, so even an id of 0 produces two bytes.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_get_pet_list_req")]
	public class player_get_pet_list_req : global::ProtoBuf.IExtensible
	{
		public player_get_pet_list_req() {}
		
		/// <summary>
		/// The DefaultValue below repeats this value, and the pair must match for an omitted tag 1
		/// to read back correctly.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_PET_LIST_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_PET_LIST_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _playerid;
		/// <summary>
		/// An id up to 127 fits in one varint byte, and 128 needs two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Created only when protobuf-net asks with createIfMissing true, so messages with no
		/// unknown tags never allocate one.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
