/*
 * Defines the protobuf-net request and response for receiving a task award. The request carries
 * playerid and taskid. The response returns a required ret, six optional counters that are dropped
 * from the wire when zero, and three lists: itemdata at tag 6, task_item_info at tag 10 and
 * itemdata at tag 11. Both messages preset msgid at tag 1 to their own wind_msgid constant.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace sysaria
{
    using DataFormat = global::ProtoBuf.DataFormat;
	[Serializable, ProtoContract(Name = @"player_receive_task_award_req")]
	public class player_receive_task_award_req : IExtensible
	{
		private uint _playerid;
		private uint _taskid;
		private IExtension extensionObject;
		/// <summary>
		/// If this initialiser and the DefaultValue on msgid differ, protobuf-net writes msgid on
		/// every encode. If they agree, msgid is omitted and the decoder relies on this same
		/// initialiser.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_RECEIVE_TASK_AWARD_REQ;

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_RECEIVE_TASK_AWARD_REQ)]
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

		[ProtoMember(3, IsRequired = true, Name=@"taskid", DataFormat = DataFormat.TwosComplement)]
		public uint taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"player_receive_task_award_resp")]
	public class player_receive_task_award_resp : IExtensible
	{
		/// <summary>
		/// Only ret is required. The six optional uints from taskid to mistype are each omitted
		/// when 0 and read back as 0.
		/// </summary>
		private uint _ret;
		private uint _taskid;
		private uint _level;
		private uint _exp;
		private uint _awardexp;
		private uint _state;
		private uint _mistype;
		private IExtension extensionObject;
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_RECEIVE_TASK_AWARD_RESP;
		private readonly List<itemdata> _itemvect = new List<itemdata>();
		/// <summary>
		/// Entries are nested messages written at tag 10. Decoding appends to this list, so reusing
		/// one response instance for a second decode accumulates tasks from both.
		/// </summary>
		private readonly List<task_item_info> _newtask = new List<task_item_info>();
		private readonly List<itemdata> _lvlupaward = new List<itemdata>();

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_RECEIVE_TASK_AWARD_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		[ProtoMember(3, IsRequired = false, Name=@"taskid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}

		[ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}

		[ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

		[ProtoMember(6, Name=@"itemvect", DataFormat = DataFormat.Default)]
		public List<itemdata> itemvect
		{
			get { return _itemvect; }
		}

		[ProtoMember(7, IsRequired = false, Name=@"awardexp", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint awardexp
		{
			get { return _awardexp; }
			set { _awardexp = value; }
		}

		[ProtoMember(8, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint state
		{
			get { return _state; }
			set { _state = value; }
		}

		[ProtoMember(9, IsRequired = false, Name=@"mistype", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint mistype
		{
			get { return _mistype; }
			set { _mistype = value; }
		}

		[ProtoMember(10, Name=@"newtask", DataFormat = DataFormat.Default)]
		public List<task_item_info> newtask
		{
			get { return _newtask; }
		}

		/// <summary>
		/// A second itemdata list, kept apart from itemvect at tag 6. Both use the same element
		/// type, so only the tag number distinguishes their entries on the wire.
		/// </summary>
		[ProtoMember(11, Name=@"lvlupaward", DataFormat = DataFormat.Default)]
		public List<itemdata> lvlupaward
		{
			get { return _lvlupaward; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
