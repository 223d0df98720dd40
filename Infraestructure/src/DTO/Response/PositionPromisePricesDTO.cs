/*
 * One position of a promise-and-prices response. It gives the product, delivery date, quantity,
 * plant, update and cancel flags, counts of delivered, pending and dispatched lines, a price
 * detail and commercial texts. Values such as Quantity and UnitPrice are strings, while
 * PriceDetailDTO holds the totals as doubles.
 */
using Newtonsoft.Json;
using System.Collections.Generic;


namespace Infraestructure.DTO.Response
{
    public class PositionPromisePricesDTO
    {
        /// <summary>
        /// Seeds ComercialTexts with one entry whose three fields are empty strings, so a new
        /// position starts with a single blank commercial text rather than null or an empty list.
        /// </summary>
        public PositionPromisePricesDTO()
        {
            ComercialTexts = new List<ComercialTextsDTO>{
                new ComercialTextsDTO(){
                    Texto=string.Empty,
                    IdIdioma=string.Empty,
                    IdTexto=string.Empty
                } };
        }
        public string NumPosition { get; set; }
        public string ProductNumber { get; set; }
        public string DeliveryDate { get; set; }
        public string DeliveryFormatDate { get; set; }
        public bool DeliveryDateSpecified { get; set; }
        public string Description { get; set; }
        public string Quantity { get; set; }
        public string UOMSales { get; set; }
        public string ProductNumberCustomer { get; set; }
        public string TextPosition { get; set; }
        public string Plant { get; set; }
        public string IdGrupoMaterial3 { get; set; }
        public string UnitPrice { get; set; }
        public string UnitUnloadPrice { get; set; }
        public string UnloadType { get; set; }
        public string ReasonReject { get; set; }
        public string UsuarioCreacion { get; set; }
        public string IndicadorCombo { get; set; }
        public bool IsUpdate { get; set; }
        public bool IsCancel { get; set; }
        public bool UpdateQuantity { get; set; }
        public bool UpdateDeliveryDate { get; set; }
        public int CountLineDelivered { get; set; }
        public int CountLinePending { get; set; }
        public int CountLineDispatched { get; set; }
        /// <summary>
        /// Identificador unico del producto por el orden del backend
        /// </summary>
        public string  ProductHash { get; set; }
        public PriceDetailDTO Price { get; set; }
        /// <summary>
        /// Bound to TextosComerciales. Under Newtonsoft's default object creation handling,
        /// deserialization reuses the list the constructor made and appends the incoming texts
        /// after its blank entry.
        /// </summary>
        [JsonProperty("TextosComerciales")]
        public List<ComercialTextsDTO> ComercialTexts { get; set; }
    }

    /// <summary>
    /// Commercial text with a language id, a text id and the text itself, each defaulting to an
    /// empty string instead of null.
    /// </summary>
    public class ComercialTextsDTO {
        public string IdIdioma { get; set; } = "";
        public string IdTexto { get; set; } = "";
        public string Texto { get; set; } = "";
    }
}
