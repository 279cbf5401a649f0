/*
 * Defines a protobuf-net request whose only data is a required playerid beside a fixed msgid. A
 * default instance is complete once playerid is set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_vip_clear_arena_challenge_times_req")]
    public class player_vip_clear_arena_challenge_times_req : global::ProtoBuf.IExtensible
    {

        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_ARENA_CHALLENGE_TIMES_REQ;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_VIP_CLEAR_ARENA_CHALLENGE_TIMES_REQ)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //playerid
        private uint _playerid;
        /// <summary>
        /// Field number 2 must match what the reader of this message expects, because protobuf
        /// matches fields by number, not by the name playerid.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds wire fields this class does not declare. Extensible.GetExtensionObject creates the
        /// store lazily.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
