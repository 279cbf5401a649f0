/*
 * Declares small protobuf-net records used inside other messages: item and resource id/count
 * pairs, weapons and widgets with a unique id, a config id and a level, pets with four equip slots
 * and an owning hero, and hero skills. Every field is a required uint encoded as a varint, so each
 * is written on every serialization, even when 0, and none can be negative. The records hold no
 * logic and share no state. The hero messages embed itemdata and user_hero_skill_itemdata as
 * length-prefixed nested entries of their lists.
 */
namespace sysaria
{
	/// <summary>
	/// An item id with a count, used for awards and costs.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"itemdata")]
	public partial class itemdata : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net creates instances through this constructor when decoding an itemdata nested
		/// in costitemvect or any other list of them.
		/// </summary>
		public itemdata() {}
		
		/// <summary>
		/// Field 1, required, so itemid 3 writes as 0x08 0x03.
		/// </summary>
		private uint _itemid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		/// <summary>
		/// Field 2, required. As a uint, a count tops out at 4294967295 and takes at most five
		/// varint bytes.
		/// </summary>
		private uint _itemnum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemnum
		{
			get { return _itemnum; }
			set { _itemnum = value; }
		}
		/// <summary>
		/// Keeps unknown fields of this nested record, so a list of itemdata that is read and sent
		/// again still carries them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A bank resource id (BankItemID) with its amount.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"res_item_data")]
	public partial class res_item_data : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Public parameterless constructor used by protobuf-net when decoding.
		/// </summary>
		public res_item_data() {}
		
		/// <summary>
		/// Required resource id at field 1.
		/// </summary>
		private uint _resid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"resid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint resid
		{
			get { return _resid; }
			set { _resid = value; }
		}
		/// <summary>
		/// Required amount at field 2, written even when 0.
		/// </summary>
		private uint _count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint count
		{
			get { return _count; }
			set { _count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A weapon: unique id, config id and level.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"weapon_item_data")]
	public partial class weapon_item_data : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// id and equipid are both required uints at fields 1 and 2. Only the field number tells
		/// them apart on the wire, so renumbering either breaks reading by any peer still using the
		/// old numbers.
		/// </summary>
		public weapon_item_data() {}
		
		private uint _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Required config id at field 2.
		/// </summary>
		private uint _equipid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"equipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint equipid
		{
			get { return _equipid; }
			set { _equipid = value; }
		}
		/// <summary>
		/// Required level at field 3.
		/// </summary>
		private uint _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A widget: unique id, config id and level.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"widget_item_data")]
	public partial class widget_item_data : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same shape as weapon_item_data, with widgetid in field 2.
		/// </summary>
		public widget_item_data() {}
		
		private uint _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Required config id at field 2.
		/// </summary>
		private uint _widgetid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"widgetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint widgetid
		{
			get { return _widgetid; }
			set { _widgetid = value; }
		}
		/// <summary>
		/// Required level at field 3.
		/// </summary>
		private uint _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A pet with its rank, star, level, four equip slots and the hero carrying it (0: none).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"user_pet_info_item")]
	public partial class user_pet_info_item : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Nine required fields, numbered 1 to 9 in declaration order. All nine are written on
		/// every serialization, so a pet takes at least 18 bytes (a one-byte tag and a one-byte
		/// value each) even when every value is 0.
		/// </summary>
		public user_pet_info_item() {}
		
		private uint _petid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"petid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint petid
		{
			get { return _petid; }
			set { _petid = value; }
		}
		/// <summary>
		/// Required rank at field 2.
		/// </summary>
		private uint _rank;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		/// <summary>
		/// Required star at field 3.
		/// </summary>
		private uint _star;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint star
		{
			get { return _star; }
			set { _star = value; }
		}
		/// <summary>
		/// Required level at field 4.
		/// </summary>
		private uint _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// suit_1 to suit_4 at fields 5 to 8 are four fixed slots rather than a repeated field, so
		/// each one is always present on the wire, even at 0.
		/// </summary>
		private uint _suit_1;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"suit_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint suit_1
		{
			get { return _suit_1; }
			set { _suit_1 = value; }
		}
		private uint _suit_2;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"suit_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint suit_2
		{
			get { return _suit_2; }
			set { _suit_2 = value; }
		}
		private uint _suit_3;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"suit_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint suit_3
		{
			get { return _suit_3; }
			set { _suit_3 = value; }
		}
		private uint _suit_4;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"suit_4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint suit_4
		{
			get { return _suit_4; }
			set { _suit_4 = value; }
		}
		/// <summary>
		/// Field 9, required, so 0 is sent explicitly rather than left out.
		/// </summary>
		private uint _heroid;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A hero's skill: unique id, owner hero, config skill id and level.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"user_hero_skill_itemdata")]
	public partial class user_hero_skill_itemdata : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Decoded on its own and as the entries of player_add_hero_skill_resp.addskillvect, where
		/// each arrives as a length-prefixed nested message.
		/// </summary>
		public user_hero_skill_itemdata() {}
		
		/// <summary>
		/// Required unique id at field 1.
		/// </summary>
		private uint _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Required owner hero id at field 2.
		/// </summary>
		private uint _heroid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		/// <summary>
		/// Required config skill id at field 3.
		/// </summary>
		private uint _skillid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint skillid
		{
			get { return _skillid; }
			set { _skillid = value; }
		}
		/// <summary>
		/// Required level at field 4, written even when 0.
		/// </summary>
		private uint _level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
