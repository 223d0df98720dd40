using Common.Base.Enum.Travel;

namespace Common.Cemento.Helper
{
    public static class StatusTravelHelper
    {
        /// <summary>
        /// Text shown for a trip state.
        /// </summary>
        public static string GetValueStaus(StatusTravelEnum status)
        {
            switch (status)
            {
                case StatusTravelEnum.PENDING: return "Pendiente";
                case StatusTravelEnum.ON_SITE: return "En obra";
                case StatusTravelEnum.FINALIZED: return "Finalizado";
                case StatusTravelEnum.CANCELED: return "Cancelado";
                case StatusTravelEnum.TRAVEL: return "En viaje";
                case StatusTravelEnum.NOVELTY: return "Con novedad";
                case StatusTravelEnum.CARGO: return "Cargado";
                default: return "Asignado";
            }
        }
    }
}
