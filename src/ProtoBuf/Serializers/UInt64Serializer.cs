/*
 * Sealed protobuf serializer for ulong values. It needs no prior value and returns what
 * ProtoReader.ReadUInt64 produces. Write unboxes to ulong and passes it to
 * ProtoWriter.WriteUInt64.
 */
using System;
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    sealed class UInt64Serializer : IProtoSerializer
    {
        private static readonly Type expectedType = typeof (ulong);

        public UInt64Serializer(TypeModel model)
        {
        }

        bool IProtoSerializer.RequiresOldValue
        {
            get { return false; }
        }

        bool IProtoSerializer.ReturnsValue
        {
            get { return true; }
        }

        public Type ExpectedType
        {
            get { return expectedType; }
        }

        public object Read(object value, ProtoReader source)
        {
            return source.ReadUInt64();
        }

        public void Write(object value, ProtoWriter dest)
        {
            // Unboxing to ulong fails with InvalidCastException for other boxed numeric types.
            ProtoWriter.WriteUInt64((ulong) value, dest);
        }
    }
}
