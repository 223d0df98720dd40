namespace Common.Welronexo.Enum
{
    /// <summary>
    /// Estado de una remisión (despacho) de un pedido welronexo.
    /// </summary>
    public class OrderDetailState
    {
        public string Code { get; set; }
    }

    /// <summary>
    /// Estados por los que pasa una remisión, en orden: cargando, a obra, en obra, descargando y
    /// a planta. Code es el valor que envía el servicio en LastStatus.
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
