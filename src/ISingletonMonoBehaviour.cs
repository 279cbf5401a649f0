/// <summary>
/// Internal interface whose one read-only flag reports whether the implementing object is a
/// singleton object.
/// </summary>
internal interface ISingletonMonoBehaviour
{
    bool isSingletonObject { get; }
}
