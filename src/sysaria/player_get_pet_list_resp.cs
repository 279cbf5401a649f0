/*
 * Returns a list of pet records under tag 2, beside the usual msgid. Each user_pet_info_item is
 * written as its own length-prefixed nested message, in list order.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_get_pet_list_resp")]
	public class player_get_pet_list_resp : global::ProtoBuf.IExtensible
	{
		public player_get_pet_list_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_PET_LIST_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_PET_LIST_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net fills it by appending to this
		/// same instance. Reading into an object that already holds items adds to them rather than
		/// replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<sysaria.user_pet_info_item> _petvect = new global::System.Collections.Generic.List<sysaria.user_pet_info_item>();
		/// <summary>
		/// An empty list writes nothing for tag 2, so empty and absent are the same on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="petvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<sysaria.user_pet_info_item> petvect
		{
			get { return _petvect; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
