namespace Common.Cemento.Resources
{
    /// <summary>
    /// Texts shown to the user in the cement flows; the ones with {n} are format strings.
    /// </summary>
    public class Messages
    {
        public const string ComunicationError = "Al parecer hay inconvenientes con la comunicación. Por favor intenta más tarde.";
        public const string ShippingDate = "La fecha de entrega ya no está disponible. Por favor selecciona una nueva fecha.";
        public const string SelectMessage = "Selecciona";

        public const string NoProductsInAccount = "La obra seleccionada no tiene productos disponibles.";
        public const string ErrorNoOrderRepeat = "No es posible repetir este pedido porque la obra no está disponible.";
        public const string PlaceOrderOption = "Realizar pedido";
        public const string ShowDetailOrderOption = "Ver pedido";

        public const string TonSingular = "tonelada";
        public const string TonPlural = "toneladas";
        public const string MinOrderValidMessage = "Tu pedido cumple con la carga mínima.";
        public const string MinOrderInvalidMessage = "Tu pedido no cumple con la carga mínima para la fecha seleccionada.";
        public const string CompleteOrderMessageSimple = "Te faltan {0} para completar el último vehículo";
        public const string CompleteOrderMessageAppend = " o puedes retirar {0} del pedido.";
        public const string InvalidQuantityMessage = "Ingresa una cantidad válida.";
        public const string RoundQuantityWithMultiplier = "Este producto se vende en múltiplos de {0}, por eso ajustamos la cantidad a {1} {2}.";
        public const string ProductQuantityFixed = "Este producto se vende en múltiplos de {0}, por eso ajustamos la cantidad a {1} {2}.";

        public const string OrderStateBlock = "Bloqueado por cartera";
        public const string OrderStateConfirm = "Confirmado";
        public const string OrderModified = "Tu pedido fue modificado con éxito.";
        public const string ProductCanceled = "El producto fue cancelado con éxito.";
        public const string DeliveryDateChanged = "La fecha de entrega de uno o más productos cambió según la disponibilidad.";
        public const string CancelOrderDelivered = "No es posible cancelar el pedido porque ya fue entregado.";
        public const string CancelOrderDispatching = "No es posible cancelar el pedido porque tiene productos despachados.";

        public const string AddressNotValidMsg = "Dirección no válida";
        public const string NeedAccountMessage = "Debes seleccionar una obra para continuar.";
        public const string AddressAutoManagemetCreated = "Tu dirección fue creada con éxito.";
    }
}
