namespace ProtoBuf
{
    /// <summary>
    /// Token that must be supplied when ending a sub-item
    /// </summary>
    public struct SubItemToken
    {
        /// <summary>
        /// Opaque value handed back when a sub-item is ended; user code can neither read nor set
        /// it.
        /// </summary>
        internal readonly int value;

        /// <summary>
        /// Should not be used by user-code; this member is reserved for internal usage.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1811")]
        internal SubItemToken(int value)
        {
            this.value = value;
        }
    }

}
