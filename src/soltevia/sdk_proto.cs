/*
 * Declares protocol buffer contracts for an SDK login and register exchange. Each request carries
 * accountid and pwd, and login also carries channelid. Each response returns ret with optional
 * errormsg, accountid and loginid. Every class puts its msgid at tag 1 with a default equal to its
 * field initializer, so a message that keeps its own id can leave it out on the wire and still
 * read back the same id. The attribute tags, not the property order, fix the wire layout, so the
 * other end depends on them staying as they are.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace soltevia
{
    using DataFormat = global::ProtoBuf.DataFormat;
    [ProtoContract(Name = @"sdk_sh_login_req")]
    [System.Serializable]
    public class sdk_sh_login_req : IExtensible
    {
        private string _accountid;
        private uint _channelid;
        private string _pwd;
        /// <summary>
        /// A new request already carries the login request id, so senders need not set it.
        /// </summary>
        private solteviamsgid _msgid = solteviamsgid.GAME_SDK_LOGIC_HCSH_LOGIN_REQ;
        public sdk_sh_login_req() { }

        /// <summary>
        /// Optional with a matching default: while msgid keeps this value the serializer may leave
        /// it out, and a reader that finds it absent keeps the initializer's id.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(solteviamsgid.GAME_SDK_LOGIC_HCSH_LOGIN_REQ)]
        public solteviamsgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }

        /// <summary>
        /// Required, so it is always written; the field has no initializer and starts null until
        /// assigned.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"accountid", DataFormat = DataFormat.Default)]
        public string accountid
        {
            get { return _accountid; }
            set { _accountid = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"pwd", DataFormat = DataFormat.Default)]
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }

        /// <summary>
        /// TwosComplement writes the uint as a plain varint.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"channelid", DataFormat = DataFormat.TwosComplement)]
        public uint channelid
        {
            get { return _channelid; }
            set { _channelid = value; }
        }
        /// <summary>
        /// Holds fields the contract does not know, so they survive a read and rewrite;
        /// GetExtensionObject creates it only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"sdk_sh_login_resp")]
    [System.Serializable]
    public class sdk_sh_login_resp : IExtensible
    {
        /// <summary>
        /// Strings start empty to match their DefaultValue(""), so an absent optional field reads
        /// back as empty rather than null.
        /// </summary>
        private string _accountid = string.Empty;
        private string _errormsg = string.Empty;
        private string _loginid = string.Empty;
        private uint _ret;
        private solteviamsgid _msgid = solteviamsgid.GAME_SDK_LOGIC_HCSH_LOGIN_RESP;
        public sdk_sh_login_resp() { }

        [ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(solteviamsgid.GAME_SDK_LOGIC_HCSH_LOGIN_RESP)]
        public solteviamsgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }

        /// <summary>
        /// Required, so it is always written, even when zero.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public uint ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"errormsg", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string errormsg
        {
            get { return _errormsg; }
            set { _errormsg = value; }
        }

        /// <summary>
        /// Optional here, unlike in the request, where accountid is required.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"accountid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string accountid
        {
            get { return _accountid; }
            set { _accountid = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"loginid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string loginid
        {
            get { return _loginid; }
            set { _loginid = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    [ProtoContract(Name = @"sdk_sh_register_req")]
    [System.Serializable]
    public class sdk_sh_register_req : IExtensible
    {
        private string _accountid;
        private string _pwd;
        /// <summary>
        /// Same layout as the login request without channelid, with the register request id as its
        /// default.
        /// </summary>
        private solteviamsgid _msgid = solteviamsgid.GAME_SDK_LOGIC_HCSH_REGISTER_REQ;
        public sdk_sh_register_req() { }

        [ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(solteviamsgid.GAME_SDK_LOGIC_HCSH_REGISTER_REQ)]
        public solteviamsgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"accountid", DataFormat = DataFormat.Default)]
        public string accountid
        {
            get { return _accountid; }
            set { _accountid = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"pwd", DataFormat = DataFormat.Default)]
        public string pwd
        {
            get { return _pwd; }
            set { _pwd = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = @"sdk_sh_register_resp")]
    [System.Serializable]
    public class sdk_sh_register_resp : IExtensible
    {
        /// <summary>
        /// Same fields and tags as the login response; only the default msgid differs.
        /// </summary>
        private string _accountid = string.Empty;
        private string _errormsg = string.Empty;
        private string _loginid = string.Empty;
        private uint _ret;
        private solteviamsgid _msgid = solteviamsgid.GAME_SDK_LOGIC_HCSH_REGISTER_RESP;
        public sdk_sh_register_resp() { }

        [ProtoMember(1, IsRequired = false, Name = @"msgid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(solteviamsgid.GAME_SDK_LOGIC_HCSH_REGISTER_RESP)]
        public solteviamsgid msgid
        {
            get { return _msgid; }
            set { _msgid = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public uint ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"errormsg", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string errormsg
        {
            get { return _errormsg; }
            set { _errormsg = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"accountid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string accountid
        {
            get { return _accountid; }
            set { _accountid = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"loginid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string loginid
        {
            get { return _loginid; }
            set { _loginid = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
