/*
 * String constants naming four scheduling steps for analytics logging: verifying availability,
 * attaching an order, picking an hour range and confirming.
 */
namespace Common.Resources
{
    public class AnalyticsLogMessages
    {
        public const string SCHEDULE_VERIFY_DISPONIBILITY = "Agendamiento - Verificar disponibilidad";
        public const string SCHEDULE_ADD_ORDER = "Agendamiento - Acoplar pedido";
        public const string SCHEDULE_HOUR_SELECTED = "Agendamiento - Rango de hora seleccionado";
        public const string SCHEDULE_CONFIRM = "Agendamiento - Confirmar";
    }
}
