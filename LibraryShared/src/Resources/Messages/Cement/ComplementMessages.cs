/*
 * Spanish user-interface text for scheduling the pickup of an order: titles, field labels, button
 * captions, validation errors and confirmation messages. Each value is a const, so it is copied
 * into calling code at compile time, and changing one requires rebuilding those callers.
 */
namespace LibraryShared.Resources.Messages.Cement
{
    public class ComplementMessages
    {
        public const string SCHEDULE_VALIDATION_TYPES_MSG = "Para agendar este pedido comunícate con nuestra línea de servicio al cliente.";
        public const string SCHEDULE_VALIDATION_QUANTITIES_MSG = "Este pedido no tiene cantidades pendientes para agendar.";
        public const string DISPATCH_CENTER = "Centro de despacho";
        /// <summary>
        /// The {0} slot takes the value that follows the # sign. For example, string.Format with
        /// 1234 gives Agendamiento #1234.
        /// </summary>
        public const string SCHEDULE_TITLE = "Agendamiento #{0}";
        public const string SCHEDULE_PLATE_FIELD = "Placa del vehículo";
        public const string SCHEDULE_TRAILER_FIELD = "Remolque (Tractomula)";
        public const string SCHEDULE_DRIVER_FIELD = "Nombre del conductor";
        public const string SCHEDULE_DISCLAIMER_DOCUMENTS = "Si no encuentras el nombre de tu conductor o la placa del vehiculo, puede estar relacionado con el vencimiento de los documentos. Ingresa a nuestro chat para validar la información.";
        public const string SCHEDULE_WEIGHT_TRUCK = "Peso permitido";
        public const string SCHEDULE_ATTACH_ORDER = "ACOPLAR PEDIDO";
        public const string SCHEDULE_ATTACH_ORDER_CONFIRM = "ACOPLAR";
        public const string SCHEDULE_TOTAL_BAGS = "Sacos a agendar";
        public const string SCHEDULE_TOTAL_WEIGHT = "Ton a agendar";
        public const string SCHEDULE_VERIFY_DISPON = "VERIFICAR DISPONIBILIDAD";
        public const string SCHEDULE_VALIDATE_DRIVER_MSG = "El campo conductor es requerido";
        public const string SCHEDULE_VALIDATE_VEHICLE_MSG = "El campo vehiculo es requerido";
        /// <summary>
        /// {0} takes the selected vehicle's capacity in tonnes, which is the inclusive upper bound.
        /// The lower bound of 0 is exclusive.
        /// </summary>
        public const string SCHEDULE_VALIDATE_PRODUCTS_ADDED = "Las cantidades totales para el agendamiento del pedido principal deben ser mayores a 0 Toneladas y menores o iguales a {0} Toneladas correspondientes a la capacidad del Vehículo seleccionado.";
        public const string SCHEDULE_COMBO_TYPE = "Combo";
        public const string SCHEDULE_VEHICLE_TITLE = "INFORMACIÓN DE TU PEDIDO";
        public const string SCHEDULE_VEHICLE_SUBTITLE = "Ingresa los datos de recogida";
        /// <summary>
        /// Holds the same text as SCHEDULE_PLATE_FIELD but is a separate constant, so editing one
        /// leaves the other unchanged.
        /// </summary>
        public const string SCHEDULE_PLATE = "Placa del vehículo";
        public const string SCHEDULE_SELECT_DRIVER_TITLE = "Selecciona un conductor";
        public const string SCHEDULE_SELECT_VEHICLE_TITLE = "Selecciona un vehiculo";
        public const string SCHEDULE_NO_ORDERS = "No se encontraron ordenes.";
        public const string SCHEDULE_TRAVEL_SBTITLE = "AGENDA TU VIAJE";
        /// <summary>
        /// The embedded newline splits the caption over two lines.
        /// </summary>
        public const string SCHEDULE_TRAVEL_TIME = "TIEMPO \nDISPONIBLE";
        public const string SCHEDULE_DATE_SBTITLE = "ELIGE UNA FECHA";
        public const string SCHEDULE_HOUR_SBTITLE = "SELECCIONA LA HORA";
        /// <summary>
        /// Holds the same text as SCHEDULE_HOUR_SBTITLE but is kept as a separate constant.
        /// </summary>
        public const string SCHEDULE_SELECT_HOUR = "SELECCIONA LA HORA";
        public const string SCHEDULE_HOUR_PRESHCEDULE = "PREAGENDAS";
        public const string SCHEDULE_NO_HOURS_MSG = "No hay disponibilidad de agendas en la planta para el día seleccionado.";
        public const string SCHEDULE_PREVIOUS_SCHED = "AGENDAMIENTOS PROGRAMADOS";
        public const string SCHEDULE_NO_PREVIOUS_MSG = "No hay agendas en la planta para el día seleccionado.";
        public const string SCHEDULE_TIMER_ENDED = "El tiempo para realizar tu agendamiento ha terminado. Selecciona nuevamente una fecha para consultar las agendas disponibles";
        public const string SCHEDULE_CONFIRM = "CONFIRMAR AGENDAMIENTO";
        public const string SCHEDULE_CANCEL = "VOLVER";
        public const string SCHEDULE_TOTAL_BAGS_CONFIRM = "Sacos agendados";
        public const string SCHEDULE_TOTAL_WEIGHT_CONFIRM = "Ton agendadas";
        /// <summary>
        /// {0} takes the address the confirmation email is sent to.
        /// </summary>
        public const string SCHEDULE_MESSAGE_CONFIRMATION = "Tu pedido ha sido agendado con éxito, te enviamos un correo de confirmación a {0}";
    }
}
