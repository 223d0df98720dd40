/*
 * Holds one order while it is being built: the parent and child accounts, the delivery, credit and
 * unload choices, and a list of delivery product lines that is created on first use. The price
 * totals, position grouping and delivery-date updates all read that list. InsertProducts turns a
 * requested quantity into lines, taking from a negotiated quota first and putting any remainder on
 * a regular presentation; callers then add those lines with AddProduct. ValidateDeliveryOptions
 * reads CreditType and UnloadType, which stay null until InitDeliveryOptions or the SetDefault
 * methods fill them. Setting UnloadType through its property copies the unload code onto lines
 * already present; lines added later do not get it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Base.Helper;
using Common.Cemento.Enum;
using Common.Cemento.Resources;
using Common.Enum;
using Domain.Cemento.Models;
using Domain.Models.Builder;

namespace Domain.Cemento.Coordinator
{
    public class OrderCoordinator
    {
        private AccountModel _account;
        /// <summary>
        /// Stays null until AddProduct or the Products setter supplies a list. Exists, AddProduct
        /// and HasProducts handle null; RemoveProduct, UpdateDeliveryDate, the price sums and
        /// GetProductsGroupPosition need a list to exist.
        /// </summary>
        private List<DeliveryProductModel> _deliveryProducts = null;
        /// <summary>
        /// InitDeliveryOptions writes this field directly with an empty-code placeholder, so the
        /// property setter does not run and the product lines are left untouched.
        /// </summary>
        private UnloadType _unloadType = null;

        /// <summary>
        /// Internal, so only code in the same assembly can create instances.
        /// </summary>
        internal OrderCoordinator()
        {
        }

        public int Id { get; set; }

        public AccountModel AccountParent { get; set; }

        public CategoryProductEnum CategoryProduct { get; set; }

        public DateTime Date { get; set; }

        public DeliveryType DeliveryType { get; set; }

        public CreditType CreditType { get; set; }

        public DateTime DeliveryDate{ get; set; }

        public string OrderNumber { get; set; }

        public int Step { get; set; }

        public bool IsFavorite { get; set; }

        public string IpAddress { get; set; }

        public AccountModel Account
        {
            get => _account;
            set => _account = value;
        }

        public bool Exists(DeliveryProductModel product)
        {
            if (_deliveryProducts == null) return false;
            // Two lines count as the same when both the presentation codigo and the
            // NegociationType match; quantity and position are ignored. The argument and every
            // stored line need a non-null Presentation.
            return _deliveryProducts.Where(pp => pp.Presentation.codigo == product.Presentation.codigo && pp.NegociationType == product.NegociationType).ToList().Count > 0;
        }

        public void AddProduct(DeliveryProductModel product)
        {
            if (_deliveryProducts == null) _deliveryProducts = new List<DeliveryProductModel>();
            _deliveryProducts.Add(product);
        }

        public void RemoveProduct(DeliveryProductModel product)
        {
            // DeliveryProductModel does not override Equals, so only that exact instance is
            // removed. This throws if no list has been created yet.
            _deliveryProducts.Remove(product);
        }

        public List<DeliveryProductModel> Products
        {
            get => _deliveryProducts;
            set => _deliveryProducts = value;
        }

        public double SubTotal(){
            // Each total adds the matching WithCombo value over every price entry of every line.
            // An empty list gives 0; a null product list or a null ProductPrice throws.
            return Products.Sum(x => x.ProductPrice.Sum(y => y.SubtotalWithCombo()));
        }

        public double DownloadPrice(){
            return Products.Sum(x => x.ProductPrice.Sum(y => y.DownloadWithCombo()));
        }

        public double Iva(){
            return Products.Sum(x => x.ProductPrice.Sum(y => y.IvaWithCombo()));
        }

        public double TotalPrice(){
            return Products.Sum(x => x.ProductPrice.Sum(y => y.TotalWithCombo()));
        }

        public double Freight(){
            return Products.Sum(x => x.ProductPrice.Sum(y => y.FreightWithCombo()));
        }

        public bool HasProducts(){
            if(_deliveryProducts == null) return false;
            return _deliveryProducts.Count > 0;
        }

        public void InitDeliveryOptions(){
            // A missing credit type, or one with an empty code, is replaced by a placeholder with
            // empty Code and Description, which ValidateDeliveryOptions treats as not chosen.
            if (CreditType == null || CreditType.Code == null || String.IsNullOrEmpty(CreditType.Code)) CreditType = new CreditType() { Code = "", Description = "" };
            if (UnloadType == null || UnloadType.Code == null || String.IsNullOrEmpty(UnloadType.Code)) _unloadType = new UnloadType() { Code = "", Name = "" };
            if (OrderNumber == null) OrderNumber = "";
            // Resets DeliveryDate from a timestamp of 0 through DateHelper; UpdateDeliveryDate
            // later replaces it with the chosen date.
            DeliveryDate = DateHelper.ConvertFromUnixMilliSecondsTimestamp(0);
        }

        public UnloadType UnloadType
        {
            get => _unloadType;
            set
            {
                _unloadType = value;
                // A null value throws here when lines exist, because its Code is read for each
                // line.
                if(_deliveryProducts != null)
                {
                    foreach (DeliveryProductModel d in _deliveryProducts)
                    {
                        d.UnloadType = _unloadType.Code;
                    }
                }
            }
        }

        public string GetAccountNameFormatted(bool isMassive)
        {
            string name = AccountParent.Name;
            // Only accounts with a non-empty ParentCode are renamed; others show Name as it is. In
            // massive mode the name is the trimmed address and municipality, e.g. "Street 5 -
            // Town". A null part becomes empty, giving " - Town".
            if (!String.IsNullOrEmpty(AccountParent.ParentCode))
            {
                if (isMassive) name = AccountParent.AddresOne?.Trim() + " - " + AccountParent.Municipality?.Trim();
                else name = GetIndustrialModifiedName(AccountParent.Name);
            }
            return name;
        }

        public string GetAccountChildNameFormatted(bool isMassive)
        {
            // Applies the same rules as GetAccountNameFormatted, but to the child Account.
            string name = Account.Name;
            if (!String.IsNullOrEmpty(Account.ParentCode))
            {
                if (isMassive) name = Account.AddresOne?.Trim() + " - " + Account.Municipality?.Trim();
                else name = GetIndustrialModifiedName(Account.Name);
            }
            return name;
        }

        private string GetIndustrialModifiedName(string accountName)
        {
            // Splits on '/' if it occurs, otherwise on '-'. It then drops the first segment and
            // joins the rest with leading spaces trimmed and separators removed: "X / North Plant"
            // gives "North Plant", "A-B-C" gives "BC". A name with neither separator comes back
            // unchanged.
            string[] words = accountName.Split('/').Length > 1 ? accountName.Split('/') : accountName.Split('-');
            if (words.Length > 1)
            {
                accountName = string.Empty;
                words[0] = string.Empty;
                foreach (string s in words)
                {
                    accountName += s.TrimStart();
                }
            }
            return accountName;
        }

        public bool ValidateDeliveryOptions()
        {
            // Pickup orders need only a credit type with a description; other orders also need an
            // unload type with a name. The placeholders from InitDeliveryOptions have empty text
            // and fail this check, while a null CreditType or unload type throws.
            if (DeliveryType.Equals(DeliveryTypeEnum.RETIRA)) return !CreditType.Description.Equals(string.Empty);
            return !_unloadType.Name.Equals(string.Empty) && !CreditType.Description.Equals(string.Empty);
        }

        public void UpdateDeliveryDate(DeliveryDateModel deliveryDate)
        {
            // Every line gets the same DeliveryDateModel instance, so a later change to it shows
            // on all lines.
            foreach (DeliveryProductModel d in _deliveryProducts)
            {
                d.DeliveryDate = deliveryDate;
            }
            DeliveryDate = DateHelper.ConvertFromUnixMilliSecondsTimestamp(deliveryDate.DeliveryDate);
        }

        public CreditType SetDefaultCreditType(List<CreditType> creditTypes)
        {
            CreditType resultQq = null;
            // Any exception from the lookup, such as one caused by a null Account or list, is
            // swallowed and reported as null, and CreditType is left unchanged.
            try
            {
                resultQq = GetDefaultCreditType(creditTypes);
                if (resultQq != null) CreditType = resultQq;
            }
            catch (Exception)
            {
            }
            return resultQq;
        }

        public CreditType GetDefaultCreditType(List<CreditType> creditTypes)
        {
            var condicionPago = Account.PayCondCode;
            if (string.IsNullOrEmpty(condicionPago))
                return null;
            // PayCondCode is trimmed, but each Code is compared as stored and with case
            // sensitivity. The first match wins; no match gives null.
            return creditTypes.FirstOrDefault(qq => qq.Code.Equals(condicionPago.Trim()));
        }

        public UnloadType SetDefaultUnloadType(List<UnloadType> unloadTypes){
            UnloadType resultQq = GetDefaultUnloadType(unloadTypes);
            // Assigns through the property so existing lines get the unload code. Unlike
            // SetDefaultCreditType, errors from the lookup reach the caller.
            if(resultQq != null) UnloadType = resultQq;
            return resultQq;
        }

        public UnloadType GetDefaultUnloadType(List<UnloadType> unloadTypes)
        {
            string loadType = Account.DescType;
            // DescType must hold an integer, with spaces allowed around it; it is matched against
            // each UnloadType Id. A null or non-numeric value throws, which also affects
            // EnableChangeUnload and GetDefaultUnloadList.
            int _id = int.Parse(loadType.Trim());
            return unloadTypes.FirstOrDefault(qq => qq.Id.Equals(_id));
        }

        public bool EnableChangeUnload(List<UnloadType> unloadTypes)
        {
            UnloadType defaultQq = GetDefaultUnloadType(unloadTypes);
            if (defaultQq == null) return true;
            // The unload choice stays editable when there is no default, and also when the default
            // is anything other than SIN_DESCARGUE.
            return !defaultQq.Id.Equals(UnloadTypeEnum.SIN_DESCARGUE.Id);
        }

        public bool EnableChangeCredit(List<CreditType> creditTypes){
            CreditType defaultQq = GetDefaultCreditType(creditTypes);
            if (defaultQq == null) return true;
            // The credit choice is locked only when the default credit type has zero or negative
            // Days.
            return defaultQq.Days > 0;
        }


        /// <summary>
        /// With no default, every credit type is offered. Otherwise the list is the default, with
        /// "ANT" ahead of it when the default is ANT or C00 or the client type is not the
        /// payment-condition type; a default of ANT is listed once. A missing ANT entry adds null.
        /// </summary>
        public List<CreditType> GetDefaultCreditList(List<CreditType> creditTypes)
        {
            var response = new List<CreditType>();
            var defaultQq = GetDefaultCreditType(creditTypes);
            // With no default, the caller's own list is returned, not a copy.
            if (defaultQq == null)
                return creditTypes;
            var clientTypeDescription = Account.ClientTypeDescription?.Trim() ?? string.Empty;
            // && binds tighter than ||, so ANT goes first for an ANT or C00 default, or when the
            // trimmed client type differs from PaymentCondition (ignoring case).
            if(defaultQq != null && (defaultQq.Code == "ANT" || defaultQq.Code == "C00") || !clientTypeDescription.Equals(CementoConstants.PaymentCondition, StringComparison.OrdinalIgnoreCase))
                response.Add(creditTypes.FirstOrDefault(c => c.Code == "ANT"));
            // defaultQq comes from the same list, so an ANT default is the instance already added,
            // and Contains skips it.
            if (!response.Contains(defaultQq)) response.Add(defaultQq);
            return response;
        }

        public List<UnloadType> GetDefaultUnloadList(List<UnloadType> unloadTypes)
        {
            var defaultUnloadType = GetDefaultUnloadType(unloadTypes);
            if (defaultUnloadType != null)
                return unloadTypes.Where(u => u.Criteria <= defaultUnloadType.Criteria).ToList();
            return unloadTypes;
        }

        public List<DeliveryProductModel> GetProductsGroupPosition()
        {
            // OrderBy is stable, so within a position the earliest line supplies the summary's Id,
            // product, presentation and bonus.
            List<DeliveryProductModel> products = Products.OrderBy(x => x.Position).ToList();
            var result = new List<DeliveryProductModel>();

            // Position 0 means no group has started yet. Lines at Position 0 never start or join a
            // group, so they are left out of the result.
            int position = 0;
            var auxProduct = new DeliveryProductModel();

            foreach (DeliveryProductModel d in products)
            {
                
                if (d.Position != position)
                {
                    // Adds the finished group before starting the next. For example, positions 1,
                    // 1, 2 with quantities 10, 5, 3 give a position 1 entry with 15 and a position
                    // 2 entry with 3.
                    if(position != 0) result.Add(auxProduct);
                    position = d.Position;
                    // The summary gets a fresh presentation; prices, negotiation type, unload code
                    // and delivery date are not copied.
                    auxProduct = new DeliveryProductModel()
                    {
                        Id = d.Id,
                        ProductType = d.ProductType,
                        Product = d.Product,
                        Presentation = new PresentationModel()
                        {
                            codigo = d.Presentation.codigo,
                            descripcion = d.Presentation.descripcion,
                            multiplo = d.Presentation.multiplo
                        },
                        Position = position,
                        Quantity = d.Quantity,
                        IsCombo = d.IsCombo,
                        BonusQuantity = d.BonusQuantity
                    };
                }else if(position != 0) 
                {
                    auxProduct.Quantity += d.Quantity;
                }
            }
            // Adds the last group, which the loop leaves pending.
            if (position != 0) result.Add(auxProduct);
            return result;
        }

        public List<DeliveryProductModel> InsertProducts(ProductBuilder productBuilder, ProductListModel products, int countProducts, out bool showMessage, out long totalNegotiationQuantity, out string unit, out long quantityAux)
        {
            // Returns at most two lines: one from the first negotiated presentation that has
            // quota, and one regular line for any remainder.
            var newProducts = new List<DeliveryProductModel>();
            DeliveryProductModel product = productBuilder.Build();
            long quantity = product.Quantity;
            quantityAux = quantity;
            // These presentation objects are changed below, because the used quota is written back
            // into cantidadnegociacion.
            List<PresentationModel> listProducts = products.NegotiationByPresentationAndProductType(product.Product, product.ProductType, product.Presentation.codigo);
            showMessage = false;
            totalNegotiationQuantity = 0;
            unit = string.Empty;
            bool negociation = false;
            foreach (PresentationModel p in listProducts)
            {
                // unit ends as the measurement unit of the last presentation visited.
                unit = p.unidadMedida;
                if (quantityAux > 0)
                {
                    product.Presentation = p;
                    product.NegociationType = p.tiponegociacion;
                    if (!string.IsNullOrEmpty(p.negociacion)) /*NEGOCIACION*/
                    {
                        negociation = true;
                        // Parsed with invariant culture; text that fails to parse counts as 0.
                        // Convert.ToInt64 rounds to the nearest even integer, so "12.5" gives 12.
                        double.TryParse(p.cantidadnegociacion, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double qq);
                        long cantidad = Convert.ToInt64(qq);
                        // Adds up the quota of every negotiated presentation visited, including
                        // those with zero quota.
                        totalNegotiationQuantity += cantidad;
                        if (cantidad > 0)
                        {
                            // A quota smaller than the need is used up: need 100 and quota 60 give
                            // a line of 60, a quota of "0" and 40 left over. Otherwise the line
                            // takes the whole need: quota 150 gives a line of 100 and a quota of
                            // "50".
                            if (cantidad < quantityAux)
                            {
                                product.Quantity = cantidad;
                                quantityAux -= cantidad;
                                p.cantidadnegociacion = "0";
                            }
                            else
                            {
                                product.Quantity = quantityAux;
                                long quotaNew = cantidad - quantityAux;
                                p.cantidadnegociacion = quotaNew.ToString();
                                quantityAux = 0;
                            }
                        }
                    }
                    // True once some quantity came from a quota; the line is stored and the loop
                    // stops. Presentations with no negotiation or no quota leave the need
                    // unchanged.
                    if (quantityAux < quantity)
                    {
                        product.Id = countProducts;
                        newProducts.Add(product);
                        countProducts++;
                        // The remainder line below overwrites this product's presentation,
                        // negotiation type, Id and quantity.
                        product = productBuilder.Build();
                        break;
                    }
                }
            }
            // quantityAux still holds the remainder on return, or 0 when a quota covered
            // everything.
            if (quantityAux > 0) /*REGULAR O ESTANDAR*/
            {
                // Set when a negotiated presentation was found but did not cover the full
                // quantity.
                if (negociation)
                    showMessage = true;
                PresentationModel aux = listProducts.Where(x => x.negociacion.Equals("")).FirstOrDefault();
                if (aux != null)
                {
                    product.Presentation = aux;
                    product.NegociationType = aux.tiponegociacion;
                }
                else
                {
                    // The clone is relabelled as ESTANDAR, so the negotiated entry itself is left
                    // unchanged. listProducts must not be empty here, or the indexing throws.
                    product.Presentation = listProducts[0].Clone();
                    product.Presentation.negociacion = string.Empty;
                    product.Presentation.tiponegociacion = NegotiationTypeEnum.ESTANDAR.Name;
                    product.NegociationType = NegotiationTypeEnum.ESTANDAR.Name;
                }

                // countProducts is passed by value, so its increments give consecutive Ids but the
                // caller does not see them.
                product.Id = countProducts;
                product.Quantity = quantityAux;
                newProducts.Add(product);
                countProducts++;
            }

            return newProducts;
        }


    }
}
