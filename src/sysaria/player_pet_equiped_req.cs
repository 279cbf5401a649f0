/*
 * Sends a player id, a pet id and a list of uint values under tag 4. playerid and petid are
 * required, so they are always written. The list is written unpacked: each element gets its own
 * tag-4 key. msgid is omitted while it equals its initial id.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_pet_equiped_req")]
	public class player_pet_equiped_req : global::ProtoBuf.IExtensible
	{
		public player_pet_equiped_req() {}
		
		/// <summary>
		/// This value and the DefaultValue below must stay equal, because tag 1 is skipped when
		/// they match.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_EQUIPED_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_EQUIPED_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _playerid;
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
		/// <summary>
		/// Callers fill the existing list, because there is no setter. Order and duplicates are
		/// kept on the wire. For example, [5, 300] becomes bytes 32, 5, 32, 172, 2, and an empty
		/// list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _equipvect = new global::System.Collections.Generic.List<uint>();
		/// <summary>
		/// TwosComplement on a uint list means each element is a plain varint, not zigzag-encoded.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name="equipvect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> equipvect
		{
			get { return _equipvect; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown tags are kept here for a round trip.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
