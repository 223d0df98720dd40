/*
 * Process-wide static flags, all starting false, that any code can read or set.
 */
namespace LibraryShared.Classes.Constants
{
    public static class CementNavigationStatics
    {
        public static bool InvoicesModalShowed;

        public static bool OrderModalShowed;

        public static bool QueryModalShowed;

        public static bool HomeModalShowed;

        public static bool HomeModalTempDisabled;
    }
}
