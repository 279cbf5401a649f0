/*
 * Defines a protobuf-net request message with a fixed msgid, a playerid and four required strings:
 * tranid, receiptbase64, origintranid and product_id. player_ios_recharge_resp declares the same
 * four string names under the same field numbers, 3 to 6, as optional fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_ios_recharge_req")]
    public class player_ios_recharge_req : global::ProtoBuf.IExtensible
    {

        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_IOS_RECHARGE_REQ;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_IOS_RECHARGE_REQ)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //playerid
        private uint _playerid;
        /// <summary>
        /// Because playerid is required, it is written even when it is zero. As a uint under
        /// TwosComplement it becomes a plain varint: one byte for values up to 127, and two bytes
        /// for a value such as 300.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        //tranid
        private string _tranid;
        /// <summary>
        /// These strings have no initializer or DefaultValue, unlike those in the response. Each
        /// one is null on a fresh instance until the caller assigns it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tranid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string tranid
        {
            get { return _tranid; }
            set { _tranid = value; }
        }
        //receiptbase64
        private string _receiptbase64;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"receiptbase64", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string receiptbase64
        {
            get { return _receiptbase64; }
            set { _receiptbase64 = value; }
        }
        //origintranid
        private string _origintranid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"origintranid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string origintranid
        {
            get { return _origintranid; }
            set { _origintranid = value; }
        }
        //product_id
        private string _product_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string product_id
        {
            get { return _product_id; }
            set { _product_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps fields read from the wire that this class does not declare, so they can be written
        /// back out. Extensible.GetExtensionObject creates the store only when createIfMissing is
        /// true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
