/*
 * Defines the protobuf-net response to player_vip_clear_copy_todtimes_req. It has a required ret
 * under a fixed msgid and three optional uints, todtimes, copyid and diamondcost, each defaulting
 * to zero. Because copyid is optional here, a reply that leaves it at 0 omits it, and the reader
 * sees 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_vip_clear_copy_todtimes_resp")]
    public class player_vip_clear_copy_todtimes_resp : global::ProtoBuf.IExtensible
    {

        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_COPY_TODTIMES_RESP;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_COPY_TODTIMES_RESP)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //ret
        private uint _ret;
        /// <summary>
        /// ret is required and is written even at zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        //todtimes
        private uint _todtimes;
        /// <summary>
        /// When todtimes is absent it decodes to 0, because the field initializer is zero and
        /// DefaultValue matches it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"todtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint todtimes
        {
            get { return _todtimes; }
            set { _todtimes = value; }
        }
        //copyid
        private uint _copyid;
        /// <summary>
        /// copyid is field 4 here and field 3 in the request. Its optional default of 0 means a
        /// copyid of 0 is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"copyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint copyid
        {
            get { return _copyid; }
            set { _copyid = value; }
        }
        //diamondcost
        private uint _diamondcost;
        /// <summary>
        /// diamondcost defaults to zero, so a reply that states no cost and a reply that states a
        /// cost of zero look the same to a reader.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"diamondcost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint diamondcost
        {
            get { return _diamondcost; }
            set { _diamondcost = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
