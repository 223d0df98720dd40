namespace LibraryShared.Enums
{
    /// <summary>
    /// Represents the type of navigation that the navigation service should perform
    /// </summary>
    public enum MasterPageEnum
    {
        /// <summary>
        /// To navigate to the home 
        /// </summary>
        Home,
        /// <summary>
        /// To navigate to the welronexo root
        /// </summary>
        Welronexe,
        /// <summary>
        /// To navigate to the cemento root
        /// </summary>
        Cement
    }
}
