/*
 * Defines a protobuf-net request that sends a playerid and an activecode string under a fixed
 * msgid. Both data fields are required, and the message has no lists or optional members.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_sh_actcode_exchange_award_req")]
    public class player_sh_actcode_exchange_award_req : global::ProtoBuf.IExtensible
    {

        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_SH_ACTCODE_EXCHANGE_AWARD_REQ;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_SH_ACTCODE_EXCHANGE_AWARD_REQ)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //playerid
        private uint _playerid;
        /// <summary>
        /// playerid is required, so it is written on every serialize, including the value zero,
        /// which an optional uint with default 0 would drop.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        //activecode
        private string _activecode;
        /// <summary>
        /// activecode has no initializer, so it is null on a new instance until the caller assigns
        /// it. Response strings, by contrast, start as empty strings.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"activecode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string activecode
        {
            get { return _activecode; }
            set { _activecode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
