namespace ProtoBuf.Meta
{
    /// <summary>
    /// Describes the different representations of timespan data
    /// </summary>
    internal enum TimeSpanScale
    {
        /// <summary>
        /// Negative scale values are used to multiply up; positive (non
        /// MinMax) values are used to divide down
        /// </summary>
        Days = 0,
        /// <summary>
        /// Represents the time-span in integer hours
        /// </summary>
        Hours = 1,
        /// <summary>
        /// Represents the time-span in integer minutes
        /// </summary>
        Minutes = 2,
        /// <summary>
        /// Represents the time-span in integer seconds
        /// </summary>
        Seconds = 3,
        /// <summary>
        /// Represents the time-span in integer milliseconds
        /// </summary>
        Milliseconds = 4,
        /// <summary>
        /// Represents the time-span in integer ticks
        /// </summary>
        Ticks = 5,
        /// <summary>
        /// Not a real scale - indicates to consume as much data as possible;
        /// this is still encoded as the *minimum* value
        /// </summary>
        MinMax = 15
    }
}
