/*
 * A plain set of string fields, including two date values kept as text, so this type does no
 * parsing or format checks.
 */
namespace Infraestructure.DTO.Request.OrderDetail
{
    public class ConsultTramaRequestDTO
    {
        public string dtmFechaInicial { get; set; }

        public string dtmFechaFinal { get; set; }

        public string Operador { get; set; }
        public string User { get; set; }

        public string Placa { get; set; }

        public string Address { get; set; }

        public string strSegSepstring { get; set; }
    }
}
