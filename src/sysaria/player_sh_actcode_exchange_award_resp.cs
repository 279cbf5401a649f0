/*
 * Describes the protocol buffer response for an actcode exchange award. It has a msgid that
 * defaults to the award response id, a required ret and a repeated list of itemdata in awardvect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace sysaria
{
    using DataFormat = global::ProtoBuf.DataFormat;
    [ProtoContract(Name = @"player_sh_actcode_exchange_award_resp")]
    [System.Serializable]
    public class player_sh_actcode_exchange_award_resp : IExtensible
    {
        /// <summary>
        /// The list is created once and exposed read-only. The serializer fills this same instance
        /// when reading, and an empty list adds nothing to the message.
        /// </summary>
        private readonly List<itemdata> _awardvect = new List<itemdata>();
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_SH_ACTCODE_EXCHANGE_AWARD_RESP;
        private uint _ret;
        private IExtension extensionObject;

        public player_sh_actcode_exchange_award_resp()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_SH_ACTCODE_EXCHANGE_AWARD_RESP)]
        [ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = DataFormat.TwosComplement)]
        public wind_msgid msgid
        {
            get
            {
                return this._msgid;
            }
            set
            {
                this._msgid = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public uint ret
        {
            get
            {
                return this._ret;
            }
            set
            {
                this._ret = value;
            }
        }

        /// <summary>
        /// Field 3 is repeated: each itemdata is written as its own tag 3 entry, in list order.
        /// </summary>
        [ProtoMember(3, Name = @"awardvect", DataFormat = DataFormat.Default)]
        public List<itemdata> awardvect
        {
            get
            {
                return this._awardvect;
            }
        }
    }
}
