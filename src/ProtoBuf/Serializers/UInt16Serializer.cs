/*
 * Protobuf serializer for ushort fields. Read ignores the incoming value and returns what
 * ProtoReader.ReadUInt16 yields. Write unboxes the value and passes it to ProtoWriter.
 */
using System;
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    class UInt16Serializer : IProtoSerializer
    {
        private static readonly Type expectedType = typeof (ushort);

        public UInt16Serializer(TypeModel model)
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

        public virtual Type ExpectedType
        {
            get { return expectedType; }
        }

        public virtual object Read(object value, ProtoReader source)
        {
            return source.ReadUInt16();
        }

        public virtual void Write(object value, ProtoWriter dest)
        {
            // Unboxing needs an actual boxed ushort; a boxed int here throws InvalidCastException.
            ProtoWriter.WriteUInt16((ushort) value, dest);
        }
    }
}
