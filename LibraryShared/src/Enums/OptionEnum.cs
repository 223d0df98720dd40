namespace LibraryShared.Enums
{
    /// <summary>
    /// Represents the current selected option letter
    /// </summary>
    public enum OptionEnum
    {
        /// <summary>
        /// A 
        /// </summary>
        Agile = 1,

        /// <summary>
        /// U
        /// </summary>
        User = 2,

        /// <summary>
        /// F
        /// </summary>
        Flexible = 3,

        /// <summary>
        /// R
        /// </summary>
        Review = 4
    }
}
