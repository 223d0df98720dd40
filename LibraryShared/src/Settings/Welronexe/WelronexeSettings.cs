using System;

namespace LibraryShared.Settings.Welronexe
{
    /// <summary>
    /// Settings Para los mdoulos del welronexo
    /// </summary>
    public static class WelronexeSettings
    {
        /// <summary>
        /// Valor mínimo para ajustar la cantidad al intervalo
        /// </summary>
        public const double MIN_QUANTITY_RANGE_INTERVAL = 7;

        /// <summary>
        /// Valor máximo permitido para ajustar la cantidad al intervalo
        /// </summary>
        public const double MAX_QUANTITY_RANGE_INTERVAL = 8;

        /// <summary>
        /// Cantidad mínima que puede registrar un cliente Welronexo
        /// </summary>
        public const double MIN_QUANTITY = 2.0;

        /// <summary>
        /// Cantidad base para restringir el redondeo de la cantidad
        /// Ej: si el valor es .25, los únicos valores que podra seleccionar el cliente son: .25, .50, .75 y 1.25
        /// </summary>
        public const double QUANTITY_ROUND_DECIMAL = 25.0;

        /// <summary>
        /// Cantidad base para restringir el redondeo de la cantidad
        /// Ej: si el valor es .25, los únicos valores que podra seleccionar el cliente son: .25, .50, .75 y 1.25
        /// </summary
        public static int QUANTITY_ROUND_INT = Convert.ToInt32(QUANTITY_ROUND_DECIMAL);

        /// <summary>
        /// Intervalo mínimo por default de despacho en 9 minutos
        /// </summary>
        public const double MIN_QUANTITY_INTERVAL = 9.0;

        /// <summary>
        /// Intervalo para readjustar la cantidad dependiendo del intervalo Min-Max (Entre MIN_QUANTITY_INTERVAL y este valor)
        /// </summary>
        public const double MIN_QUANTITY_READJUNSMENT = 14.0;

        /// <summary>
        /// Intervalo mínimo configurable en minutos
        /// </summary>
        public const double MIN_TIME_INTERVAL = 30;

        /// <summary>
        /// Tiempo límite (en horas), en el que el cliente puede editar el pedido
        /// </summary>
        public const int LIMIT_DELIVERY_ORDER_TIME_PROCESS = 3;
    }
}
