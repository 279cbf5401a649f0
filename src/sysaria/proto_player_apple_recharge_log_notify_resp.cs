/*
 * Defines a protobuf-net notify message whose only data is a repeated applerechlogvect. It also
 * defines the entry type, player_apple_recharge_log_item, in which each entry is a required pair
 * of signed ints, csvrechid and endtime. Entries have no msgid of their own and travel only inside
 * the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_apple_recharge_log_item")]
    public class player_apple_recharge_log_item : global::ProtoBuf.IExtensible
    {
        //csvrechid
        private int _csvrechid;
        /// <summary>
        /// Unlike the uint fields in the other messages, csvrechid is a signed int under
        /// TwosComplement. A value of -1 is sign-extended and takes ten bytes, while 1 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"csvrechid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int csvrechid
        {
            get { return _csvrechid; }
            set { _csvrechid = value; }
        }
        //endtime
        private int _endtime;
        /// <summary>
        /// endtime is also an int, so its range stops at 2147483647. Because it is required, it is
        /// written even at zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_apple_recharge_log_notify_resp")]
    public class player_apple_recharge_log_notify_resp : global::ProtoBuf.IExtensible
    {
        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_APPLE_RECHARGE_LOG_NOTIFY_RESP;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_APPLE_RECHARGE_LOG_NOTIFY_RESP)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //applerechlogvect
        private readonly List<player_apple_recharge_log_item> _applerechlogvect = new List<player_apple_recharge_log_item>();
        /// <summary>
        /// Entries are written as repeated field 2 records in list order and are appended to this
        /// same list on decode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"applerechlogvect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<player_apple_recharge_log_item> applerechlogvect
        {
            get { return _applerechlogvect; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// A lazily created store for any fields on the wire beyond numbers 1 and 2.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
