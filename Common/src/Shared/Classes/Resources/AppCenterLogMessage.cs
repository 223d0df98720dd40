namespace Common.Shared.Classes.Resources
{
    /// <summary>
    /// Names of the usage events; the ones with {n} are format strings.
    /// </summary>
    public class AppCenterLogMessage
    {
        public const string AddOrderSelectEvent = "Menú - Hacer pedido";
        public const string ConsultOrderSelectEvent = "Menú - Consultar pedidos";
        public const string ProfileSelectEvent = "Menú - Mi perfil";
        public const string ContactUsSelectEvent = "Menú - Contáctanos";
        public const string ContingencyActive = "Contingencia activada";

        public const string OrderTakingScreen1Event = "Toma de pedido - Paso 1";
        public const string OrderProjectSelectionEvent = "Toma de pedido - Selección de obra";
        public const string AddressSelectionEvent = "Toma de pedido - Dirección seleccionada: {0}";
        public const string ProjectContinueEvent = "Toma de pedido - Continuar con la obra {0}, {1}, {2}";
        public const string CemenetoCalMorteroEvent = "Toma de pedido - Cemento, cal y mortero";
        public const string AddsEvent = "Toma de pedido - Aditivos";
        public const string AddProductEvent = "Toma de pedido - Agregar producto";
        public const string ContinueButtonEvent = "Toma de pedido - Continuar";
        public const string DeleteProductEvent = "Toma de pedido - Eliminar producto {0}";
        public const string TypeDownloadEvent = "Toma de pedido - Tipo de descargue: {0}";
        public const string PaymentTypeEvent = "Toma de pedido - Condición de pago: {0}";
        public const string DeliveryDateEvent = "Toma de pedido - Fechas de entrega";
        public const string ChangeDateEvent = "Toma de pedido - Cambio de fecha de {0} a {1}";
        public const string SelectedContinue = "Toma de pedido - Continuar: {0}";
        public const string ConfirmDateSelected = "Fecha confirmada";
        public const string GoToPaymentEvent = "Toma de pedido - Ir a pagar";
        public const string ViewScheduleOrderEvent = "Toma de pedido - Ver agendamiento";

        public const string EditProductEvent = "Producto - Editar";
        public const string EditProductTrackEvent = "Producto - Editar {0} {1}";
        public const string PresentationEditedEvent = "Producto - Presentación editada";
        public const string PresentationEvent = "Producto - Presentación: {0}";
        public const string ProductEditedEvent = "Producto - Producto editado";
        public const string ProductEvent = "Producto: {0}";
        public const string ProductTypeEditedEvent = "Producto - Tipo de producto editado";
        public const string ProductTypeEvent = "Producto - Tipo de producto: {0}";
        public const string ProductTypeTrackEvent = "Producto - Tipo de producto";
        public const string QuantityEvent = "Producto - Cantidad: {0}";
        public const string SaveEditedProductEvent = "Producto - Guardar cambios";
        public const string SaveEditedProductTrackEvent = "Producto - Guardar cambios: {0}";

        public const string ConsultProjectSelectionEvent = "Consulta - Selección de obra";
        public const string MyProfileProjectSelectionEvent = "Mi perfil - Selección de obra";
        public const string CheckAvailabilityEvent = "Detalle de pedido - Consultar disponibilidad";
        public const string CheckAvailabilityTrackEvent = "Consultar disponibilidad";
        public const string ConfirmEditEvent = "Detalle de pedido - Confirmar modificación";
        public const string ConfirmEditTrackEvent = "Confirmar modificación";
        public const string CancelOrderEvent = "Detalle de pedido - Cancelar pedido";
        public const string CancelProductEvent = "Detalle de pedido - Cancelar producto";
        public const string PaymenyConsultEvent = "Detalle de pedido - Pagar";
        public const string ViewDispatchEvent = "Detalle de pedido - Ver despachos";
        public const string ViewScheduleEvent = "Detalle de pedido - Ver agendas";
        public const string ProductEditedModifCancelTrackEvent = "Producto modificado o cancelado";
        public const string ProductEditedModifCancelDetailTrackEvent = "Producto modificado o cancelado: {0}";
    }
}
