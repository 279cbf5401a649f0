namespace ProtoBuf.Serializers
{
    /// <summary>
    /// Represents a child serializer, typically used when
    /// writing inheritance hierarchies.
    /// </summary>
    internal interface ISerializerProxy
    {
        /// <summary>
        /// Retrieves the underlying serializer currently in use.
        /// </summary>
        IProtoSerializer Serializer {get;}
    }
}
