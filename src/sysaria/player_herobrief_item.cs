/*
 * Describes one hero entry as a protobuf-net message; it is the element type of the enemy list in
 * player_arena_start_challenge_resp. Tags 1 to 4 are required numbers. Tags 5 to 8 and 13 are
 * repeated lists of player_detailinfo_idlevel_item. Tags 9 to 12 are optional pet numbers that are
 * omitted when zero. Unlike the top-level messages here, it carries no msgid field.
 */
namespace sysaria
{
  using ProtoBuf;
  [global::ProtoBuf.ProtoContract(Name = @"player_herobrief_item")]
  [global::System.Serializable]
  public class player_herobrief_item : global::ProtoBuf.IExtensible
  {
    public player_herobrief_item() {}
    
    /// <summary>
    /// Tags start at 1 here because no msgid field occupies it. heroid, level, rank and star are
    /// all required and written even when 0.
    /// </summary>
    private uint _heroid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }
    private uint _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    private uint _rank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private uint _star;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint star
    {
      get { return _star; }
      set { _star = value; }
    }
    /// <summary>
    /// ipvect, weaponvect, widgetvect, skillvect and peteqvect all share the element type
    /// player_detailinfo_idlevel_item and differ on the wire only by their tags 5, 6, 7, 8 and 13.
    /// Each list is created with the object, is readonly, and is filled in place by the
    /// deserializer.
    /// </summary>
    private readonly global::System.Collections.Generic.List<player_detailinfo_idlevel_item> _ipvect = new global::System.Collections.Generic.List<player_detailinfo_idlevel_item>();
    [global::ProtoBuf.ProtoMember(5, Name=@"ipvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<player_detailinfo_idlevel_item> ipvect
    {
      get { return _ipvect; }
    }
  
    private readonly global::System.Collections.Generic.List<player_detailinfo_idlevel_item> _weaponvect = new global::System.Collections.Generic.List<player_detailinfo_idlevel_item>();
    [global::ProtoBuf.ProtoMember(6, Name=@"weaponvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<player_detailinfo_idlevel_item> weaponvect
    {
      get { return _weaponvect; }
    }
  
    private readonly global::System.Collections.Generic.List<player_detailinfo_idlevel_item> _widgetvect = new global::System.Collections.Generic.List<player_detailinfo_idlevel_item>();
    [global::ProtoBuf.ProtoMember(7, Name=@"widgetvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<player_detailinfo_idlevel_item> widgetvect
    {
      get { return _widgetvect; }
    }
  
    private readonly global::System.Collections.Generic.List<player_detailinfo_idlevel_item> _skillvect = new global::System.Collections.Generic.List<player_detailinfo_idlevel_item>();
    [global::ProtoBuf.ProtoMember(8, Name=@"skillvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<player_detailinfo_idlevel_item> skillvect
    {
      get { return _skillvect; }
    }
  
    /// <summary>
    /// Optional with a default of 0. petid, petlevel, petrank and petstar are all skipped when 0,
    /// so a hero with no pet values adds no bytes for tags 9 to 12, and a reader sees 0 for each.
    /// </summary>
    private uint _petid;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"petid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint petid
    {
      get { return _petid; }
      set { _petid = value; }
    }
    private uint _petlevel;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"petlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint petlevel
    {
      get { return _petlevel; }
      set { _petlevel = value; }
    }
    private uint _petrank;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"petrank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint petrank
    {
      get { return _petrank; }
      set { _petrank = value; }
    }
    private uint _petstar;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"petstar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint petstar
    {
      get { return _petstar; }
      set { _petstar = value; }
    }
    /// <summary>
    /// Placed after the pet numbers with tag 13, so tags in this class run from 1 to 13 without
    /// gaps.
    /// </summary>
    private readonly global::System.Collections.Generic.List<player_detailinfo_idlevel_item> _peteqvect = new global::System.Collections.Generic.List<player_detailinfo_idlevel_item>();
    [global::ProtoBuf.ProtoMember(13, Name=@"peteqvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<player_detailinfo_idlevel_item> peteqvect
    {
      get { return _peteqvect; }
    }
  
    /// <summary>
    /// Keeps undeclared tags when a hero entry is read, so they are written back if the same object
    /// is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
