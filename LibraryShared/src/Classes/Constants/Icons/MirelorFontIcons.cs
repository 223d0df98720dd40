/*
 * Named constants, each a one-character string, so views can use a name instead of an escape
 * sequence; as const values they are inlined into calling code.
 */
namespace LibraryShared.Classes.Constants.Icons
{
    public static class MirelorFontIcons
    {
        public const string Information = "\ue900";
        public const string Mixer = "\ue901";
        public const string CheckStatus = "\ue902";
        public const string Canceled = "\ue903";
        public const string Route = "\ue904";
        public const string Clock = "\ue905";
        public const string Loading = "\ue906";
        public const string ClockHistory = "\ue907";
        public const string BillIcon = "\ue908";
    }
}
