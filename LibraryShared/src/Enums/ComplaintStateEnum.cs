namespace LibraryShared.Enums
{
    /// <summary>
    /// Represents the four general states we have in our complaints
    /// </summary>
    public enum ComplaintStateEnum
    {
        /// <summary>
        /// Emitted A
        /// </summary>
        Sate1 = 1,

        /// <summary>
        /// Registered B
        /// </summary>
        Sate2 = 2,

        /// <summary>
        /// Solution C
        /// </summary>
        Sate3 = 3,

        /// <summary>
        /// Validtion D
        /// </summary>
        Sate4 = 4
    }
}
