/*
 * Navigation route strings kept as constants. Each value is a page name or a slash-separated path
 * of pages. The two values beginning with '/' spell a path from the root page.
 */
namespace LibraryShared.Classes.Constants
{
    public class SharedNavigationRoutes
    {
        public const string SELECT_ACCOUNT_POPUP = "SelectAccountPopupPage";
        public const string SELECT_SIMPLE_POPUP = "CustomSelectPopUpPage";
        public const string SELECT_DATE_POPUP = "SelectDatePopupPage";

        public const string PERMISSION_REQUEST = "RequestPermissionPage";
        /// <summary>
        /// The NavigationPage/ prefix places the named page inside a NavigationPage.
        /// </summary>
        public const string CONTACT_US = "NavigationPage/ContactUsPage";
        public const string WEBVIEW = "NavigationPage/WebSitePage";
        public const string TERMS_CONDITIONS = "NavigationPage/TermsAndConditionsPage";
        /// <summary>
        /// Names the same page as WEBVIEW, without the NavigationPage wrapper.
        /// </summary>
        public const string GENERIC_WEBVIEW = "WebSitePage";

        //TordeRa
        public const string MIRELOR_ONE_MENU = "/TordeRaMainPage/NavigationPage/TordeRaHomePage";
        /// <summary>
        /// Starts at the root with '/' and passes through the main page and a NavigationPage, like
        /// MIRELOR_ONE_MENU.
        /// </summary>
        public const string DELETE_ACCOUNT = "/TordeRaMainPage/NavigationPage/DeleteAccountPage";

        //Facturas de cemento
        public const string INVOICES_CEMENT = "CementHomePage/CementInvoicesQueryPage";

        //Contact us
        public const string CALL_US = "CallUsPage";
        public const string SCHEDULE_CALL = "ScheduleCallPage";
        public const string CONFIRM_CALL = "ConfirmCallPage";
        public const string WRITE_FOR_US = "WriteForUsPage";
        public const string CHAT_WITH_US = "ChatWithUsPage";

        //Reclamos
        public const string CEMENT_CLAIMS = "CementComplaintConsultPage";
        /// <summary>
        /// Welronexe and cement claims use separate pages with parallel names.
        /// </summary>
        public const string WELRONEXE_CLAIMS = "WelronexeComplaintConsultPage";

        /// <summary>
        /// The route string names the page WalletDetailPageBase, not a page without the Base
        /// suffix.
        /// </summary>
        public const string WALLET_DETAIL = "WalletDetailPageBase";

    }
}
