/*
 * Defines the protobuf-net wire contracts for the building, resource production, robot assignment,
 * extra-info and time/warehouse building exchanges, mostly as request and response pairs. Each
 * request carries a required playerid at tag 2 and a msgid at tag 1 that defaults to the matching
 * wind_msgid value. Responses return a ret code or levels, and some carry repeated lists of the
 * shared res_proditem and res_itemdata items. To send a message, a caller sets the required
 * members, fills any lists, and serializes it. On receipt, protobuf-net builds a fresh instance,
 * which restores every default, and then overwrites the members present on the wire.
 */
using System;
using System.Collections.Generic;
namespace sysaria
{
	/// <summary>
	/// Request naming one building by build_type. Both playerid and buildid are required, so both
	/// go on the wire even when their values are zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_building_uplevel_req")]
	public class player_building_uplevel_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net creates the object through this parameterless constructor before it assigns
		/// decoded fields, so the field initializers (msgid and any defaults) are already in place
		/// when decoding starts.
		/// </summary>
		public player_building_uplevel_req() {}
		
		private uint _playerid;
		/// <summary>
		/// Because IsRequired is set, the value is written even when it is 0. TwosComplement makes
		/// a uint a plain varint, so for example 300 encodes as the two bytes 0xAC 0x02 after the
		/// tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private build_type _buildid;
		/// <summary>
		/// The enum goes out as a varint of its underlying numeric value. That number, not the
		/// member's name, is what the receiver must map back into build_type.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="buildid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public build_type buildid
		{
			get { return _buildid; }
			set { _buildid = value; }
		}
		/// <summary>
		/// Starting from the request id means a newly built instance already identifies itself, and
		/// callers never need to set this member.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_UPLEVEL_REQ;
		/// <summary>
		/// Tag 1 is optional and its DefaultValue equals the initializer, so protobuf-net leaves it
		/// off the wire while it is unchanged, and the reader's initializer supplies the same id
		/// again. If the initializer and the DefaultValue ever differ, a message that omits the tag
		/// reads back with a different id.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_UPLEVEL_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		/// <summary>
		/// Holds fields whose tags this contract does not declare, so that they survive a decode
		/// and re-encode round trip. It stays null until protobuf-net asks for it to be created.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Passing the field by ref lets the library helper allocate and store the extension object
		/// on first use when createIfMissing is true. When createIfMissing is false, an absent
		/// object comes back as null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply to the building upgrade request. Only ret is required. buildid, level and maxrobot are
	/// optional, and each falls back to its declared default when it is left off the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_building_uplevel_resp")]
	public class player_building_uplevel_resp : global::ProtoBuf.IExtensible
	{
		public player_building_uplevel_resp() {}
		
		private uint _ret;
		/// <summary>
		/// Required, so a ret of 0 is still written, and the reader can tell it apart from a
		/// missing field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// The initializer has to stay equal to the DefaultValue on the next line. protobuf-net
		/// drops BUILDING_TYPE_RES from the output, and the reader gets that value back only
		/// through this initializer.
		/// </summary>
		private build_type _buildid = build_type.BUILDING_TYPE_RES;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="buildid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(build_type.BUILDING_TYPE_RES)]
		public build_type buildid
		{
			get { return _buildid; }
			set { _buildid = value; }
		}
		private uint _level = default(uint);
		/// <summary>
		/// With the default at 0, a level of 0 is never written. After decoding, a zero level and
		/// an absent level look the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _maxrobot = default(uint);
		/// <summary>
		/// Follows the same rule as level: a maxrobot of 0 is omitted and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="maxrobot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint maxrobot
		{
			get { return _maxrobot; }
			set { _maxrobot = value; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_UPLEVEL_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_UPLEVEL_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries only the player id, which is required, along with the defaulted msgid.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_building_resource_req")]
	public class player_building_resource_req : global::ProtoBuf.IExtensible
	{
		public player_building_resource_req() {}
		
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_RESOURCE_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_RESOURCE_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs a robot count with a resid. It has no msgid because it is only used as an element
	/// inside the resprovect lists. Both members are required, so each element encodes both numbers
	/// even when they are zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="res_proditem")]
	public class res_proditem : global::ProtoBuf.IExtensible
	{
		public res_proditem() {}
		
		private uint _robot;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="robot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint robot
		{
			get { return _robot; }
			set { _robot = value; }
		}
		private uint _resid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="resid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint resid
		{
			get { return _resid; }
			set { _resid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply describing the resource building. level, robotmax and starttime are required.
	/// resprovect lists one res_proditem for each resid and may be empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_building_resource_resp")]
	public class player_building_resource_resp : global::ProtoBuf.IExtensible
	{
		public player_building_resource_resp() {}
		
		private uint _level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _robotmax;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="robotmax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint robotmax
		{
			get { return _robotmax; }
			set { _robotmax = value; }
		}
		private uint _starttime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}
		/// <summary>
		/// The list is readonly and has only a getter. protobuf-net therefore adds decoded items to
		/// this existing instance rather than replacing it, so decoding into an object that already
		/// holds items appends to them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<res_proditem> _resprovect = new global::System.Collections.Generic.List<res_proditem>();
		/// <summary>
		/// Each element is written as its own length-delimited tag-5 entry in list order, and the
		/// reader appends the entries in the order they arrive. An empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name="resprovect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<res_proditem> resprovect
		{
			get { return _resprovect; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_RESOURCE_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_BUILDING_RESOURCE_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries only the required player id. The reply comes back as player_resource_gain_resp.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_resource_gain_req")]
	public class player_resource_gain_req : global::ProtoBuf.IExtensible
	{
		public player_resource_gain_req() {}
		
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_GAIN_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_GAIN_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A resid and num pair. Both are required. This item is the element type of the added and
	/// subtracted lists in the gain and change-robot replies.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="res_itemdata")]
	public class res_itemdata : global::ProtoBuf.IExtensible
	{
		public res_itemdata() {}
		
		private uint _resid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="resid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint resid
		{
			get { return _resid; }
			set { _resid = value; }
		}
		private uint _num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Reply for the gain request. Its tags run 1, 2, 4, 5 and 6, and any member added later must
	/// take a number not already in use, because readers match fields by tag and not by name.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_resource_gain_resp")]
	public class player_resource_gain_resp : global::ProtoBuf.IExtensible
	{
		public player_resource_gain_resp() {}
		
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Optional with a default of 0, so a starttime of 0 is not sent and reads back as 0.
		/// </summary>
		private uint _starttime = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}
		/// <summary>
		/// Elements here are tag 5 and those in ressubvect are tag 6. Although both lists hold
		/// res_itemdata, the tag number keeps each decoded item in its own list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<res_itemdata> _resprovect = new global::System.Collections.Generic.List<res_itemdata>();
		[global::ProtoBuf.ProtoMember(5, Name="resprovect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<res_itemdata> resprovect
		{
			get { return _resprovect; }
		}
		/// <summary>
		/// This list fills from tag-6 entries only, and an empty list produces no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<res_itemdata> _ressubvect = new global::System.Collections.Generic.List<res_itemdata>();
		[global::ProtoBuf.ProtoMember(6, Name="ressubvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<res_itemdata> ressubvect
		{
			get { return _ressubvect; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_GAIN_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_GAIN_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Sends a player's new robot layout. Each res_proditem in resprovect gives a robot count for
	/// one resid. For example, {robot=3, resid=1} and {robot=2, resid=4} encode as two tag-3
	/// entries.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_resource_change_robot_req")]
	public class player_resource_change_robot_req : global::ProtoBuf.IExtensible
	{
		public player_resource_change_robot_req() {}
		
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		/// <summary>
		/// Populate the list by adding to it, since no setter exists. protobuf-net appends the
		/// decoded tag-3 entries here.
		/// </summary>
		private readonly global::System.Collections.Generic.List<res_proditem> _resprovect = new global::System.Collections.Generic.List<res_proditem>();
		[global::ProtoBuf.ProtoMember(3, Name="resprovect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<res_proditem> resprovect
		{
			get { return _resprovect; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_CHANGE_ROBOT_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_CHANGE_ROBOT_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply to the robot change. It echoes a res_proditem list at tag 3 and adds two res_itemdata
	/// lists at tags 5 and 6. Only ret is required. An absent starttime reads back as 0, and an
	/// absent list reads back empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_resource_change_robot_resp")]
	public class player_resource_change_robot_resp : global::ProtoBuf.IExtensible
	{
		public player_resource_change_robot_resp() {}
		
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private readonly global::System.Collections.Generic.List<res_proditem> _resprovect = new global::System.Collections.Generic.List<res_proditem>();
		[global::ProtoBuf.ProtoMember(3, Name="resprovect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<res_proditem> resprovect
		{
			get { return _resprovect; }
		}
		/// <summary>
		/// Optional with a default of 0, following the same omit-when-zero rule as the other
		/// starttime members.
		/// </summary>
		private uint _starttime = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="starttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}
		/// <summary>
		/// The tag-5 list of res_itemdata. Its elements decode separately from those in the tag-6
		/// ressubvect list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<res_itemdata> _resaddvect = new global::System.Collections.Generic.List<res_itemdata>();
		[global::ProtoBuf.ProtoMember(5, Name="resaddvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<res_itemdata> resaddvect
		{
			get { return _resaddvect; }
		}
		private readonly global::System.Collections.Generic.List<res_itemdata> _ressubvect = new global::System.Collections.Generic.List<res_itemdata>();
		[global::ProtoBuf.ProtoMember(6, Name="ressubvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<res_itemdata> ressubvect
		{
			get { return _ressubvect; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_CHANGE_ROBOT_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_RESOURCE_CHANGE_ROBOT_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Requests the extra info for one player. Only playerid is required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_init_extrainfo_req")]
	public class player_init_extrainfo_req : global::ProtoBuf.IExtensible
	{
		public player_init_extrainfo_req() {}
		
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_EXTRAINFO_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_EXTRAINFO_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply holding several player values at once. defend_hero_1 to defend_hero_3, resfaclvl and
	/// mkbuildlvl are required. resstartime, warelevel, vipbuyttimes and viprartimes are optional
	/// and read back as 0 when absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_init_extrainfo_resp")]
	public class player_init_extrainfo_resp : global::ProtoBuf.IExtensible
	{
		public player_init_extrainfo_resp() {}
		
		/// <summary>
		/// Optional and defaulting to 0, so a zero value is never written and cannot be told apart
		/// from an omitted one.
		/// </summary>
		private uint _resstartime = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="resstartime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint resstartime
		{
			get { return _resstartime; }
			set { _resstartime = value; }
		}
		private uint _warelevel = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="warelevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint warelevel
		{
			get { return _warelevel; }
			set { _warelevel = value; }
		}
		/// <summary>
		/// The three defend_hero members occupy tags 4, 5 and 6. Each is required, so all three are
		/// written even when a slot holds 0.
		/// </summary>
		private uint _defend_hero_1;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="defend_hero_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint defend_hero_1
		{
			get { return _defend_hero_1; }
			set { _defend_hero_1 = value; }
		}
		private uint _defend_hero_2;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="defend_hero_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint defend_hero_2
		{
			get { return _defend_hero_2; }
			set { _defend_hero_2 = value; }
		}
		private uint _defend_hero_3;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="defend_hero_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint defend_hero_3
		{
			get { return _defend_hero_3; }
			set { _defend_hero_3 = value; }
		}
		/// <summary>
		/// Required, so a resfaclvl of 0 is still transmitted.
		/// </summary>
		private uint _resfaclvl;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="resfaclvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint resfaclvl
		{
			get { return _resfaclvl; }
			set { _resfaclvl = value; }
		}
		private uint _mkbuildlvl;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="mkbuildlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint mkbuildlvl
		{
			get { return _mkbuildlvl; }
			set { _mkbuildlvl = value; }
		}
		/// <summary>
		/// Optional count that defaults to 0. Values above 0 are written as varints, and 0 is left
		/// out.
		/// </summary>
		private uint _vipbuyttimes = default(uint);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="vipbuyttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint vipbuyttimes
		{
			get { return _vipbuyttimes; }
			set { _vipbuyttimes = value; }
		}
		private uint _viprartimes = default(uint);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="viprartimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint viprartimes
		{
			get { return _viprartimes; }
			set { _viprartimes = value; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_EXTRAINFO_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_EXTRAINFO_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request carrying an uptype chosen by the caller. Unlike buildid in
	/// player_building_uplevel_req, it is a plain uint and not a build_type, so the value is sent
	/// without any enum mapping.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_timebuild_uplevel_req")]
	public class player_timebuild_uplevel_req : global::ProtoBuf.IExtensible
	{
		public player_timebuild_uplevel_req() {}
		
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private uint _uptype;
		/// <summary>
		/// Required, so an uptype of 0 is still written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="uptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint uptype
		{
			get { return _uptype; }
			set { _uptype = value; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIMEBUILD_UPLEVEL_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIMEBUILD_UPLEVEL_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply to the timebuild upgrade. ret is always encoded. uptype and level default to 0, so
	/// zero values are omitted and read back as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_timebuild_uplevel_resp")]
	public class player_timebuild_uplevel_resp : global::ProtoBuf.IExtensible
	{
		public player_timebuild_uplevel_resp() {}
		
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		private uint _uptype = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="uptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint uptype
		{
			get { return _uptype; }
			set { _uptype = value; }
		}
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIMEBUILD_UPLEVEL_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIMEBUILD_UPLEVEL_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries only the required player id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_time_building_req")]
	public class player_time_building_req : global::ProtoBuf.IExtensible
	{
		public player_time_building_req() {}
		
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIME_BUILDING_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIME_BUILDING_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply whose two members, gainlvl and maxtimelvl, are both required, so each is written even
	/// when it is 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_time_building_resp")]
	public class player_time_building_resp : global::ProtoBuf.IExtensible
	{
		public player_time_building_resp() {}
		
		private uint _gainlvl;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="gainlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint gainlvl
		{
			get { return _gainlvl; }
			set { _gainlvl = value; }
		}
		private uint _maxtimelvl;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="maxtimelvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint maxtimelvl
		{
			get { return _maxtimelvl; }
			set { _maxtimelvl = value; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIME_BUILDING_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_TIME_BUILDING_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries only the required player id, with msgid defaulting to
	/// GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_REQ.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="player_warehouse_building_req")]
	public class player_warehouse_building_req : global::ProtoBuf.IExtensible
	{
		public player_warehouse_building_req() {}
		
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_WAREHOUSE_BUILDING_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
