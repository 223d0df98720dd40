/*
 * Static flags with the same names as the Cement set but kept as separate state, all starting
 * false.
 */
namespace LibraryShared.Classes.Constants
{
    public static class WelronexeNavigationStatics
    {
        public static bool InvoicesModalShowed;

        public static bool OrderModalShowed;

        public static bool QueryModalShowed;

        public static bool HomeModalShowed;

        public static bool HomeModalTempDisabled;
    }
}
