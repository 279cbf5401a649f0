/*
 * Answers with a required ret, an optional petid and a repeated uint list in tag 4. petid defaults
 * to 0 and is written only when non-zero. Each list element is written as its own tag-4 varint, in
 * list order. When the list is empty, tag 4 does not appear at all. msgid is omitted while it
 * still holds its initial id.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_pet_equiped_resp")]
	public class player_pet_equiped_resp : global::ProtoBuf.IExtensible
	{
		public player_pet_equiped_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_EQUIPED_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_PET_EQUIPED_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		/// <summary>
		/// Required, so ret is always written, whatever its value.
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
		/// <summary>
		/// Readonly with no setter, so deserialization appends into this list. Reusing an instance
		/// that already has items would mix old and new values.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _equipvect = new global::System.Collections.Generic.List<uint>();
		/// <summary>
		/// For example, the values [1, 1] produce bytes 32, 1, 32, 1; the duplicate is kept.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name="equipvect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> equipvect
		{
			get { return _equipvect; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
