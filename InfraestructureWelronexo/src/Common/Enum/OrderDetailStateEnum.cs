namespace Common.Welronexo.Enum
{
    /// <summary>
    /// State of a delivery note (dispatch) of a Welronexo order.
    /// </summary>
    public class OrderDetailState
    {
        public string Code { get; set; }
    }

    /// <summary>
    /// States a delivery note goes through, in order: loading, to site, on site, unloading and
    /// back to plant. Code is the value the service sends in LastStatus.
    /// </summary>
    public static class OrderDetailStateEnum
    {
        public static readonly OrderDetailState Cargado = new OrderDetailState { Code = "CARGADO" };
        public static readonly OrderDetailState AObra = new OrderDetailState { Code = "A_OBRA" };
        public static readonly OrderDetailState EnObra = new OrderDetailState { Code = "EN_OBRA" };
        public static readonly OrderDetailState Descargado = new OrderDetailState { Code = "DESCARGADO" };
        public static readonly OrderDetailState APlanta = new OrderDetailState { Code = "A_PLANTA" };
    }
}
