/*
 * Names a player, an item and a count in three required fields, which are written even when zero.
 * msgid is only emitted when it differs from its initial id. Any undeclared tags read in are kept
 * through the extension object.
 */
namespace sysaria
{
	using System;
	using global::ProtoBuf;
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_use_item_action_req")]
	public class player_use_item_action_req : global::ProtoBuf.IExtensible
	{
		public player_use_item_action_req() {}
		
		/// <summary>
		/// Must equal the DefaultValue below, since an omitted tag 1 leaves this value unchanged.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ITEM_ACTION_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ITEM_ACTION_REQ)]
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
		private uint _itemid;
		/// <summary>
		/// The key byte here is 24. An itemid of 1000 is then written as 24, 232, 7.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private uint _num;
		/// <summary>
		/// Required, so a num of 0 is still sent, as the bytes 32 and 0. It is not dropped.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint num
		{
			get { return _num; }
			set { _num = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown fields are stored here and written back out.
		/// </summary>
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
