/*
 * Declares the protobuf-net message contracts for the hero requests and responses: loading all
 * heroes, advancing equipment and level, activating from fragments, raising stars, raising hero
 * and skill levels, a skill-gain push, and setting a three-hero battle array. Each request carries
 * a required player id plus its target. Its response pairs a required ret with optional fields
 * that fall back to 0, null or an empty list. Every class starts msgid at its own wind_msgid
 * member and leaves it off the wire while it keeps that value. The classes share no state: a
 * caller creates one, sets its fields and passes it to the serializer, which fills a fresh
 * instance when reading.
 */
namespace sysaria
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"getallhero_req")]
	public partial class getallhero_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds instances through this public parameterless constructor when
		/// reading, so the field initializers below run first. A decoded message that lacks field 1
		/// still holds GAME_MSGID_CLIENT_GETALLHERO_REQ.
		/// </summary>
		public getallhero_req() {}
		
		/// <summary>
		/// The initializer and the DefaultValue attribute below name the same member, and
		/// protobuf-net does not write a non-required field whose value equals its DefaultValue, so
		/// an untouched msgid costs no bytes. If the two ever differed, every message would carry
		/// field 1, and a reader that received none would fall back to the initializer, not to the
		/// attribute.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_GETALLHERO_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_GETALLHERO_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required, so it is written on every serialization, even when 0. As a varint, a value of
		/// 300 becomes the tag 0x10 (field 2, wire type 0) followed by 0xAC 0x02, and the largest
		/// uint takes five bytes.
		/// </summary>
		private uint _playid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playid
		{
			get { return _playid; }
			set { _playid = value; }
		}
		/// <summary>
		/// Holds fields read from the wire that match no ProtoMember in this class, so they survive
		/// a read-and-write round trip. It stays null until the serializer asks for it with
		/// createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, reachable only through an IExtensible reference.
		/// Extensible.GetExtensionObject returns the stored object, and when that is null and
		/// createIfMissing is true it creates one and stores it back through the ref.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"hero_advanced_equipitem_req")]
	public partial class hero_advanced_equipitem_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Request naming a hero plus the equipment ids in equipvect. Fields 1 to 3 have the same
		/// numbers and formats as in the level-up, fragment and star-up requests, and this one adds
		/// a repeated field 4.
		/// </summary>
		public hero_advanced_equipitem_req() {}
		
		/// <summary>
		/// Starts at this class's own wind_msgid member. As in every class here, the initializer
		/// must match the DefaultValue attribute, or the value would be sent with each message.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required player id at field 2, written even when 0.
		/// </summary>
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// Required hero id at field 3, written on every serialization whatever its value.
		/// </summary>
		private uint _heroid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		/// <summary>
		/// Readonly and created by the initializer, so it is never null, and an empty list means no
		/// ids. With no IsPacked option each id is written as its own tag-and-varint pair, so ids 5
		/// and 7 become 0x20 0x05 0x20 0x07. On read, protobuf-net adds the decoded ids to this
		/// same list, so reading into an instance that already holds items appends to them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _equipvect = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(4, Name=@"equipvect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> equipvect
		{
			// Getter only: callers fill the list with Add or AddRange, and the list object itself
			// cannot be replaced.
			get { return _equipvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"hero_advanced_equipitem_resp")]
	public partial class hero_advanced_equipitem_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Only ret is required in this response, so a reply may carry nothing else.
		/// </summary>
		public hero_advanced_equipitem_resp() {}
		
		/// <summary>
		/// Starts at GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_RESP and is left off the wire while
		/// unchanged.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_EQUIPITEM_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required result code, written even when 0, so every reply produced by this serializer
		/// contains it whatever the other fields hold.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional, with DefaultValue 0: a heroid of 0 is never written, and a reply without field
		/// 3 reads as 0, so a reader cannot tell 0 apart from absent.
		/// </summary>
		private uint _heroid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		/// <summary>
		/// Same repeated, unpacked uint encoding at field 4 as the request's equipvect. An empty
		/// list writes nothing and reads back as empty, never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _equipvect = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(4, Name=@"equipvect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> equipvect
		{
			get { return _equipvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"hero_advanced_uplevel_req")]
	public partial class hero_advanced_uplevel_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Request carrying only msgid, playerid and heroid. hero_fragment_active_req,
		/// hero_star_up_req and player_hero_uplevel_req have the same three fields with the same
		/// numbers and formats and differ only in msgid.
		/// </summary>
		public hero_advanced_uplevel_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_UPLEVEL_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_UPLEVEL_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required at field 2, like the player id in the other requests.
		/// </summary>
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// Required at field 3; a value of 0 is still written.
		/// </summary>
		private uint _heroid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"hero_advanced_uplevel_resp")]
	public partial class hero_advanced_uplevel_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Response whose optional heroid and rank read as 0 whenever the sender omits them.
		/// </summary>
		public hero_advanced_uplevel_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_UPLEVEL_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_HERO_ADVANCED_UPLEVEL_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required result code at field 2, present even when 0.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional: a value of 0 is not written and an absent field reads back as 0.
		/// </summary>
		private uint _heroid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		/// <summary>
		/// Optional rank at field 4. As with heroid, a value of 0 is left out on write and looks
		/// the same as a missing field on read.
		/// </summary>
		private uint _rank = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"hero_fragment_active_req")]
	public partial class hero_fragment_active_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Request naming one hero by heroid at field 3, with the player at field 2.
		/// </summary>
		public hero_fragment_active_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_HERO_FRAGMENT_ACTIVE_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_HERO_FRAGMENT_ACTIVE_REQ)]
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
		/// <summary>
		/// Required, so it is written even when 0.
		/// </summary>
		private uint _heroid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"hero_fragment_active_resp")]
	public partial class hero_fragment_active_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike the scalar-only responses, this one carries a nested hero message and a list of
		/// item costs alongside ret.
		/// </summary>
		public hero_fragment_active_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_HERO_FRAGMENT_ACTIVE_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_HERO_FRAGMENT_ACTIVE_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required result code at field 2.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Nested message at field 3, written length-prefixed (wire type 2) and only when it is not
		/// null. A reply without it leaves hero null, so readers must check before use.
		/// </summary>
		private getallhero_item _hero = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public getallhero_item hero
		{
			get { return _hero; }
			set { _hero = value; }
		}
		/// <summary>
		/// Each itemdata goes out as its own length-prefixed entry at field 4, so one with itemid 3
		/// and itemnum 2 is 0x22 0x04 0x08 0x03 0x10 0x02. The list is readonly and never null, and
		/// an empty one writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<itemdata> _costitemvect = new global::System.Collections.Generic.List<itemdata>();
		[global::ProtoBuf.ProtoMember(4, Name=@"costitemvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<itemdata> costitemvect
		{
			get { return _costitemvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"hero_star_up_req")]
	public partial class hero_star_up_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Star-up request with the same three-field layout as the level-up request.
		/// </summary>
		public hero_star_up_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_HERO_STAR_UP_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_HERO_STAR_UP_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required player id at field 2.
		/// </summary>
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// Required hero id at field 3.
		/// </summary>
		private uint _heroid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"hero_star_up_resp")]
	public partial class hero_star_up_resp : global::ProtoBuf.IExtensible
	{
		public hero_star_up_resp() {}
		
		/// <summary>
		/// Starts at GAME_MSGID_CLIENT_HERO_STAR_UP_RESP and stays off the wire unless changed.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_HERO_STAR_UP_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_HERO_STAR_UP_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required result code, always written.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional: 0 is omitted and absent reads as 0.
		/// </summary>
		private uint _heroid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		/// <summary>
		/// Optional star at field 4, left out on write when 0.
		/// </summary>
		private uint _star = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// Item costs sit at field 5 here rather than 4 as in hero_fragment_active_resp, so each
		/// entry's tag byte is 0x2A ((5 &lt;&lt; 3) | 2) rather than 0x22.
		/// </summary>
		private readonly global::System.Collections.Generic.List<itemdata> _costitemvect = new global::System.Collections.Generic.List<itemdata>();
		[global::ProtoBuf.ProtoMember(5, Name=@"costitemvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<itemdata> costitemvect
		{
			get { return _costitemvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_hero_uplevel_req")]
	public partial class player_hero_uplevel_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Level-up request: msgid, then playerid and heroid as required fields 2 and 3.
		/// </summary>
		public player_hero_uplevel_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_UPLEVEL_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_UPLEVEL_REQ)]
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
		/// <summary>
		/// Required hero id, written even when 0.
		/// </summary>
		private uint _heroid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_hero_uplevel_resp")]
	public partial class player_hero_uplevel_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Response with optional heroid, level and gold after the required ret.
		/// </summary>
		public player_hero_uplevel_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_UPLEVEL_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_UPLEVEL_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required result code at field 2.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional: 0 is not written.
		/// </summary>
		private uint _heroid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		/// <summary>
		/// Optional level at field 4. A level of 0 is not sent and reads back as 0.
		/// </summary>
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// Optional gold at field 5. When 0 it is not written, so a reader sees 0 whether the
		/// sender set 0 or left it out.
		/// </summary>
		private uint _gold = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_hero_skill_uplevel_req")]
	public partial class player_hero_skill_uplevel_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Skill level-up request whose target is field 3, named id rather than heroid.
		/// </summary>
		public player_hero_skill_uplevel_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_SKILL_UPLEVEL_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_SKILL_UPLEVEL_REQ)]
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
		/// <summary>
		/// Required id at field 3, written even when 0.
		/// </summary>
		private uint _id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_hero_skill_uplevel_resp")]
	public partial class player_hero_skill_uplevel_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same ret, level and gold layout as player_hero_uplevel_resp, with id in place of heroid
		/// at field 3.
		/// </summary>
		public player_hero_skill_uplevel_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_SKILL_UPLEVEL_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_HERO_SKILL_UPLEVEL_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required result code at field 2.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional id at field 3, omitted when 0.
		/// </summary>
		private uint _id = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Optional level at field 4, omitted when 0.
		/// </summary>
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// Optional gold at field 5, omitted when 0.
		/// </summary>
		private uint _gold = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pushed when heroes gain skills.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_add_hero_skill_resp")]
	public partial class player_add_hero_skill_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Has no playerid or ret, only msgid and the repeated addskillvect.
		/// </summary>
		public player_add_hero_skill_resp() {}
		
		/// <summary>
		/// Starts at GAME_MSGID_CLIENT_PLAYER_ADD_HERO_SKILL_RESP and, like the others, is left out
		/// while unchanged.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ADD_HERO_SKILL_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ADD_HERO_SKILL_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Each user_hero_skill_itemdata goes out as a length-prefixed entry at field 2. With msgid
		/// at its default and the list empty, the encoded message has no bytes at all and decodes
		/// back to an equal empty instance.
		/// </summary>
		private readonly global::System.Collections.Generic.List<user_hero_skill_itemdata> _addskillvect = new global::System.Collections.Generic.List<user_hero_skill_itemdata>();
		[global::ProtoBuf.ProtoMember(2, Name=@"addskillvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<user_hero_skill_itemdata> addskillvect
		{
			get { return _addskillvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_battle_array_set_req")]
	public partial class player_battle_array_set_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Request setting three hero slots. Fields 3 to 5 are required, so all three are written
		/// even when 0.
		/// </summary>
		public player_battle_array_set_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_BATTLE_ARRAY_SET_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_BATTLE_ARRAY_SET_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required player id at field 2.
		/// </summary>
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// Slot 1 at field 3. The slots are separate scalars rather than a list, so each one has
		/// its own fixed field number.
		/// </summary>
		private uint _array_hero_1;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"array_hero_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint array_hero_1
		{
			get { return _array_hero_1; }
			set { _array_hero_1 = value; }
		}
		/// <summary>
		/// Slot 2 at field 4, required.
		/// </summary>
		private uint _array_hero_2;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"array_hero_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint array_hero_2
		{
			get { return _array_hero_2; }
			set { _array_hero_2 = value; }
		}
		/// <summary>
		/// Slot 3 at field 5, required.
		/// </summary>
		private uint _array_hero_3;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"array_hero_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint array_hero_3
		{
			get { return _array_hero_3; }
			set { _array_hero_3 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_battle_array_set_resp")]
	public partial class player_battle_array_set_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Response carrying the three slots as optional fields 3 to 5.
		/// </summary>
		public player_battle_array_set_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_BATTLE_ARRAY_SET_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_BATTLE_ARRAY_SET_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required result code at field 2.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional slots default to 0, so a slot sent as 0 and a slot not sent read the same.
		/// </summary>
		private uint _array_hero_1 = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"array_hero_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint array_hero_1
		{
			get { return _array_hero_1; }
			set { _array_hero_1 = value; }
		}
		/// <summary>
		/// Optional slot at field 4, omitted when 0.
		/// </summary>
		private uint _array_hero_2 = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"array_hero_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint array_hero_2
		{
			get { return _array_hero_2; }
			set { _array_hero_2 = value; }
		}
		/// <summary>
		/// Optional slot at field 5, omitted when 0.
		/// </summary>
		private uint _array_hero_3 = default(uint);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"array_hero_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint array_hero_3
		{
			get { return _array_hero_3; }
			set { _array_hero_3 = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
