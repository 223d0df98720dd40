using System.Collections.Generic;
using System.Linq;

namespace Domain.Cemento.Models
{
    /// <summary>
    /// The catalogue of an account. The product type of a line is the presentation tipo
    /// (e.g. SACOS or GRANEL), compared in upper case.
    /// </summary>
    public class ProductListModel
    {
        public List<ProductModel> Products { get; set; }

        /// <summary>
        /// Distinct presentation types of the catalogue in upper case, in the order they first
        /// appear; empty types are left out.
        /// </summary>
        public List<string> ProductTypes =>
            (Products ?? new List<ProductModel>())
                .SelectMany(p => p.presentaciones ?? new List<PresentationModel>())
                .Select(pr => pr.tipo?.Trim().ToUpper())
                .Where(t => !string.IsNullOrEmpty(t))
                .Distinct()
                .ToList();

        /// <summary>
        /// Products with at least one presentation of the given type.
        /// </summary>
        public IEnumerable<ProductModel> ProductsByType(string type)
        {
            return (Products ?? new List<ProductModel>()).Where(p => PresentationsByProductAndType(p, type).Any());
        }

        /// <summary>
        /// Presentations of the product with the given type, one per presentation code (the
        /// negotiation variants of a code share its description).
        /// </summary>
        public IEnumerable<PresentationModel> PresentationsByProductAndType(ProductModel product, string type)
        {
            return OfType(product, type).GroupBy(pr => pr.codigo).Select(g => g.First());
        }

        /// <summary>
        /// Every negotiation variant of the presentation code within the product and type.
        /// </summary>
        public List<PresentationModel> NegotiationByPresentationAndProductType(ProductModel product, string type, long code)
        {
            return OfType(product, type).Where(pr => pr.codigo == code).ToList();
        }

        private static IEnumerable<PresentationModel> OfType(ProductModel product, string type)
        {
            var typeToFind = type?.Trim().ToUpper();
            return (product?.presentaciones ?? new List<PresentationModel>())
                .Where(pr => pr.tipo?.Trim().ToUpper() == typeToFind);
        }
    }
}
