namespace VeldaNix.Welronex.Views.Pages
{
    /// <summary>
    /// The field and the template loader InitializeComponent uses: each delivery note of the list
    /// is built by LoadReferralTemplate.
    /// </summary>
    public partial class OrderReferralsPage
    {
        private OrderReferralsPage orderReferralsPage;

        private sealed class ItemTemplateLoader
        {
            internal object[] parentValues;
            internal OrderReferralsPage root;

            internal object LoadDataTemplate() => root.LoadReferralTemplate();
        }
    }
}
