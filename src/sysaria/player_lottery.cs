/*
 * Defines the protobuf-net wire contracts for lottery view initialisation, lottery purchase, and
 * player_vip_buy_goldbydiamond_req. player_init_lottery_view_resp carries a list of
 * player_init_lottery_view_item records. player_lottery_buy_resp returns ret, four separate
 * itemdata lists and several counters. Each top-level message presets a wind_msgid at tag 1 to its
 * own constant; the item record has none because it appears only nested. protobuf-net does all
 * encoding from the attributes, so changing a tag number or an IsRequired flag changes the format
 * the peer must match.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace sysaria
{
    using DataFormat = global::ProtoBuf.DataFormat;
	[Serializable, ProtoContract(Name = @"player_init_lottery_view_req")]
	public class player_init_lottery_view_req : IExtensible
	{
		private uint _playerid;
		private IExtension extensionObject;
		/// <summary>
		/// Must match the DefaultValue on msgid. protobuf-net leaves msgid off the wire while it
		/// equals this constant, and a decoder gets it back only from this initialiser.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_LOTTERY_VIEW_REQ;

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_LOTTERY_VIEW_REQ)]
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
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Nested record with four required uints and no msgid. Each entry is always written in full,
	/// so an all-zero entry still has an eight-byte body: four key bytes plus four zero values.
	/// </summary>
	[Serializable, ProtoContract(Name = @"player_init_lottery_view_item")]
	public class player_init_lottery_view_item : IExtensible
	{
		private uint _lotteryid;
		private uint _todfrees;
		private uint _cdtime;
		private uint _lottimes;
		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = true, Name=@"lotteryid", DataFormat = DataFormat.TwosComplement)]
		public uint lotteryid
		{
			get { return _lotteryid; }
			set { _lotteryid = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"todfrees", DataFormat = DataFormat.TwosComplement)]
		public uint todfrees
		{
			get { return _todfrees; }
			set { _todfrees = value; }
		}

		[ProtoMember(3, IsRequired = true, Name=@"cdtime", DataFormat = DataFormat.TwosComplement)]
		public uint cdtime
		{
			get { return _cdtime; }
			set { _cdtime = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"lottimes", DataFormat = DataFormat.TwosComplement)]
		public uint lottimes
		{
			get { return _lottimes; }
			set { _lottimes = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"player_init_lottery_view_resp")]
	public class player_init_lottery_view_resp : IExtensible
	{
		private IExtension extensionObject;
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_LOTTERY_VIEW_RESP;
		/// <summary>
		/// Readonly and never null. With msgid at its preset value and an empty initvect, the whole
		/// response encodes to zero bytes, and decoding those bytes restores the same state.
		/// </summary>
		private readonly List<player_init_lottery_view_item> _initvect = new List<player_init_lottery_view_item>();

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_INIT_LOTTERY_VIEW_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}

		[ProtoMember(2, Name=@"initvect", DataFormat = DataFormat.Default)]
		public List<player_init_lottery_view_item> initvect
		{
			get { return _initvect; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"player_lottery_buy_req")]
	public class player_lottery_buy_req : IExtensible
	{
		private uint _playerid;
		private uint _lotteryid;
		/// <summary>
		/// Nothing in this class bounds times. Any uint up to 4294967295 encodes, taking up to five
		/// varint bytes.
		/// </summary>
		private uint _times;
		private IExtension extensionObject;
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_LOTTERY_BUY_REQ;

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_LOTTERY_BUY_REQ)]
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

		[ProtoMember(3, IsRequired = true, Name=@"lotteryid", DataFormat = DataFormat.TwosComplement)]
		public uint lotteryid
		{
			get { return _lotteryid; }
			set { _lotteryid = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"times", DataFormat = DataFormat.TwosComplement)]
		public uint times
		{
			get { return _times; }
			set { _times = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"player_lottery_buy_resp")]
	public class player_lottery_buy_resp : IExtensible
	{
		/// <summary>
		/// Only ret and lottimes are required here. lotteryid, cdtime and freestod are optional
		/// with default 0, so any of them at 0 is left off the wire and decodes back as 0.
		/// </summary>
		private uint _ret;
		private uint _lotteryid;
		private uint _cdtime;
		private uint _freestod;
		private uint _lottimes;
		private IExtension extensionObject;
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_LOTTERY_BUY_RESP;
		/// <summary>
		/// Four independent itemdata lists at tags 5 to 8. Each is readonly, never null and written
		/// as repeated length-delimited entries, so empty lists add no bytes. Because all four
		/// share one element type, only the tag number tells their entries apart.
		/// </summary>
		private readonly List<itemdata> _awardvect = new List<itemdata>();
		private readonly List<itemdata> _costvect = new List<itemdata>();
		private readonly List<itemdata> _collectvect = new List<itemdata>();
		private readonly List<itemdata> _packvect = new List<itemdata>();

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_LOTTERY_BUY_RESP)]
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

		[ProtoMember(3, IsRequired = false, Name=@"lotteryid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint lotteryid
		{
			get { return _lotteryid; }
			set { _lotteryid = value; }
		}

		[ProtoMember(4, IsRequired = false, Name=@"cdtime", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint cdtime
		{
			get { return _cdtime; }
			set { _cdtime = value; }
		}

		[ProtoMember(5, Name=@"awardvect", DataFormat = DataFormat.Default)]
		public List<itemdata> awardvect
		{
			get { return _awardvect; }
		}

		[ProtoMember(6, Name=@"costvect", DataFormat = DataFormat.Default)]
		public List<itemdata> costvect
		{
			get { return _costvect; }
		}

		[ProtoMember(7, Name=@"collectvect", DataFormat = DataFormat.Default)]
		public List<itemdata> collectvect
		{
			get { return _collectvect; }
		}

		[ProtoMember(8, Name=@"packvect", DataFormat = DataFormat.Default)]
		public List<itemdata> packvect
		{
			get { return _packvect; }
		}

		/// <summary>
		/// protobuf-net writes members in tag order, so this tag 9 value goes out after the lists
		/// and before lottimes at tag 10, wherever the members are declared.
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name=@"freestod", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint freestod
		{
			get { return _freestod; }
			set { _freestod = value; }
		}

		/// <summary>
		/// Required, so a lottimes of 0 is still written as key byte 0x50 then 0x00.
		/// </summary>
		[ProtoMember(10, IsRequired = true, Name=@"lottimes", DataFormat = DataFormat.TwosComplement)]
		public uint lottimes
		{
			get { return _lottimes; }
			set { _lottimes = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Tag 3 here carries times, while in player_lottery_buy_req tag 3 is lotteryid. Decoding one
	/// message as the other therefore misreads values without any error, and the differing msgid
	/// constant is what separates them.
	/// </summary>
	[Serializable, ProtoContract(Name = @"player_vip_buy_goldbydiamond_req")]
	public class player_vip_buy_goldbydiamond_req : IExtensible
	{
		private uint _playerid;
		private uint _times;
		private IExtension extensionObject;
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_BUY_GOLDBYDIAMOND_REQ;

		[ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_BUY_GOLDBYDIAMOND_REQ)]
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

		[ProtoMember(3, IsRequired = true, Name=@"times", DataFormat = DataFormat.TwosComplement)]
		public uint times
		{
			get { return _times; }
			set { _times = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
