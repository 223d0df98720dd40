using Prism.Navigation;

namespace LibraryShared.ViewModels.Domain.WalletStatus
{
    /// <summary>
    /// Display row for one advance payment; all values are preformatted text.
    /// </summary>
    public class WalletAdvanceViewModel
    {
        public string DateAdvance { get; set; }
        public string DocumentNumber { get; set; }
        public string AdvancePaymen { get; set; }
        public string Balance { get; set; }
    }
}
