/*
 * Extends IProtoSerializer with queries on callback support and instance creation, creating an
 * instance from a ProtoReader, and invoking callbacks of a given CallbackType.
 */
namespace ProtoBuf.Serializers
{
    internal interface IProtoTypeSerializer : IProtoSerializer
    {
        bool HasCallbacks(ProtoBuf.Meta.TypeModel.CallbackType callbackType);
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, ProtoBuf.Meta.TypeModel.CallbackType callbackType, SerializationContext context);
    }
    
}
