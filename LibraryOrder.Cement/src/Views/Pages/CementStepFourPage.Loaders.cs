namespace LibraryOrder.Cement.Views.Pages
{
    public partial class CementStepFourPage
    {
        /// <summary>
        /// The loader the page builder (CementStepFourPage.Layout.cs) sets up for the products list: each row is the
        /// product card built by LoadProductItemTemplate (CementStepFourPage.ProductItemTemplate.cs).
        /// </summary>
        private sealed class ProductTemplateLoader
        {
            internal object[] parentValues;

            internal CementStepFourPage root;

            internal object LoadDataTemplate() => root.LoadProductItemTemplate();
        }

        /// <summary>
        /// The combo rows of the product card: the compact row of Templates.ProductItemTemplate
        /// (CementStepFourPage.ComboItemTemplate.cs), whose resources are looked up from this page.
        /// </summary>
        private object LoadComboItemTemplate() =>
            new Templates.ProductItemTemplate { parentValues = new object[] { this }, root = this }.LoadDataTemplate();
    }
}
