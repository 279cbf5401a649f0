/*
 * Defines one protobuf-net list entry, with no msgid, holding three required values: goldadd and
 * diamondcost as uints, and crittimes as a float. player_vip_buy_goldbydiamond_resp carries these
 * entries in its buyvect.
 */
using System;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_vip_buygoldbydiamond_item")]
    public class player_vip_buygoldbydiamond_item : global::ProtoBuf.IExtensible
    {

        //goldadd
        private uint _goldadd;
        /// <summary>
        /// goldadd and diamondcost are required, so they are written even at zero, and every entry
        /// carries all three fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"goldadd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint goldadd
        {
            get { return _goldadd; }
            set { _goldadd = value; }
        }
        //diamondcost
        private uint _diamondcost;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"diamondcost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint diamondcost
        {
            get { return _diamondcost; }
            set { _diamondcost = value; }
        }
        //crittimes
        private float _crittimes;
        /// <summary>
        /// FixedSize stores crittimes as four bytes in IEEE single-precision format whatever its
        /// value, so 1.5 and 0 take the same space.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"crittimes", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float crittimes
        {
            get { return _crittimes; }
            set { _crittimes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
