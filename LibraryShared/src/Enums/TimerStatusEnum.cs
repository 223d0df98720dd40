namespace LibraryShared.Enums
{
    /// <summary>
    /// TimerStatus state, define the required alert for the user
    /// </summary>
    public enum TimerStatusEnum
    {
        /// <summary>
        /// On Time State
        /// </summary>
        OnTime = 0,
        /// <summary>
        /// Caution State
        /// </summary>
        Caution,
        /// <summary>
        /// Warning State
        /// </summary>
        Warning,
        /// <summary>
        /// Alert State
        /// </summary>
        Alert,
        /// <summary>
        /// Idle State, before the countdown starts
        /// </summary>
        Params
    }
}
