/*
 * Decorator that stores Uri values as strings through the wrapped tail serializer. Write hands the
 * tail the AbsoluteUri text. Read asks the tail for a string and builds a new Uri from it.
 */
using System;
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    /// <summary>
    /// Handles conversion of values to and from string representation
    /// </summary>
    sealed class UriDecorator : ProtoDecoratorBase
    {
        private static readonly Type expectedType = typeof (Uri);

        public UriDecorator(TypeModel model, IProtoSerializer tail) : base(tail)
        {
        }

        public override Type ExpectedType
        {
            get { return expectedType; }
        }

        public override bool RequiresOldValue
        {
            get { return false; }
        }

        public override bool ReturnsValue
        {
            get { return true; }
        }

        public override void Write(object value, ProtoWriter dest)
        {
            // AbsoluteUri is the full absolute form, so a round trip yields the same absolute
            // address.
            Tail.Write(((Uri)value).AbsoluteUri, dest);
        }

        public override object Read(object value, ProtoReader source)
        {
            // The tail gets no old value. An empty string reads back as null, not as a Uri.
            string s = (string) Tail.Read(null, source);
            return s.Length == 0 ? null : new Uri(s);
        }

    }
}
