/*
 * Builds DeliveryProductModel objects step by step. Each setter resets the field that follows it:
 * SetProductType empties the negotiation type, SetNegociationType replaces the product with a new
 * ProductModel, SetProduct replaces the presentation, and SetPresentation zeroes the quantity.
 * Calls therefore need the order type, negotiation, product, presentation, quantity, since going
 * back to an earlier setter discards what follows. Build and BuildCombo copy the current values
 * out.
 */
using Domain.Cemento.Models;

namespace Domain.Models.Builder
{
    public class ProductBuilder
    {
        private string _productType;
        private string _negociationType;
        private ProductModel _product;
        private PresentationModel _presentation;
        private long _quantity;
        private long _bonusQuantity;
        private int _position;
        private int _idInView;
        public ProductBuilder()
        {
        }

        /// <summary>
        /// Copies fields from an existing model in the needed order; the negotiation type stays
        /// empty because SetProductType clears it and nothing sets it afterwards.
        /// </summary>
        public ProductBuilder(DeliveryProductModel deliveryProductModel)
        {
            SetProductType(deliveryProductModel.ProductType);
            SetProduct(deliveryProductModel.Product);
            SetPresentation(deliveryProductModel.Presentation);
            SetQuantity(deliveryProductModel.Quantity);
            SetPosition(deliveryProductModel.Position);
            SetBonusQuantity(deliveryProductModel.BonusQuantity);
        }

        public void SetProductType(string productType)
        {
            _negociationType = "";
            _productType = productType;
        }

        public string GetProductType() 
        {
            return _productType;
        }

        public void SetPosition(int position)
        {
            _position = position;
        }

        public int GetPosition()
        {
            return _position;
        }

        /// <summary>
        /// The new ProductModel replaces any product already set, so SetProduct must come after
        /// this call.
        /// </summary>
        public void SetNegociationType(string negociationType)
        {
            _product = new ProductModel();
            _negociationType = negociationType;
        }

        public string GetNegociaitonType()
        {
            return _negociationType;
        }


        public void SetProduct(ProductModel product)
        {
            _presentation = new PresentationModel();
            _product = product;
        }

        public ProductModel GetProduct()
        {
            return _product;
        }

        public void SetPresentation(PresentationModel presentation)
        {
            _quantity = 0;
            _presentation = presentation;
        }

        public PresentationModel GetPresentation()
        {
            return _presentation;
        }

        public void SetQuantity(long quantity)
        {
            _quantity = quantity;
        }

        public long GetQuantity()
        {
            return _quantity;
        }

        public void SetBonusQuantity(long bonusQuantity)
        {
            _bonusQuantity = bonusQuantity;
        }

        public long GetBonusQuantity()
        {
            return _bonusQuantity;
        }

        /// <summary>
        /// Stored and read back here, but neither build method copies it into the result.
        /// </summary>
        public void SetInView(int idInView)
        {
            _idInView = idInView;
        }

        public int GetInView()
        {
            return _idInView;
        }

        /// <summary>
        /// Leaves out BonusQuantity, fixes CityType to "800", uses the position as Id as well, and
        /// copies IsWeber only when a product is set.
        /// </summary>
        public DeliveryProductModel Build()
        {
            return new DeliveryProductModel
            {
                ProductType = GetProductType(),
                NegociationType = GetNegociaitonType(),
                Product = GetProduct(),
                Presentation = GetPresentation(),
                Quantity = GetQuantity(),
                CityType = "800",
                Position = GetPosition(),
                Id = GetPosition(),
                IsWeber = GetProduct()?.IsWeber
            };
        }
        
        /// <summary>
        /// Like Build, but carries BonusQuantity and sets IsCombo, while IsWeber is not copied.
        /// </summary>
        public DeliveryProductModel BuildCombo()
        {
            return new DeliveryProductModel
            {
                ProductType = GetProductType(),
                NegociationType = GetNegociaitonType(),
                Product = GetProduct(),
                Presentation = GetPresentation(),
                Quantity = GetQuantity(),
                BonusQuantity = GetBonusQuantity(),
                CityType = "800",
                Position = GetPosition(),
                Id = GetPosition(),
                IsCombo = true
            };
        }
    }
}
