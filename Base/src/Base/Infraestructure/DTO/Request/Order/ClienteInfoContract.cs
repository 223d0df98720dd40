namespace Base.Infraestructure.DTO.Request.Order
{
    /// <summary>
    /// Client data sent with a new order for the experience survey; the names are the keys the
    /// service reads.
    /// </summary>
    public class ClienteInfoContract
    {
        public string nit { get; set; }
        public string codigo_padre { get; set; }
        public string codigo_hijo { get; set; }
        public string nombre_hijo { get; set; }
        public string ciudad { get; set; }
        public string correo_electronico { get; set; }
        public string direccion { get; set; }
        public string interaccion { get; set; }
        public string negocio { get; set; }
        public string segmento { get; set; }
        public string subsegmento { get; set; }
        public string source { get; set; }
    }
}
