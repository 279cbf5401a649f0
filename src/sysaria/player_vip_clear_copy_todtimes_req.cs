/*
 * Defines a protobuf-net request carrying two required uints, playerid and copyid, under a fixed
 * msgid. player_vip_clear_copy_todtimes_resp carries copyid under a different field number.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_vip_clear_copy_todtimes_req")]
    public class player_vip_clear_copy_todtimes_req : global::ProtoBuf.IExtensible
    {

        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_COPY_TODTIMES_REQ;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_COPY_TODTIMES_REQ)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //playerid
        private uint _playerid;
        /// <summary>
        /// playerid is required and uses TwosComplement, so it is always written as a varint. A
        /// value of 0 costs one tag byte and one value byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        //copyid
        private uint _copyid;
        /// <summary>
        /// copyid is field 3 here but field 4 in the response, so the two messages cannot be
        /// decoded as each other even where the names match.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint copyid
        {
            get { return _copyid; }
            set { _copyid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
