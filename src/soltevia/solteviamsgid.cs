/*
 * Message identifiers for SDK logic traffic, declared as a protobuf-net enum so each identifier
 * serializes under its schema name and value.
 */
namespace soltevia
{
    [global::ProtoBuf.ProtoContract(Name=@"solteviamsgid")]
    public enum solteviamsgid
    {
            
        /// <summary>
        /// The other members count up from this base.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"GAME_SDK_LOGIC_MSGID_BASE", Value=2000000)]
        GAME_SDK_LOGIC_MSGID_BASE = 2000000,
            
        /// <summary>
        /// Each request takes an odd value and its response the next even value, so 2000001 pairs
        /// with 2000002.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"GAME_SDK_LOGIC_HCSH_LOGIN_REQ", Value=2000001)]
        GAME_SDK_LOGIC_HCSH_LOGIN_REQ = 2000001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAME_SDK_LOGIC_HCSH_LOGIN_RESP", Value=2000002)]
        GAME_SDK_LOGIC_HCSH_LOGIN_RESP = 2000002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAME_SDK_LOGIC_HCSH_REGISTER_REQ", Value=2000003)]
        GAME_SDK_LOGIC_HCSH_REGISTER_REQ = 2000003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"GAME_SDK_LOGIC_HCSH_REGISTER_RESP", Value=2000004)]
        GAME_SDK_LOGIC_HCSH_REGISTER_RESP = 2000004
    }
}
