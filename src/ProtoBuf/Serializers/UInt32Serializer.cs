/*
 * Sealed protobuf serializer for uint values. It reports that it needs no old value and returns a
 * fresh one. Read delegates to ProtoReader.ReadUInt32, and Write unboxes to uint for ProtoWriter.
 */
using System;
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    sealed class UInt32Serializer : IProtoSerializer
    {
        private static readonly Type expectedType = typeof (uint);

        public UInt32Serializer(TypeModel model)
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
            return source.ReadUInt32();
        }

        public void Write(object value, ProtoWriter dest)
        {
            // The value must be a boxed uint; unboxing any other numeric type throws.
            ProtoWriter.WriteUInt32((uint) value, dest);
        }
    }
}
