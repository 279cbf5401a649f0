/*
 * Defines the protobuf-net response to player_vip_clear_arena_challenge_times_req. It has a
 * required ret under a fixed msgid, then three optional uint counts, todtimes, diamondcost and
 * arenatimes, each of which falls back to zero. A reply whose three counts are zero and whose
 * msgid is unchanged puts only ret on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_vip_clear_arena_challenge_times_resp")]
    public class player_vip_clear_arena_challenge_times_resp : global::ProtoBuf.IExtensible
    {

        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_ARENA_CHALLENGE_TIMES_RESP;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_ARENA_CHALLENGE_TIMES_RESP)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //ret
        private uint _ret;
        /// <summary>
        /// ret is required, so it is sent even at zero, and it is the one field a reader can rely
        /// on being present.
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
        /// A member still at its default value is skipped. For example, todtimes 3 writes two
        /// bytes, and todtimes 0 writes none.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"todtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint todtimes
        {
            get { return _todtimes; }
            set { _todtimes = value; }
        }
        //diamondcost
        private uint _diamondcost;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"diamondcost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint diamondcost
        {
            get { return _diamondcost; }
            set { _diamondcost = value; }
        }
        //arenatimes
        private uint _arenatimes;
        /// <summary>
        /// arenatimes is field 5, while fields 3 and 4 hold todtimes and diamondcost. Renumbering
        /// any of them breaks readers that use the old numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"arenatimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint arenatimes
        {
            get { return _arenatimes; }
            set { _arenatimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
