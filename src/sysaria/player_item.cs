/*
 * Declares the protobuf-net contracts for item messages: a request and response that fetch a
 * player's whole inventory, a response to using an item, two pushed messages that list weapons or
 * widgets gained from it, and a sell request with its response. Each class is a passive data
 * holder that protobuf-net creates, fills and reads through its properties. The ProtoMember field
 * numbers, not the property order, fix the wire layout. Every message carries a wind_msgid as
 * field 1 whose initializer matches its DefaultValue, and every list field is a read-only instance
 * that the serializer appends into. The classes share no state; their only link is the element
 * types they nest.
 */
namespace sysaria
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"getallitem_req")]
	public partial class getallitem_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net calls this parameterless constructor before it assigns decoded fields. The
		/// field initializers below therefore supply the value of any field that is absent from the
		/// incoming bytes.
		/// </summary>
		public getallitem_req() {}
		
		/// <summary>
		/// The initializer equals the DefaultValue attribute, so protobuf-net omits field 1 while
		/// the id is unchanged, and a reader of this type gets the same id back from its own
		/// initializer. Changing only one of the two would make the id appear on the wire, or make
		/// a reader see a different value from the one sent.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_GETALLITEM_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_GETALLITEM_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _playerid;
		/// <summary>
		/// IsRequired makes protobuf-net always write this field, even for a player id of 0,
		/// instead of dropping it as a default value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// Backing store for tags this contract does not declare. protobuf-net keeps unrecognised
		/// fields here so they are written back out if the object is serialised again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This explicit IExtensible member hands the store to Extensible.GetExtensionObject. That
		/// call allocates the store only when createIfMissing is true, so a message that never met
		/// unknown fields carries no extra object.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"getallitem_resp")]
	public partial class getallitem_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Inventory response that splits the player's entries over three repeated fields by
		/// element type. A list that comes back empty had no elements of that kind on the wire.
		/// </summary>
		public getallitem_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_GETALLITEM_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_GETALLITEM_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		/// <summary>
		/// ret is required, so a value of 0 is still written. Any uint decodes here, because these
		/// classes apply no range check to it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// The list has no setter. protobuf-net reads the getter and adds each decoded itemdata to
		/// this same instance, so a new object always starts with an empty, non-null list, and
		/// callers fill it with Add rather than by assignment.
		/// </summary>
		private readonly global::System.Collections.Generic.List<itemdata> _itemvect = new global::System.Collections.Generic.List<itemdata>();
		[global::ProtoBuf.ProtoMember(3, Name=@"itemvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<itemdata> itemvect
		{
			get { return _itemvect; }
		}
		/// <summary>
		/// Field 4 holds weapon_item_data entries, each encoded as a length-delimited nested
		/// message. The list keeps the order in which they appear on the wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<weapon_item_data> _weaponvect = new global::System.Collections.Generic.List<weapon_item_data>();
		[global::ProtoBuf.ProtoMember(4, Name=@"weaponvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<weapon_item_data> weaponvect
		{
			get { return _weaponvect; }
		}
		/// <summary>
		/// widgetvect works the same way as weaponvect but holds widget_item_data, so weapons and
		/// widgets can only be told apart by field number 4 or 5.
		/// </summary>
		private readonly global::System.Collections.Generic.List<widget_item_data> _widgetvect = new global::System.Collections.Generic.List<widget_item_data>();
		[global::ProtoBuf.ProtoMember(5, Name=@"widgetvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<widget_item_data> widgetvect
		{
			get { return _widgetvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_use_item_action_resp")]
	public partial class player_use_item_action_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Reply to using an item: a required ret, followed by the item id and count as optional
		/// fields.
		/// </summary>
		public player_use_item_action_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ITEM_ACTION_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ITEM_ACTION_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// This field is optional with a default of 0, so an itemid of 0 is never written. A reader
		/// cannot tell an explicit 0 from an absent field.
		/// </summary>
		private uint _itemid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		/// <summary>
		/// num follows the same default rule as itemid, so a count of 0 is left off the wire and
		/// decodes back as 0.
		/// </summary>
		private uint _num = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint num
		{
			get { return _num; }
			set { _num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pushed when using items (pieces) yields weapons.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_user_add_weapon_resp")]
	public partial class player_user_add_weapon_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This push has no ret field. With msgid at its default and addvect empty, the whole
		/// message serialises to zero bytes.
		/// </summary>
		public player_user_add_weapon_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ADD_WEAPON_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ADD_WEAPON_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// It uses the same weapon_item_data element type as getallitem_resp.weaponvect, so pushed
		/// weapons and listed weapons share one shape.
		/// </summary>
		private readonly global::System.Collections.Generic.List<weapon_item_data> _addvect = new global::System.Collections.Generic.List<weapon_item_data>();
		[global::ProtoBuf.ProtoMember(2, Name=@"addvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<weapon_item_data> addvect
		{
			get { return _addvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pushed when using items (pieces) yields widgets.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_user_add_widget_resp")]
	public partial class player_user_add_widget_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This is the widget counterpart of player_user_add_weapon_resp. The two differ only in
		/// the msgid value and the element type of addvect.
		/// </summary>
		public player_user_add_widget_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ADD_WIDGET_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_USE_ADD_WIDGET_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// As in the weapon push, entries are appended by the serializer through the getter, and an
		/// empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<widget_item_data> _addvect = new global::System.Collections.Generic.List<widget_item_data>();
		[global::ProtoBuf.ProtoMember(2, Name=@"addvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<widget_item_data> addvect
		{
			get { return _addvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_sell_item_req")]
	public partial class player_sell_item_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// In this sell request, itemid and itemnum are required, unlike in the response. Both are
		/// therefore written even when they are 0.
		/// </summary>
		public player_sell_item_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_ITEM_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_ITEM_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private uint _itemid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		/// <summary>
		/// itemnum is a uint, so a negative count cannot be encoded. A request with itemnum 0 still
		/// sends tag 4 with the value 0.
		/// </summary>
		private uint _itemnum;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"itemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemnum
		{
			get { return _itemnum; }
			set { _itemnum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// restype/rescount: the bank resource paid and its new amount.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_sell_item_resp")]
	public partial class player_sell_item_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The response repeats itemid and itemnum as optional fields next to the required ret. Any
		/// of them left at 0 is omitted from the encoding.
		/// </summary>
		public player_sell_item_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_ITEM_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_SELL_ITEM_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private uint _itemid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private uint _itemnum = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint itemnum
		{
			get { return _itemnum; }
			set { _itemnum = value; }
		}
		/// <summary>
		/// restype and rescount both default to 0 and are written only when they are non-zero. A
		/// reader therefore sees 0 for a sale that reported no resource.
		/// </summary>
		private uint _restype = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"restype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint restype
		{
			get { return _restype; }
			set { _restype = value; }
		}
		private uint _rescount = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rescount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint rescount
		{
			get { return _rescount; }
			set { _rescount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
