namespace ProtoBuf.Meta
{
    /// <summary>
    /// Fires when a type is about to acquire a reference to lock, allowing
    /// the event consumer to specify a timeout or perform other actions.
    /// </summary>
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);

    /// <summary>
    /// Fires as types are being resolved into serializers
    /// </summary>
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
