/*
 * Declares four marker attributes with no data that tag a method to be called before or after
 * serialization or deserialization. Each may appear at most once per method, is not inherited by
 * overrides, and is flagged immutable.
 */
namespace ProtoBuf
{
using System;

using System.ComponentModel;
    [ImmutableObject(true), AttributeUsage(AttributeTargets.Method, AllowMultiple=false, Inherited=false)]
    public sealed class ProtoBeforeDeserializationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple=false, Inherited=false), ImmutableObject(true)]
    public sealed class ProtoAfterDeserializationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple=false, Inherited=false), ImmutableObject(true)]
    public sealed class ProtoBeforeSerializationAttribute : Attribute
    {
    }

    [ImmutableObject(true), AttributeUsage(AttributeTargets.Method, AllowMultiple=false, Inherited=false)]
    public sealed class ProtoAfterSerializationAttribute : Attribute
    {
    }
}
