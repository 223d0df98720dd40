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
        Cement,
        // Sections named by the usage tracking of the other parts.
        EmptyPage,
        VeldaNixCementMasterPage,
        PublicMasterDetail,
        Consultar,
        DetailPage,
        Welronexo,
        Client,
        OrderNewCement
    }
}
