/*
 * Defines the protobuf-net response to player_ios_recharge_req. It has a fixed msgid, a required
 * ret code, the four request strings as optional fields, and five optional uint counters: moneyid,
 * entime, vip, viptotal and diamondtotal. Apart from msgid, each optional member defaults to an
 * empty string or zero and is left off the wire at that value, so a reply that carries only ret
 * stays small.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_ios_recharge_resp")]
    public class player_ios_recharge_resp : global::ProtoBuf.IExtensible
    {

        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_IOS_RECHARGE_RESP;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_IOS_RECHARGE_RESP)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //ret
        private uint _ret;
        /// <summary>
        /// After msgid, ret is the only field with no default. A reader can count on finding it
        /// even in the shortest reply, and a ret of zero is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        //tranid
        private string _tranid = string.Empty;
        /// <summary>
        /// The string.Empty initializer matches DefaultValue(""), so an empty tranid is not
        /// written, and a missing one reads back as empty rather than null. Fields 4 to 6 follow
        /// the same rule.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tranid", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string tranid
        {
            get { return _tranid; }
            set { _tranid = value; }
        }
        //receiptbase64
        private string _receiptbase64 = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"receiptbase64", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string receiptbase64
        {
            get { return _receiptbase64; }
            set { _receiptbase64 = value; }
        }
        //origintranid
        private string _origintranid = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"origintranid", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string origintranid
        {
            get { return _origintranid; }
            set { _origintranid = value; }
        }
        //product_id
        private string _product_id = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string product_id
        {
            get { return _product_id; }
            set { _product_id = value; }
        }
        //moneyid
        private uint _moneyid;
        /// <summary>
        /// Zero is this field's default, so moneyid 0 is left out of the message. moneyid 5 costs
        /// two bytes: one for the tag and one for the varint. Fields 8 to 11 follow the same rule.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"moneyid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint moneyid
        {
            get { return _moneyid; }
            set { _moneyid = value; }
        }
        //entime
        private uint _entime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"entime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint entime
        {
            get { return _entime; }
            set { _entime = value; }
        }
        //vip
        private uint _vip;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint vip
        {
            get { return _vip; }
            set { _vip = value; }
        }
        //viptotal
        private uint _viptotal;
        /// <summary>
        /// viptotal and diamondtotal are fields separate from vip. A reader sees whichever ones
        /// were set and zero for the rest, and nothing in this class ties their values to one
        /// another.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"viptotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint viptotal
        {
            get { return _viptotal; }
            set { _viptotal = value; }
        }
        //diamondtotal
        private uint _diamondtotal;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"diamondtotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(typeof(uint), "0")]
        public uint diamondtotal
        {
            get { return _diamondtotal; }
            set { _diamondtotal = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Uses the same extension hook as the request, so any fields on the wire beyond numbers 1
        /// to 11 survive when this object is decoded and encoded again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
