/*
 * Defines the protobuf-net message contracts for a random shop (view, buy, manual refresh),
 * red-spot notifications, mail listing and award claiming, and task listing. Request and response
 * classes come in pairs. Each top-level message starts with a msgid already set to its own
 * wind_msgid value, so a freshly built object is tagged correctly without extra code. Item, mail
 * and task entry classes are only ever carried inside the list properties of the responses. On the
 * wire each field is identified by its ProtoMember number, not by its property name, so numbers
 * must stay in step with whatever peer reads or writes these messages.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace sysaria {
    using DataFormat = global::ProtoBuf.DataFormat;
	/// <summary>
	/// One row of a shop listing. All six fields are marked required, so each is written even when
	/// it holds zero. The same type fills shopitemvect in both the view response and the
	/// manual-refresh response, so any change here affects both messages.
	/// </summary>
	[Serializable, ProtoContract(Name=@"rand_shop_view_info_item")]
	public class rand_shop_view_info_item : IExtensible
	{

		private uint _itemid;
		/// <summary>
		/// Field numbers 1 to 6 are the wire identity. A property can be renamed freely, but
		/// renumbering or reusing a number breaks decoding against peers that still use the old
		/// numbering.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}

		private uint _num;
		[ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
		public uint num
		{
			get { return _num; }
			set { _num = value; }
		}

		private uint _pricetype;
		[ProtoMember(3, IsRequired = true, Name=@"pricetype", DataFormat = DataFormat.TwosComplement)]
		public uint pricetype
		{
			get { return _pricetype; }
			set { _pricetype = value; }
		}

		private uint _price;
		[ProtoMember(4, IsRequired = true, Name=@"price", DataFormat = DataFormat.TwosComplement)]
		public uint price
		{
			get { return _price; }
			set { _price = value; }
		}

		private uint _type;
		[ProtoMember(5, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// gridsn is the field a buy request echoes back in its own gridsn member. Keeping this
		/// value intact from view to purchase is what ties a purchase to a listed row.
		/// </summary>
		private uint _gridsn;
		[ProtoMember(6, IsRequired = true, Name=@"gridsn", DataFormat = DataFormat.TwosComplement)]
		public uint gridsn
		{
			get { return _gridsn; }
			set { _gridsn = value; }
		}
		/// <summary>
		/// Holds fields the deserializer met but this contract does not declare, so they are
		/// re-emitted on serialization instead of being dropped. The field stays null until
		/// protobuf-net first asks for it.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Extensible.GetExtensionObject creates the backing store lazily, and only when
		/// createIfMissing is true. Otherwise it returns whatever is already stored, which may be
		/// null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Response to viewing a random shop: which shop it is, its current rows and a refresh counter.
	/// Unlike the refresh response, shopid and refreshtimes are required here.
	/// </summary>
	[Serializable, ProtoContract(Name=@"player_view_rand_shopinfo_resp")]
	public class player_view_rand_shopinfo_resp : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_RAND_SHOPINFO_RESP;
		/// <summary>
		/// Optional and defaulted to its own id, so protobuf-net skips writing it when it still
		/// equals that default. A reader that sees no field 1 keeps the initializer value, which is
		/// the same id.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_RAND_SHOPINFO_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _shopid;
		[ProtoMember(2, IsRequired = true, Name=@"shopid", DataFormat = DataFormat.TwosComplement)]
		public uint shopid
		{
			get { return _shopid; }
			set { _shopid = value; }
		}

		/// <summary>
		/// The list is readonly with no setter: callers fill it through Add, and protobuf-net
		/// appends decoded rows into this instance. Deserializing into an already populated object
		/// therefore adds to the existing rows rather than replacing them. An empty list writes
		/// nothing for field 3.
		/// </summary>
		private readonly List<rand_shop_view_info_item> _shopitemvect = new List<rand_shop_view_info_item>();
		[ProtoMember(3, Name=@"shopitemvect", DataFormat = DataFormat.Default)]
		public List<rand_shop_view_info_item> shopitemvect
		{
			get { return _shopitemvect; }
		}

		private uint _refreshtimes;
		/// <summary>
		/// Required here, so a zero count is still written. The refresh response carries the same
		/// name as an optional field 6.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"refreshtimes", DataFormat = DataFormat.TwosComplement)]
		public uint refreshtimes
		{
			get { return _refreshtimes; }
			set { _refreshtimes = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Purchase request naming the player, the shop and the grid slot to buy. All three ids are
	/// required, so each is written even when zero.
	/// </summary>
	[Serializable, ProtoContract(Name=@"player_buy_rand_shop_item_req")]
	public class player_buy_rand_shop_item_req : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUY_RAND_SHOP_ITEM_REQ;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUY_RAND_SHOP_ITEM_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _playerid;
		[ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}

		private uint _shopid;
		[ProtoMember(3, IsRequired = true, Name=@"shopid", DataFormat = DataFormat.TwosComplement)]
		public uint shopid
		{
			get { return _shopid; }
			set { _shopid = value; }
		}

		private uint _gridsn;
		[ProtoMember(4, IsRequired = true, Name=@"gridsn", DataFormat = DataFormat.TwosComplement)]
		public uint gridsn
		{
			get { return _gridsn; }
			set { _gridsn = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// Result of a purchase. Only ret is required. The echoed shopid, gridsn and type are
		/// optional and default to zero, and the two item lists may be empty.
		/// </summary>
		[Serializable, ProtoContract(Name=@"player_buy_rand_shop_item_resp")]
	public class player_buy_rand_shop_item_resp : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUY_RAND_SHOP_ITEM_RESP;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUY_RAND_SHOP_ITEM_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _ret;
		/// <summary>
		/// Always written. How its values map to success or failure is not defined in these
		/// contracts.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		private uint _shopid = default(uint);
		/// <summary>
		/// With DefaultValue zero, a zero shopid is not written at all, so a reader cannot tell
		/// "sent as 0" from "not sent". The same holds for gridsn and type below.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"shopid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint shopid
		{
			get { return _shopid; }
			set { _shopid = value; }
		}

		private uint _gridsn = default(uint);
		[ProtoMember(4, IsRequired = false, Name=@"gridsn", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint gridsn
		{
			get { return _gridsn; }
			set { _gridsn = value; }
		}

		private uint _type = default(uint);
		[ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// resvect (field 6) and addvect (field 7) share the itemdata element type and are told
		/// apart only by field number. Swapping the numbers would silently exchange their contents
		/// for any peer.
		/// </summary>
		private readonly List<itemdata> _resvect = new List<itemdata>();
		[ProtoMember(6, Name=@"resvect", DataFormat = DataFormat.Default)]
		public List<itemdata> resvect
		{
			get { return _resvect; }
		}

		private readonly List<itemdata> _addvect = new List<itemdata>();
		[ProtoMember(7, Name=@"addvect", DataFormat = DataFormat.Default)]
		public List<itemdata> addvect
		{
			get { return _addvect; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// Refresh request for a whole shop. Unlike the buy request, it has no gridsn, so it
		/// targets every row of the shop at once.
		/// </summary>
		[Serializable, ProtoContract(Name=@"player_manual_refresh_rand_shop_item_req")]
	public class player_manual_refresh_rand_shop_item_req : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_MANUAL_REFRESH_RAND_SHOP_ITEM_REQ;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_MANUAL_REFRESH_RAND_SHOP_ITEM_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _playerid;
		[ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}

		private uint _shopid;
		[ProtoMember(3, IsRequired = true, Name=@"shopid", DataFormat = DataFormat.TwosComplement)]
		public uint shopid
		{
			get { return _shopid; }
			set { _shopid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// Result of a manual refresh. It carries the new rows in the same rand_shop_view_info_item
		/// shape as the view response, so one row-handling path can serve both. Only ret is
		/// required; shopid and refreshtimes default to zero and are omitted when zero.
		/// </summary>
		[Serializable, ProtoContract(Name=@"player_manual_refresh_rand_shop_item_resp")]
	public class player_manual_refresh_rand_shop_item_resp : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_MANUAL_REFRESH_RAND_SHOP_ITEM_RESP;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_MANUAL_REFRESH_RAND_SHOP_ITEM_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _ret;
		[ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		private uint _shopid = default(uint);
		[ProtoMember(3, IsRequired = false, Name=@"shopid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint shopid
		{
			get { return _shopid; }
			set { _shopid = value; }
		}

		/// <summary>
		/// Field 4 here, while the view response puts shopitemvect at field 3. Code must not assume
		/// the same number across messages even when the name matches.
		/// </summary>
		private readonly List<rand_shop_view_info_item> _shopitemvect = new List<rand_shop_view_info_item>();
		[ProtoMember(4, Name=@"shopitemvect", DataFormat = DataFormat.Default)]
		public List<rand_shop_view_info_item> shopitemvect
		{
			get { return _shopitemvect; }
		}

		/// <summary>
		/// Uses res_item_data, a different element type from the itemdata lists in the buy
		/// response, so the two cannot be handled as one list type.
		/// </summary>
		private readonly List<res_item_data> _resvect = new List<res_item_data>();
		[ProtoMember(5, Name=@"resvect", DataFormat = DataFormat.Default)]
		public List<res_item_data> resvect
		{
			get { return _resvect; }
		}

		private uint _refreshtimes = default(uint);
		[ProtoMember(6, IsRequired = false, Name=@"refreshtimes", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint refreshtimes
		{
			get { return _refreshtimes; }
			set { _refreshtimes = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// A push-style message carrying only a list of notification kinds. It has no ret or player
		/// id, so the msgid alone identifies what the message is for.
		/// </summary>
		[Serializable, ProtoContract(Name=@"player_red_spot_notification_resp")]
	public class player_red_spot_notification_resp : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_RED_SPOT_NOTIFICATION_RESP;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_RED_SPOT_NOTIFICATION_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private readonly List<red_spot_notify_type> _notifyvect = new List<red_spot_notify_type>();
		/// <summary>
		/// TwosComplement on an enum list writes each value as a varint. With no IsPacked set,
		/// every element goes out as its own tagged entry, so N kinds cost N tags.
		/// </summary>
		[ProtoMember(2, Name=@"notifyvect", DataFormat = DataFormat.TwosComplement)]
		public List<red_spot_notify_type> notifyvect
		{
			get { return _notifyvect; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// Asks for a player's mail list and carries only the player id. The reply is
		/// player_view_mail_brief_info_resp.
		/// </summary>
		[Serializable, ProtoContract(Name=@"player_view_mail_brief_info_req")]
	public class player_view_mail_brief_info_req : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_MAIL_BRIEF_INFO_REQ;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_MAIL_BRIEF_INFO_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _playerid;
		[ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// One mail entry with eleven required fields, mixing uint ids with string payloads. id and
		/// mailid are separate fields. The award-claim request and response both use a field named
		/// id, not mailid.
		/// </summary>
		[Serializable, ProtoContract(Name=@"mail_info_item")]
	public class mail_info_item : IExtensible
	{

		private uint _id;
		[ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}

		private uint _playerid;
		[ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}

		private uint _mailid;
		[ProtoMember(3, IsRequired = true, Name=@"mailid", DataFormat = DataFormat.TwosComplement)]
		public uint mailid
		{
			get { return _mailid; }
			set { _mailid = value; }
		}

		private string _sender;
		/// <summary>
		/// Strings are length-delimited on the wire. Since the field is required, a value is
		/// expected to be present whenever a message is written.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"sender", DataFormat = DataFormat.Default)]
		public string sender
		{
			get { return _sender; }
			set { _sender = value; }
		}

		private uint _giftid;
		[ProtoMember(5, IsRequired = true, Name=@"giftid", DataFormat = DataFormat.TwosComplement)]
		public uint giftid
		{
			get { return _giftid; }
			set { _giftid = value; }
		}

		private string _itemid;
		/// <summary>
		/// itemid and itemnum are strings here, while the shop and task messages carry item-related
		/// ids as uint. Turning these strings into numbers is left entirely to the code that reads
		/// them.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name=@"itemid", DataFormat = DataFormat.Default)]
		public string itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}

		private string _itemnum;
		[ProtoMember(7, IsRequired = true, Name=@"itemnum", DataFormat = DataFormat.Default)]
		public string itemnum
		{
			get { return _itemnum; }
			set { _itemnum = value; }
		}

		private string _paramlist;
		[ProtoMember(8, IsRequired = true, Name=@"paramlist", DataFormat = DataFormat.Default)]
		public string paramlist
		{
			get { return _paramlist; }
			set { _paramlist = value; }
		}

		private uint _flag;
		[ProtoMember(9, IsRequired = true, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
		public uint flag
		{
			get { return _flag; }
			set { _flag = value; }
		}

		private uint _time;
		[ProtoMember(10, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public uint time
		{
			get { return _time; }
			set { _time = value; }
		}

		private string _content;
		[ProtoMember(11, IsRequired = true, Name=@"content", DataFormat = DataFormat.Default)]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// Mail list response. count is a separate required field, and nothing in this class keeps
		/// it equal to mailvect.Count. A writer that adds mails must set count itself if readers
		/// rely on it.
		/// </summary>
		[Serializable, ProtoContract(Name=@"player_view_mail_brief_info_resp")]
	public class player_view_mail_brief_info_resp : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_MAIL_BRIEF_INFO_RESP;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIEW_MAIL_BRIEF_INFO_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _count;
		[ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public uint count
		{
			get { return _count; }
			set { _count = value; }
		}

		private readonly List<mail_info_item> _mailvect = new List<mail_info_item>();
		/// <summary>
		/// Readonly list filled through Add. Each mail_info_item is written as its own nested
		/// message under field 3.
		/// </summary>
		[ProtoMember(3, Name=@"mailvect", DataFormat = DataFormat.Default)]
		public List<mail_info_item> mailvect
		{
			get { return _mailvect; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// Claims the award on one mail, picked by the id field. The same name appears as field 1
		/// of mail_info_item.
		/// </summary>
		[Serializable, ProtoContract(Name=@"player_mail_receive_award_req")]
	public class player_mail_receive_award_req : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAIL_RECEIVE_AWARD_REQ;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAIL_RECEIVE_AWARD_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _playerid;
		[ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}

		private uint _id;
		[ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// Result of an award claim. ret is required. The echoed id is optional with a zero default
		/// and is omitted when zero. itemvect lists itemdata entries and may be empty.
		/// </summary>
		[Serializable, ProtoContract(Name=@"player_mail_receive_award_resp")]
	public class player_mail_receive_award_resp : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAIL_RECEIVE_AWARD_RESP;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_MAIL_RECEIVE_AWARD_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _ret;
		[ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		private uint _id = default(uint);
		[ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}

		private readonly List<itemdata> _itemvect = new List<itemdata>();
		[ProtoMember(4, Name=@"itemvect", DataFormat = DataFormat.Default)]
		public List<itemdata> itemvect
		{
			get { return _itemvect; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// Requests every task entry for a player. The only payload is playerid.
		/// </summary>
		[Serializable, ProtoContract(Name=@"player_get_all_taskitem_req")]
	public class player_get_all_taskitem_req : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_ALL_TASKITEM_REQ;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_ALL_TASKITEM_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _playerid;
		[ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// One task entry: a task id, two progress parameters and a state, all required uints. No
		/// code here gives the meaning of the two parameters or of state values.
		/// </summary>
		[Serializable, ProtoContract(Name=@"task_item_info")]
	public class task_item_info : IExtensible
	{

		private uint _taskid;
		[ProtoMember(1, IsRequired = true, Name=@"taskid", DataFormat = DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}

		private uint _mprogparam1;
		[ProtoMember(2, IsRequired = true, Name=@"mprogparam1", DataFormat = DataFormat.TwosComplement)]
		public uint mprogparam1
		{
			get { return _mprogparam1; }
			set { _mprogparam1 = value; }
		}

		private uint _mprogparam2;
		[ProtoMember(3, IsRequired = true, Name=@"mprogparam2", DataFormat = DataFormat.TwosComplement)]
		public uint mprogparam2
		{
			get { return _mprogparam2; }
			set { _mprogparam2 = value; }
		}

		private uint _state;
		[ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
		public uint state
		{
			get { return _state; }
			set { _state = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
		/// <summary>
		/// Task list response. itemvect carries full task_item_info entries, while finvect carries
		/// bare uint values only.
		/// </summary>
		[Serializable, ProtoContract(Name=@"player_get_all_taskitem_resp")]
	public class player_get_all_taskitem_resp : IExtensible
	{

		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_ALL_TASKITEM_RESP;
		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_GET_ALL_TASKITEM_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private uint _ret;
		[ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		private readonly List<task_item_info> _itemvect = new List<task_item_info>();
		[ProtoMember(3, Name=@"itemvect", DataFormat = DataFormat.Default)]
		public List<task_item_info> itemvect
		{
			get { return _itemvect; }
		}

		private readonly List<uint> _finvect = new List<uint>();
		/// <summary>
		/// A plain uint list with no IsPacked, so each value is its own tagged varint. Field 4 is
		/// absent from the wire when the list is empty.
		/// </summary>
		[ProtoMember(4, Name=@"finvect", DataFormat = DataFormat.TwosComplement)]
		public List<uint> finvect
		{
			get { return _finvect; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
