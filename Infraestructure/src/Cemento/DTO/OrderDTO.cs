/*
 * Holds one cement order's details: quantity, delivery date, client purchase-order reference,
 * receiver, payment term, cement, unload, delivery and bagged or bulk delivery types, unit of
 * measure and a notification email address.
 */
using System;

namespace Infraestructure.Cemento.DTO
{
    public class OrderDTO
    {
        public int Cantidad { get; set; }
        public DateTime FechaEntrega { get; set; }
        public string OCClient { get; set; }
        public string OrderValue { get; set; }
        public string PersonaQueRecibe { get; set; }
        public string TerminoDePago { get; set; }
        public string TipoCemento { get; set; }
        public string TipoDescargue { get; set; }
        public string TipoEntrega { get; set; }
        public string TipoEntregaEnsacado { get; set; }
        public string TipoEntregaGranel { get; set; }
        public string UnidadMedida { get; set; }
        public string EmailNotificar { get; set; }
    }
}
