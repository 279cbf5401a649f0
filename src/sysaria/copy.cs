/*
 * Defines protobuf-net message contracts for copy runs. They cover listing cleared copies with
 * per-star best scores and per-copy top records, fetching the top records alone, the result of
 * finishing a run, reporting a failed run, sweeping a copy several times, and a pause request.
 * Requests carry playerid and copy identifiers as required fields. Three of the four responses
 * report a required ret, alongside lists of nested items or itemdata awards. Nesting runs from
 * responses down through item classes, such as passcopy_item to passcopy_star_item and
 * sweeping_intdung_times_item to itemdata. Tag 1 of every message holds its own wind_msgid and is
 * omitted while unchanged.
 */
namespace sysaria
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"passcopy_list_req")]
	public partial class passcopy_list_req : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net creates each message through its parameterless constructor before reading,
		/// so the preset msgid and the empty lists exist even when the stream is empty.
		/// </summary>
		public passcopy_list_req() {}
		
		/// <summary>
		/// With the matching DefaultValue, tag 1 is written only when this id has been changed; a
		/// reader gets the same id back from the initializer.
		/// </summary>
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PASSCOPY_LIST_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PASSCOPY_LIST_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		private uint _playerid;
		/// <summary>
		/// Required: written even when 0, so the request always carries a playerid field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The best score reached at one star difficulty of a copy.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"passcopy_star_item")]
	public partial class passcopy_star_item : global::ProtoBuf.IExtensible
	{
		public passcopy_star_item() {}
		
		/// <summary>
		/// Both star and score are required, so an entry with score 0 is still sent in full; for
		/// star 3 and score 0 that is four bytes: two key bytes and two one-byte varints.
		/// </summary>
		private uint _star;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint star
		{
			get { return _star; }
			set { _star = value; }
		}
		private uint _score;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint score
		{
			get { return _score; }
			set { _score = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A cleared copy: today's runs, VIP resets and the score per star.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"passcopy_item")]
	public partial class passcopy_item : global::ProtoBuf.IExtensible
	{
		public passcopy_item() {}
		
		/// <summary>
		/// copyid is the only identifier in an entry, and nothing here prevents a list from holding
		/// two entries with the same copyid.
		/// </summary>
		private uint _copyid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint copyid
		{
			get { return _copyid; }
			set { _copyid = value; }
		}
		/// <summary>
		/// dailycount and vipclears are required like copyid, so an entry with both counts at 0
		/// still sends them rather than omitting them.
		/// </summary>
		private uint _dailycount;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dailycount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint dailycount
		{
			get { return _dailycount; }
			set { _dailycount = value; }
		}
		private uint _vipclears;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"vipclears", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint vipclears
		{
			get { return _vipclears; }
			set { _vipclears = value; }
		}
		/// <summary>
		/// Repeated at tag 4 and kept in wire order. Nothing here checks for duplicate or absent
		/// star values, and list position is not tied to the star value by this class, so finding a
		/// star means scanning the entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<passcopy_star_item> _startvect = new global::System.Collections.Generic.List<passcopy_star_item>();
		[global::ProtoBuf.ProtoMember(4, Name=@"startvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<passcopy_star_item> startvect
		{
			get { return _startvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The best player of a copy.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"bestcopymax_item")]
	public partial class bestcopymax_item : global::ProtoBuf.IExtensible
	{
		public bestcopymax_item() {}
		
		private uint _copyid;
		/// <summary>
		/// A record keys on copyid alone, with no star field, unlike passcopy_star_item.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint copyid
		{
			get { return _copyid; }
			set { _copyid = value; }
		}
		/// <summary>
		/// Only nick is optional in a record; it is skipped while empty, while headimg, headframe
		/// and score are sent even when 0.
		/// </summary>
		private string _nick = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nick", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		private uint _headimg;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"headimg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint headimg
		{
			get { return _headimg; }
			set { _headimg = value; }
		}
		private uint _headframe;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"headframe", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint headframe
		{
			get { return _headframe; }
			set { _headframe = value; }
		}
		private uint _score;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint score
		{
			get { return _score; }
			set { _score = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"passcopy_list_resp")]
	public partial class passcopy_list_resp : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike the other three responses here, this one has no ret field. With msgid at its
		/// initial value and both lists empty, it serializes to zero bytes.
		/// </summary>
		public passcopy_list_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PASSCOPY_LIST_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PASSCOPY_LIST_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// The two lists are separate repeated fields with their own tags; this message does not
		/// link their entries, and both element types carry a copyid.
		/// </summary>
		private readonly global::System.Collections.Generic.List<passcopy_item> _passcopyvect = new global::System.Collections.Generic.List<passcopy_item>();
		[global::ProtoBuf.ProtoMember(2, Name=@"passcopyvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<passcopy_item> passcopyvect
		{
			get { return _passcopyvect; }
		}
		/// <summary>
		/// Uses the same bestcopymax_item element as best_copy_pass_list_resp, so both responses
		/// decode records the same way.
		/// </summary>
		private readonly global::System.Collections.Generic.List<bestcopymax_item> _bestpassrecvect = new global::System.Collections.Generic.List<bestcopymax_item>();
		[global::ProtoBuf.ProtoMember(3, Name=@"bestpassrecvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<bestcopymax_item> bestpassrecvect
		{
			get { return _bestpassrecvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"best_copy_pass_list_req")]
	public partial class best_copy_pass_list_req : global::ProtoBuf.IExtensible
	{
		public best_copy_pass_list_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_BEST_COPY_PASS_LIST_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_BEST_COPY_PASS_LIST_REQ)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Carries only the player, with the same tags 1 and 2 as passcopy_list_req. While msgid
		/// keeps its initial value it is not written, so both requests for the same playerid
		/// serialize to identical bytes, and the bytes alone cannot tell them apart.
		/// </summary>
		private uint _playerid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint playerid
		{
			get { return _playerid; }
			set { _playerid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"best_copy_pass_list_resp")]
	public partial class best_copy_pass_list_resp : global::ProtoBuf.IExtensible
	{
		public best_copy_pass_list_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_BEST_COPY_PASS_LIST_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_BEST_COPY_PASS_LIST_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required, so ret is written even when 0; it is the only scalar the response carries
		/// beside msgid, and the record list may be empty.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Read-only repeated field: records are appended in wire order, and an empty list puts
		/// nothing on the wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<bestcopymax_item> _bestpassrecvect = new global::System.Collections.Generic.List<bestcopymax_item>();
		[global::ProtoBuf.ProtoMember(3, Name=@"bestpassrecvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<bestcopymax_item> bestpassrecvect
		{
			get { return _bestpassrecvect; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"end_intdung_resp")]
	public partial class end_intdung_resp : global::ProtoBuf.IExtensible
	{
		public end_intdung_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_END_INTDUNG_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_END_INTDUNG_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// ret is the one required field; every later scalar is optional.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// With zero defaults, a response that carries only ret reads back with copyid, copystar,
		/// score, level, exp and addexp all 0, exactly as if each had been sent as 0.
		/// </summary>
		private uint _copyid = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint copyid
		{
			get { return _copyid; }
			set { _copyid = value; }
		}
		private uint _copystar = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"copystar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint copystar
		{
			get { return _copystar; }
			set { _copystar = value; }
		}
		private uint _score = default(uint);
		/// <summary>
		/// Uses the same one-varint encoding as passcopy_star_item's score, but here the field is
		/// optional and omitted at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint score
		{
			get { return _score; }
			set { _score = value; }
		}
		private uint _level = default(uint);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private uint _exp = default(uint);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// exp and addexp are independent fields; the message does not derive one from the other,
		/// so a reader takes each value as sent.
		/// </summary>
		private uint _addexp = default(uint);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"addexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint addexp
		{
			get { return _addexp; }
			set { _addexp = value; }
		}
		/// <summary>
		/// itemaward and lvlupaward share the itemdata element type but use tags 9 and 10, so
		/// entries are kept apart only by tag; both start empty and stay empty if the stream has
		/// none.
		/// </summary>
		private readonly global::System.Collections.Generic.List<itemdata> _itemaward = new global::System.Collections.Generic.List<itemdata>();
		[global::ProtoBuf.ProtoMember(9, Name=@"itemaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<itemdata> itemaward
		{
			get { return _itemaward; }
		}
		private readonly global::System.Collections.Generic.List<itemdata> _lvlupaward = new global::System.Collections.Generic.List<itemdata>();
		[global::ProtoBuf.ProtoMember(10, Name=@"lvlupaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<itemdata> lvlupaward
		{
			get { return _lvlupaward; }
		}
		/// <summary>
		/// Tags this class does not declare are stored here by protobuf-net, created on first need,
		/// and written back on the next serialize instead of being dropped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_failed_pass_intdung_req")]
	public partial class player_failed_pass_intdung_req : global::ProtoBuf.IExtensible
	{
		public player_failed_pass_intdung_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_FAILED_PASS_INTDUNG_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_FAILED_PASS_INTDUNG_REQ)]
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
		/// Every field of this request is required, so copyid, copystar and spendtime are written
		/// even when 0.
		/// </summary>
		private uint _copyid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint copyid
		{
			get { return _copyid; }
			set { _copyid = value; }
		}
		private uint _copystar;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"copystar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint copystar
		{
			get { return _copystar; }
			set { _copystar = value; }
		}
		/// <summary>
		/// As a uint it holds 0 to 4294967295, so a duration cannot be negative; its unit is not
		/// fixed by this class.
		/// </summary>
		private uint _spendtime;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"spendtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint spendtime
		{
			get { return _spendtime; }
			set { _spendtime = value; }
		}
		/// <summary>
		/// A nested message at tag 6, written length-delimited with DataFormat.Default, with its
		/// field layout taken from game_proper_cacul_item. It starts null rather than with an
		/// instance, unlike the lists in the response types.
		/// </summary>
		private game_proper_cacul_item _gameopaccum;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"gameopaccum", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public game_proper_cacul_item gameopaccum
		{
			get { return _gameopaccum; }
			set { _gameopaccum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"sweeping_intdung_req")]
	public partial class sweeping_intdung_req : global::ProtoBuf.IExtensible
	{
		public sweeping_intdung_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_SWEEPING_INTDUNG_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_SWEEPING_INTDUNG_REQ)]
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
		private uint _copyid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint copyid
		{
			get { return _copyid; }
			set { _copyid = value; }
		}
		/// <summary>
		/// Names the copy and star pair with the same tag numbers 3 and 4 as the failed-run
		/// request.
		/// </summary>
		private uint _copystar;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"copystar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint copystar
		{
			get { return _copystar; }
			set { _copystar = value; }
		}
		/// <summary>
		/// Required count, written even when 0; this class sets no bound on it beyond the uint
		/// range.
		/// </summary>
		private uint _times;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint times
		{
			get { return _times; }
			set { _times = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The awards of one sweep run.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"sweeping_intdung_times_item")]
	public partial class sweeping_intdung_times_item : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Wraps one award list so a response can hold a list of lists: protobuf has no repeated
		/// field of repeated fields, so each inner list travels as one embedded message.
		/// </summary>
		public sweeping_intdung_times_item() {}
		
		/// <summary>
		/// Tag 1 repeated inside each element; awards are appended in wire order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<itemdata> _itemaward = new global::System.Collections.Generic.List<itemdata>();
		[global::ProtoBuf.ProtoMember(1, Name=@"itemaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<itemdata> itemaward
		{
			get { return _itemaward; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"sweeping_intdung_resp")]
	public partial class sweeping_intdung_resp : global::ProtoBuf.IExtensible
	{
		public sweeping_intdung_resp() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_SWEEPING_INTDUNG_RESP;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_SWEEPING_INTDUNG_RESP)]
		public wind_msgid msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		/// <summary>
		/// Required, so a ret of 0 is sent explicitly; the two award lists may both be empty
		/// alongside it.
		/// </summary>
		private uint _ret;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ret
		{
			get { return _ret; }
			set { _ret = value; }
		}
		/// <summary>
		/// Each element is one embedded message with its own awards. With three elements, the wire
		/// carries tag 3 three times, each followed by a length and that element's itemaward
		/// entries, and the elements come back in that order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<sweeping_intdung_times_item> _timesvect = new global::System.Collections.Generic.List<sweeping_intdung_times_item>();
		[global::ProtoBuf.ProtoMember(3, Name=@"timesvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<sweeping_intdung_times_item> timesvect
		{
			get { return _timesvect; }
		}
		/// <summary>
		/// A separate flat award list at tag 4, kept apart from the per-element lists in timesvect;
		/// an empty one writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<itemdata> _espitemaward = new global::System.Collections.Generic.List<itemdata>();
		[global::ProtoBuf.ProtoMember(4, Name=@"espitemaward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<itemdata> espitemaward
		{
			get { return _espitemaward; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_pause_intung_ulimit_req")]
	public partial class player_pause_intung_ulimit_req : global::ProtoBuf.IExtensible
	{
		public player_pause_intung_ulimit_req() {}
		
		private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_PAUSE_INTUNG_ULIMIT_REQ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_PAUSE_INTUNG_ULIMIT_REQ)]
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
		/// Only playerid and copyid are sent, both required; unlike the sweep and failed-run
		/// requests, no copystar goes with the copy.
		/// </summary>
		private uint _copyid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint copyid
		{
			get { return _copyid; }
			set { _copyid = value; }
		}
		/// <summary>
		/// As in the other messages, fields not declared here are kept in this extension object and
		/// written back out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
