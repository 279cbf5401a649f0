/*
 * Defines a protobuf-net request and response pair, player_activity_finish_award_req and
 * player_activity_finish_award_resp, each under its own fixed msgid. The request sends a required
 * playerid, acttype and actsubtype. The response returns a required ret, the same two enum fields
 * at the same numbers 3 and 4, and a repeated awardvect of itemdata. Because acttype and
 * actsubtype keep matching field numbers, the pair can be read by number from either message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_activity_finish_award_req")]
    public class player_activity_finish_award_req : global::ProtoBuf.IExtensible
    {
        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVITY_FINISH_AWARD_REQ;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVITY_FINISH_AWARD_REQ)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //playerid
        private uint _playerid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        //acttype
        private player_activity_type _acttype;
        /// <summary>
        /// The enum is written as a varint of its underlying value through TwosComplement, so a
        /// negative value would take ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"acttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public player_activity_type acttype
        {
            get { return _acttype; }
            set { _acttype = value; }
        }
        //actsubtype
        private player_activity_subtype _actsubtype;
        /// <summary>
        /// actsubtype is required, so it is present in every serialized request, even when the enum
        /// holds its zero value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"actsubtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public player_activity_subtype actsubtype
        {
            get { return _actsubtype; }
            set { _actsubtype = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// The response uses the request's enum types, so a value sent in acttype can be echoed back
    /// unchanged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_activity_finish_award_resp")]
    public class player_activity_finish_award_resp : global::ProtoBuf.IExtensible
    {
        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVITY_FINISH_AWARD_RESP;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ACTIVITY_FINISH_AWARD_RESP)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //ret
        private uint _ret;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        //acttype
        private player_activity_type _acttype;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"acttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public player_activity_type acttype
        {
            get { return _acttype; }
            set { _acttype = value; }
        }
        //actsubtype
        private player_activity_subtype _actsubtype;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"actsubtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public player_activity_subtype actsubtype
        {
            get { return _actsubtype; }
            set { _actsubtype = value; }
        }
        //awardvect
        private readonly List<itemdata> _awardvect = new List<itemdata>();
        /// <summary>
        /// awardvect may be empty. With no entries, nothing is written for field 5, and a reader
        /// gets an empty list rather than null, because the readonly field is set at construction.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"awardvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<itemdata> awardvect
        {
            get { return _awardvect; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each class keeps its own extensionObject, so unknown fields from a request are not
        /// carried into a response built from it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
