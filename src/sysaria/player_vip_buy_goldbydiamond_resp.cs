/*
 * Defines a protobuf-net response with a required ret, a repeated buyvect of
 * player_vip_buygoldbydiamond_item entries, and three optional uint totals: todtimes, gold and
 * diamond. The list holds one entry per item the sender adds, so a reader learns how many entries
 * came back from buyvect.Count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_vip_buy_goldbydiamond_resp")]
    public class player_vip_buy_goldbydiamond_resp : global::ProtoBuf.IExtensible
    {

        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_BUY_GOLDBYDIAMOND_RESP;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_BUY_GOLDBYDIAMOND_RESP)]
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
        //buyvect
        private readonly List<player_vip_buygoldbydiamond_item> _buyvect = new List<player_vip_buygoldbydiamond_item>();
        /// <summary>
        /// Each entry is written as its own length-delimited field 3 record, in list order.
        /// Decoding appends the entries in the same order, so the list needs no setter.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"buyvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<player_vip_buygoldbydiamond_item> buyvect
        {
            get { return _buyvect; }
        }
  
        //todtimes
        private uint _todtimes;
        /// <summary>
        /// todtimes, gold and diamond default to zero and are left out when zero. A reader cannot
        /// tell a zero that was sent from a field that was not sent, because both read back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"todtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint todtimes
        {
            get { return _todtimes; }
            set { _todtimes = value; }
        }
        //gold
        private uint _gold;
        /// <summary>
        /// gold and diamond are uint, so they cannot carry negative amounts. Their range is 0 to
        /// 4294967295.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        //diamond
        private uint _diamond;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
