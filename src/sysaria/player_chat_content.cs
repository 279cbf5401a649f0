/*
 * Defines the protobuf-net wire contracts for chat: a channel-initialisation request and response,
 * a content request and response, a notification, and chat_info_item_data. The initialisation
 * response, the content response and the notification each carry chat_info_item_data entries in a
 * chatvect list. Every message except chat_info_item_data holds a wind_msgid at tag 1, preset to
 * its own constant. The classes only store values. protobuf-net does all encoding from the
 * ProtoMember attributes, so the tag numbers, not the declaration order, fix the wire layout both
 * peers must share.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace sysaria
{
    using DataFormat = global::ProtoBuf.DataFormat;
	[Serializable, ProtoContract(Name = @"player_init_chat_channel_req")]
	public class player_init_chat_channel_req : IExtensible
	{
		private uint _playerid;
		private chat_channel_id _channelid;
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare, so they survive
		/// a decode-then-encode round trip. It stays null until protobuf-net asks for it through
		/// GetExtensionObject with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// The initialiser matters because msgid is optional with this same DefaultValue.
		/// protobuf-net skips writing msgid while it equals this constant, so a decoded message
		/// keeps the constant only because the constructor already set it.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_CHAT_CHANNEL_REQ;

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_CHAT_CHANNEL_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		/// <summary>
		/// IsRequired makes protobuf-net write this field even when it is zero, so a playerid of 0
		/// still costs a key byte 0x10 and a value byte 0x00.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"channelid", DataFormat = DataFormat.TwosComplement)]
		public chat_channel_id channelid
		{
			get { return _channelid; }
			set { _channelid = value; }
		}
		/// <summary>
		/// protobuf-net calls this to fetch the unknown-field store or create it lazily.
		/// Extensible.GetExtensionObject allocates into extensionObject, by ref, only when
		/// createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"player_init_chat_channel_resp")]
	public class player_init_chat_channel_resp : IExtensible
	{
		private chat_channel_id _channelid;
		private uint _chattimes;
		private IExtension extensionObject;
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_CHAT_CHANNEL_RESP;
		/// <summary>
		/// Readonly and created up front, so chatvect is never null. protobuf-net appends decoded
		/// entries to this existing list, so decoding into an instance that already holds entries
		/// adds to them.
		/// </summary>
		private readonly List<chat_info_item_data> _chatvect = new List<chat_info_item_data>();

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_CHAT_CHANNEL_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"channelid", DataFormat = DataFormat.TwosComplement)]
		public chat_channel_id channelid
		{
			get { return _channelid; }
			set { _channelid = value; }
		}

		/// <summary>
		/// A repeated field with no setter. Each entry is written as its own length-delimited tag 3
		/// record with key byte 0x1A, and an empty list writes nothing.
		/// </summary>
		[ProtoMember(3, Name=@"chatvect", DataFormat = DataFormat.Default)]
		public List<chat_info_item_data> chatvect
		{
			get { return _chatvect; }
		}

		/// <summary>
		/// Always written, even at 0, unlike the optional chattimes in player_chat_content_resp.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"chattimes", DataFormat = DataFormat.TwosComplement)]
		public uint chattimes
		{
			get { return _chattimes; }
			set { _chattimes = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"player_chat_content_req")]
	public class player_chat_content_req : IExtensible
	{
		private uint _playerid;
		private chat_channel_id _channelid;
		private string _content;
		private IExtension extensionObject;
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_REQ;

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"channelid", DataFormat = DataFormat.TwosComplement)]
		public chat_channel_id channelid
		{
			get { return _channelid; }
			set { _channelid = value; }
		}

		/// <summary>
		/// Written as length-prefixed UTF-8, so "hi" becomes key 0x22, length 0x02, then the two
		/// character bytes.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"content", DataFormat = DataFormat.Default)]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has no msgid of its own and appears only inside the chatvect lists. All seven members are
	/// required, so every entry always carries every field.
	/// </summary>
	[Serializable, ProtoContract(Name = @"chat_info_item_data")]
	public class chat_info_item_data : IExtensible
	{
		private uint _playerid;
		private uint _headimg;
		private uint _headframe;
		private string _nick;
		private string _content;
		private uint _time;
		private uint _level;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"headimg", DataFormat = DataFormat.TwosComplement)]
		public uint headimg
		{
			get { return _headimg; }
			set { _headimg = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"headframe", DataFormat = DataFormat.TwosComplement)]
		public uint headframe
		{
			get { return _headframe; }
			set { _headframe = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"nick", DataFormat = DataFormat.Default)]
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"content", DataFormat = DataFormat.Default)]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}

		/// <summary>
		/// Encoded as a varint: values up to 127 take one byte, and 300 becomes 0xAC 0x02.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public uint time
		{
			get { return _time; }
			set { _time = value; }
		}

		[ProtoMember(7, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"player_chat_content_resp")]
	public class player_chat_content_resp : IExtensible
	{
		private uint _ret;
		private chat_channel_id _channelid;
		private uint _chattimes;
		/// <summary>
		/// A single nested message, not a list. With DefaultValue null it is omitted while unset
		/// and reads back null when tag 6 is absent.
		/// </summary>
		private res_item_data _resvect;
		private IExtension extensionObject;
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_RESP;
		private readonly List<chat_info_item_data> _chatvect = new List<chat_info_item_data>();

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHAT_CONTENT_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		/// <summary>
		/// Here only ret is required besides the preset msgid, so a reply carrying just ret still
		/// decodes and leaves the other members at their initial values.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		/// <summary>
		/// Left off the wire whenever it equals CHAT_CHANNEL_ID_DEFAULT. A reader that gets no tag
		/// 3 keeps its own _channelid, which starts at the enum's zero value because no initialiser
		/// is given.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"channelid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(chat_channel_id.CHAT_CHANNEL_ID_DEFAULT)]
		public chat_channel_id channelid
		{
			get { return _channelid; }
			set { _channelid = value; }
		}

		[ProtoMember(4, Name=@"chatvect", DataFormat = DataFormat.Default)]
		public List<chat_info_item_data> chatvect
		{
			get { return _chatvect; }
		}

		/// <summary>
		/// A chattimes of 0 is not written, and the reader's field already starts at 0, so the
		/// round trip still yields 0.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"chattimes", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint chattimes
		{
			get { return _chattimes; }
			set { _chattimes = value; }
		}

		[ProtoMember(6, IsRequired = false, Name=@"resvect", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public res_item_data resvect
		{
			get { return _resvect; }
			set { _resvect = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"player_chat_info_notify")]
	public class player_chat_info_notify : IExtensible
	{
		private chat_channel_id _channelid;
		private IExtension extensionObject;
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHAT_INFO_NOTIFY;
		/// <summary>
		/// Same repeated layout as in the responses, at tag 3 after channelid. The notification has
		/// no ret, so this list is its only payload besides the channel.
		/// </summary>
		private readonly List<chat_info_item_data> _chatvect = new List<chat_info_item_data>();

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_CHAT_INFO_NOTIFY)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"channelid", DataFormat = DataFormat.TwosComplement)]
		public chat_channel_id channelid
		{
			get { return _channelid; }
			set { _channelid = value; }
		}

		[ProtoMember(3, Name=@"chatvect", DataFormat = DataFormat.Default)]
		public List<chat_info_item_data> chatvect
		{
			get { return _chatvect; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
