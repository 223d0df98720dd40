namespace Constants.Base
{
    /// <summary>
    /// Preference keys and the app's fixed settings.
    /// </summary>
    public static class GlobalConfig
    {
        // Preference keys of the session, written at sign-in.
        public const string TOKEN = "TOKEN";
        public const string TOKEN_WELRONEXO = "TOKEN_WELRONEXO";
        public const string TOKEN_LOGIN = "TOKEN_LOGIN";
        public const string USER = "USER";
        public const string ROLES = "ROLES";
        public const string CURRENT_NIT = "CURRENT_NIT";
        public const string CURRENT_COMPANYNAME = "CURRENT_COMPANYNAME";

        // Preference keys of the app's state.
        public const string Contingency = "Contingency";
        public const string ContingencyMsg = "ContingencyMsg";
        public const string MenuMakeOrderCement = "MenuMakeOrderCement";
        public const string IsCementOption = "IsCementOption";
        public const string LAST_SYNC = "LAST_SYNC";
        public const string dataStrategyId = "dataStrategyId";

        /// <summary>
        /// Base address of the services. Empty in the shipped app, so each repository's own address
        /// is used; when set, PlainApiClient sends every request to this scheme, host and port.
        /// </summary>
        public static string UrlApiBase = string.Empty;

        public const string UrlApiGoogleMaps = "https://maps.googleapis.com/";
        public const string ApiKeyGoogleMaps = "YOUR_GOOGLE_MAPS_API_KEY";

        /// <summary>
        /// Minutes a request may take.
        /// </summary>
        public const int NETWORK_TIMEOUT = 6;

        /// <summary>
        /// An account with more orders than this is a favourite.
        /// </summary>
        public const int NUM_FAVORITES_CRITERIA = 3;

        /// <summary>
        /// Payments open in the system browser (custom tab) and come back to the app by its scheme.
        /// </summary>
        public const bool IsCustomTabActive = true;

        /// <summary>
        /// Survey of the order experience.
        /// </summary>
        public const string SCHEDULE_CODE_CEMENTO = "SV_CEMENTO_PEDIDO";

        /// <summary>
        /// Cleared for one tab change made by the app, so that change is not recorded as the
        /// user's.
        /// </summary>
        public static bool ANALYTICS_REGISTER_NEXT_EVENT = true;
    }
}
