/*
 * Defines a protobuf-net message that carries a msgid plus two repeated lists, one of
 * getallhero_item entries and one of user_pet_info_item entries, and no other data fields. Senders
 * fill the lists through their getters, and the serializer fills them on the receiving side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using sysaria;

namespace sysaria
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"player_add_wp_wd_pet_hero_notify")]
    public class player_add_wp_wd_pet_hero_notify : global::ProtoBuf.IExtensible
    {

        //msgid
        private wind_msgid _msgid = wind_msgid.GAME_MSGID_CLIENT_PLAYER_ADD_WP_WD_PET_HERO_NOTIFY;
        /// <summary>
        /// The field initializer and DefaultValue match, so an unchanged msgid is left off the
        /// wire, and the reader's own initializer restores it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(wind_msgid.GAME_MSGID_CLIENT_PLAYER_ADD_WP_WD_PET_HERO_NOTIFY)]
        public wind_msgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }
        //herovect
        private readonly List<getallhero_item> _herovect = new List<getallhero_item>();
        /// <summary>
        /// The list has a getter but no setter, so protobuf-net adds decoded entries to this same
        /// instance. An empty list writes nothing for field 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"herovect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<getallhero_item> herovect
        {
            get { return _herovect; }
        }
  
        //petitem
        private readonly List<user_pet_info_item> _petitem = new List<user_pet_info_item>();
        [global::ProtoBuf.ProtoMember(3, Name=@"petitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<user_pet_info_item> petitem
        {
            get { return _petitem; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
